using System;
using System.Threading.Tasks;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Models.ViewModels;
using Norrorio.App.Pages;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Pages.Login
{
    /// <summary>
    /// First page: logs in with what is saved, else offers the ways in.
    /// </summary>
    public class LoginPage : ContentPage
    {
        private readonly Label Error = new Label { StyleClass = new[] { "Error" } };

        public LoginPage()
        {
            BackgroundColor = Color.FromHex("#B0E566");
            NavigationPage.SetHasNavigationBar(this, false);
            var MailLogin = new Button { Text = AppEntries.LABEL_Login + " (" + AppEntries.LABEL_Email + ")", StyleClass = new[] { "Green" } };
            MailLogin.Clicked += async (s, e) => await Navigation.PushAsync(new MailLoginPage());
            Content = new StackLayout
            {
                Padding = 30,
                Children = { new Image { Source = ImageSource.FromResource("Norrorio.App.Images.Icon.png", typeof(App).Assembly), HeightRequest = 75 }, MailLogin,
                    SocialButton(AppEntries.LABEL_LoginFacebook, AuthenticationController.LoginFacebook),
                    SocialButton(AppEntries.LABEL_LoginGoogle, AuthenticationController.LoginGoogle),
                    SocialButton(AppEntries.LABEL_LoginApple, AuthenticationController.LoginApple), Error }
            };
        }

        private Button SocialButton(string Text, Func<Task<(bool, OAuthData)>> Login)
        {
            var SocialLogin = new Button { Text = Text };
            SocialLogin.Clicked += async (s, e) => await LoginSocialMedia(Login);
            return SocialLogin;
        }

        /// <summary>
        /// A linked account logs in (a not yet verified one goes to the code first), one without an
        /// account goes to registration with the person's data, an error is shown, a cancelled
        /// sign-in stays here.
        /// </summary>
        private async Task LoginSocialMedia(Func<Task<(bool, OAuthData)>> Login)
        {
            Error.Text = "";
            var (Success, Data) = await Login();
            if (Success && UserStates.NotVerified.Contains(await AuthenticationController.GetCurrentUserStateID()))
            {
                AuthenticationController.Logout();
                var Verification = new CodeVerificationViewModel();
                Verification.InitSocialMedia(Data.Provider, Data.Token);
                await Navigation.PushAsync(new CodeVerificationPage(Verification));
            }
            else if (Success)
                Application.Current.MainPage = new MainPage();
            else if (!string.IsNullOrEmpty(Data.Token) && !Data.HasLocalAccount && string.IsNullOrEmpty(Data.Error))
                await Navigation.PushAsync(new RegistrationPage(Data));
            else if (!string.IsNullOrEmpty(Data.Token) || !string.IsNullOrEmpty(Data.Error))
                Error.Text = AppEntries.ResourceManager.GetString(Data.Error ?? "ERROR_ExternalLoginFailed") ?? Data.Error;
        }

        private bool Started;

        /// <summary>
        /// Tries the saved login once, when the page first shows; the pages pushed from here log in
        /// themselves.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Started)
                return;
            Started = true;
            await TryLogin();
        }

        /// <summary>
        /// Logs in with the saved credentials or the saved social login and, on success, shows the
        /// main page.
        /// </summary>
        public async Task TryLogin()
        {
            var (Success, _) = await AuthenticationController.LoginWithSavedCredentials();
            if (!Success)
                (Success, _) = await AuthenticationController.LoginWithSavedSocialMedia(false);
            if (Success)
                Application.Current.MainPage = new MainPage();
        }
    }
}
