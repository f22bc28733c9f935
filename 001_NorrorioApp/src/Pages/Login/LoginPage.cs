using System.Threading.Tasks;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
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
        public LoginPage()
        {
            BackgroundColor = Color.FromHex("#B0E566");
            NavigationPage.SetHasNavigationBar(this, false);
            var MailLogin = new Button { Text = AppEntries.LABEL_Login + " (" + AppEntries.LABEL_Email + ")", StyleClass = new[] { "Green" } };
            MailLogin.Clicked += async (s, e) => await Navigation.PushAsync(new MailLoginPage());
            Content = new StackLayout
            {
                Padding = 30,
                Children = { new Image { Source = ImageSource.FromResource("Norrorio.App.Images.Icon.png", typeof(App).Assembly), HeightRequest = 75 }, MailLogin }
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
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
