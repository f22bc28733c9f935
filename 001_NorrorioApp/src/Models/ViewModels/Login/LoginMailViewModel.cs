using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Login
{
    /// <summary>
    /// E-mail login: checks the fields, logs in and shows the main page.
    /// </summary>
    public class LoginMailViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _EMail, _Password, _ErrorEMail, _ErrorPassword, _Error;
        private bool _ShowLoading;

        public string EMail { get => _EMail; set => Set(ref _EMail, value); }
        public string Password { get => _Password; set => Set(ref _Password, value); }
        public string ErrorEMail { get => _ErrorEMail; set => Set(ref _ErrorEMail, value); }
        public string ErrorPassword { get => _ErrorPassword; set => Set(ref _ErrorPassword, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }

        public ICommand LoginCommand { get; }

        public LoginMailViewModel()
        {
            LoginCommand = new Command(async () => await Login());
        }

        private bool IsValidEMail()
        {
            ErrorEMail = !string.IsNullOrWhiteSpace(EMail) && Regex.IsMatch(EMail.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? "" : AppEntries.ERROR_InvalidInput;
            return ErrorEMail == "";
        }

        private async System.Threading.Tasks.Task Login()
        {
            Error = "";
            var ValidEMail = IsValidEMail();
            ErrorPassword = string.IsNullOrEmpty(Password) ? AppEntries.ERROR_InvalidInput : "";
            if (!ValidEMail || ErrorPassword != "")
                return;

            ShowLoading = true;
            var (Success, Message) = await AuthenticationController.Login(EMail.Trim(), Password);
            ShowLoading = false;
            if (Success)
                Application.Current.MainPage = new MainPage();
            else
                Error = AppEntries.ResourceManager.GetString(Message) ?? Message;
        }

        private void Set<T>(ref T Field, T Value, [CallerMemberName] string Name = null)
        {
            Field = Value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Name));
        }
    }
}
