/*
 * Loads the account data from AccountController into bindable fields on construction and sends
 * them back as one AccountUpdate on save. Save and ChangePassword each turn the server's answer
 * into one error text per field plus a summary message. On success they also update the saved
 * login through CredentialsService when one exists. Gender travels as a server value and is shown
 * as a picker index, mapped by position through GenderValues. The two membership commands flip
 * MembershipCancelled only when the server reports success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.User
{
    /// <summary>
    /// The account tab: personal data with an error text per field, the password change and the
    /// membership (cancel / reactivate). Errors come from the server as text keys.
    /// </summary>
    public class AccountViewModel : ViewModelBase
    {
        /// <summary>
        /// Server values in the same order as Genders, so a picker index maps to a value by
        /// position: index 1 is LABEL_Male in the picker and "male" for the server.
        /// </summary>
        private static readonly string[] GenderValues = { "female", "male", "diverse" };

        private string _Firstname, _Lastname, _EMail, _Street, _Zip, _City, _OldPassword, _NewPassword;
        private string _ErrorFirstname, _ErrorLastname, _ErrorEMail, _ErrorBirthday, _ErrorZip, _ErrorOldPassword, _ErrorNewPassword, _SaveMessage, _PasswordMessage;
        /// <summary>
        /// -1 means no gender is picked; Save then sends null.
        /// </summary>
        private int _GenderIndex = -1;
        private DateTime _Birthday = DateTime.Today;
        private bool _Newsletter, _MembershipCancelled, _ShowLoading, _ShowError;

        public List<string> Genders { get; } = new List<string> { AppEntries.LABEL_Female, AppEntries.LABEL_Male, AppEntries.LABEL_Diverse };

        public string Firstname { get => _Firstname; set => Set(ref _Firstname, value); }
        public string Lastname { get => _Lastname; set => Set(ref _Lastname, value); }
        public string EMail { get => _EMail; set => Set(ref _EMail, value); }
        public int GenderIndex { get => _GenderIndex; set => Set(ref _GenderIndex, value); }
        public DateTime Birthday { get => _Birthday; set => Set(ref _Birthday, value); }
        public string Street { get => _Street; set => Set(ref _Street, value); }
        public string Zip { get => _Zip; set => Set(ref _Zip, value); }
        public string City { get => _City; set => Set(ref _City, value); }
        public bool Newsletter { get => _Newsletter; set => Set(ref _Newsletter, value); }
        public string OldPassword { get => _OldPassword; set => Set(ref _OldPassword, value); }
        public string NewPassword { get => _NewPassword; set => Set(ref _NewPassword, value); }

        public string ErrorFirstname { get => _ErrorFirstname; set => Set(ref _ErrorFirstname, value); }
        public string ErrorLastname { get => _ErrorLastname; set => Set(ref _ErrorLastname, value); }
        public string ErrorEMail { get => _ErrorEMail; set => Set(ref _ErrorEMail, value); }
        public string ErrorBirthday { get => _ErrorBirthday; set => Set(ref _ErrorBirthday, value); }
        public string ErrorZip { get => _ErrorZip; set => Set(ref _ErrorZip, value); }
        public string ErrorOldPassword { get => _ErrorOldPassword; set => Set(ref _ErrorOldPassword, value); }
        public string ErrorNewPassword { get => _ErrorNewPassword; set => Set(ref _ErrorNewPassword, value); }
        public string SaveMessage { get => _SaveMessage; set => Set(ref _SaveMessage, value); }
        public string PasswordMessage { get => _PasswordMessage; set => Set(ref _PasswordMessage, value); }

        public bool MembershipCancelled { get => _MembershipCancelled; set => Set(ref _MembershipCancelled, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }

        public ICommand SaveCommand { get; }
        public ICommand ChangePasswordCommand { get; }
        public ICommand CancelMembershipCommand { get; }
        public ICommand ReactivateMembershipCommand { get; }

        public AccountViewModel()
        {
            SaveCommand = new Command(async () => await Save());
            ChangePasswordCommand = new Command(async () => await ChangePassword());
            // The flag flips only on success; a failed call leaves the membership state shown as
            // it was.
            CancelMembershipCommand = new Command(async () => { if ((await AccountController.CancelMembership()).Success) MembershipCancelled = true; });
            ReactivateMembershipCommand = new Command(async () => { if ((await AccountController.ReactivateMembership()).Success) MembershipCancelled = false; });
            // Load is async void, so the constructor returns before the data arrives; ShowLoading
            // covers the wait.
            Load();
        }

        public async void Load()
        {
            ShowLoading = true;
            var Response = await AccountController.GetInfo();
            ShowError = !Response.Success;
            if (Response.Success)
            {
                var Info = Response.Data;
                Firstname = Info.Firstname;
                Lastname = Info.Lastname;
                EMail = Info.EMail;
                // A gender not in GenderValues, or none, gives -1 and leaves the picker empty.
                GenderIndex = Array.IndexOf(GenderValues, Info.Gender);
                Birthday = Info.Birthday;
                Street = Info.Street;
                Zip = Info.Zip;
                City = Info.City;
                Newsletter = Info.Newsletter;
                MembershipCancelled = Info.MembershipCancelled;
            }
            ShowLoading = false;
        }

        private async Task Save()
        {
            // Every field is sent in one update, edited or not.
            var Data = new AccountUpdate
            {
                Firstname = Firstname,
                Lastname = Lastname,
                EMail = EMail,
                Gender = GenderIndex >= 0 ? GenderValues[GenderIndex] : null,
                Birthday = Birthday,
                Street = Street,
                Zip = Zip,
                City = City,
                Newsletter = Newsletter
            };
            var Response = await AccountController.Update(Data);
            // An empty message stands in when the answer carries no data, so the reads below need
            // no null check.
            var Message = Response.Data ?? new AccountUpdateMessage();
            // Each error is rewritten on every save, so an error from the last attempt clears when
            // the server no longer sends it.
            ErrorFirstname = Text(Message.ErrorFirstname);
            ErrorLastname = Text(Message.ErrorLastname);
            ErrorEMail = Text(Message.ErrorEMail);
            ErrorBirthday = Text(Message.ErrorBirthday);
            ErrorZip = Text(Message.ErrorZip);
            // Three outcomes: when the request and the server's message both succeed, the
            // confirmation shows. When the request succeeds but the message does not, no summary
            // shows and the field errors speak. When the request itself fails, the general app
            // error shows.
            SaveMessage = Response.Success && Message.Success ? AppEntries.LABEL_UpdatePersonalData : Response.Success ? null : AppEntries.TEXT_AppError;
            // The saved login follows a changed e-mail address, so the next start logs in again.
            if (Response.Success && Message.Success && await CredentialsService.HasSavedCredentials())
                CredentialsService.SaveCredentials(EMail, await CredentialsService.GetPassword());
        }

        private async Task ChangePassword()
        {
            var Response = await AccountController.ChangePassword(new AccountPasswordChange { OldPassword = OldPassword, NewPassword = NewPassword });
            var Message = Response.Data ?? new AccountPasswordChangeMessage();
            ErrorOldPassword = Text(Message.ErrorOldPassword);
            ErrorNewPassword = Text(Message.ErrorNewPassword);
            // Same three outcomes as SaveMessage in Save.
            PasswordMessage = Response.Success && Message.Success ? AppEntries.TEXT_PasswordChanged : Response.Success ? null : AppEntries.TEXT_AppError;
            if (Response.Success && Message.Success)
            {
                // The saved login gets the new password, so the next start logs in again.
                if (await CredentialsService.HasSavedCredentials())
                    CredentialsService.SaveCredentials(await CredentialsService.GetUsername(), NewPassword);
                // The password fields empty only on success; after a failure they stay for
                // correction.
                OldPassword = NewPassword = null;
            }
        }

        /// <summary>The text of an error key from the server (the key itself when unknown).</summary>
        private static string Text(string Key)
        {
            // Null or empty gives null, which clears the error text; a key missing from the
            // resources comes back unchanged and is shown as it is.
            return string.IsNullOrEmpty(Key) ? null : AppEntries.ResourceManager.GetString(Key) ?? Key;
        }
    }
}
