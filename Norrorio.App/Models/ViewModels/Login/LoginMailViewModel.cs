/*
 * Checks the typed e-mail and password, then calls the authentication controller. On success it
 * asks for the user's state: a user still in a not-verified state is logged out and sent to the
 * code verification page with the credentials, and any other user gets a new main page. A failure
 * shows the resource text for the server's message key, or the message itself when no such key
 * exists. The forgotten-password path reuses the same e-mail check and loading flag. Both paths
 * clear Error first, so an old message never stays next to a new result.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages;
using Norrorio.App.Pages.Login;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Login
{
    /// <summary>
    /// E-mail login: checks the fields, logs in and shows the main page (a not yet verified user
    /// the code verification). Also: a forgotten password, and the registration.
    /// </summary>
    public class LoginMailViewModel : ViewModelBase
    {
        /// <summary>
        /// The error fields hold "" when valid, and the checks below compare with "", so a valid
        /// field must get "" and not null.
        /// </summary>
        private string _EMail, _Password, _ErrorEMail, _ErrorPassword, _Error;
        private bool _ShowLoading;

        public string EMail { get => _EMail; set => Set(ref _EMail, value); }
        public string Password { get => _Password; set => Set(ref _Password, value); }
        public string ErrorEMail { get => _ErrorEMail; set => Set(ref _ErrorEMail, value); }
        public string ErrorPassword { get => _ErrorPassword; set => Set(ref _ErrorPassword, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }

        public ICommand LoginCommand { get; }
        public ICommand ForgotPasswordCommand { get; }
        public ICommand NotAMemberCommand { get; }

        public LoginMailViewModel()
        {
            LoginCommand = new Command(async () => await Login());
            ForgotPasswordCommand = new Command(async () => await ForgotPassword());
            NotAMemberCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new RegistrationPage()));
        }

        private bool IsValidEMail()
        {
            ErrorEMail = !string.IsNullOrWhiteSpace(EMail) && Regex.IsMatch(EMail.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? "" : AppEntries.ERROR_InvalidInput;
            return ErrorEMail == "";
        }

        private async System.Threading.Tasks.Task Login()
        {
            Error = "";
            // The e-mail result goes into a local before the password check, so both field errors
            // are set and shown together.
            var ValidEMail = IsValidEMail();
            // Only an empty password is rejected; spaces count as a password and are sent
            // untrimmed.
            ErrorPassword = string.IsNullOrEmpty(Password) ? AppEntries.ERROR_InvalidInput : "";
            if (!ValidEMail || ErrorPassword != "")
                return;

            ShowLoading = true;
            // Message is looked up as a resource key below; a null Message falls back to the
            // TEXT_AppError key.
            var (Success, Message) = await AuthenticationController.Login(EMail.Trim(), Password);
            ShowLoading = false;
            // The state is only fetched after a successful login, because the && skips the call on
            // failure.
            if (Success && UserStates.NotVerified.Contains(await AuthenticationController.GetCurrentUserStateID()))
            {
                // Logged in again with the saved credentials once the code is verified.
                AuthenticationController.Logout();
                var Verification = new CodeVerificationViewModel();
                // The trimmed e-mail and the typed password are kept so that the login can be
                // repeated after verification.
                Verification.Init(EMail.Trim(), Password);
                await Application.Current.MainPage.Navigation.PushAsync(new CodeVerificationPage(Verification));
            }
            else if (Success)
                Application.Current.MainPage = new MainPage();
            else
                Error = AppEntries.ResourceManager.GetString(Message ?? "TEXT_AppError") ?? Message;
        }

        /// <summary>
        /// Asks the server to mail a new password to the typed e-mail and shows its answer.
        /// </summary>
        private async System.Threading.Tasks.Task ForgotPassword()
        {
            Error = "";
            if (!IsValidEMail())
                return;

            ShowLoading = true;
            var Response = await AuthenticationController.ResetPassword(EMail.Trim());
            ShowLoading = false;
            // On success the server's Data text is shown as it is. On failure its message is used
            // as a resource key, and the raw message is shown when the key is unknown.
            Error = Response.Success ? Response.Data : AppEntries.ResourceManager.GetString(Response.Error?.Message ?? "TEXT_AppError") ?? Response.Error.Message;
        }
    }
}
