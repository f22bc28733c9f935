/*
 * Collects the sign-up fields, and Init fills in the countries, the preferred country and the
 * birthday bounds from the server's registration info. Register packs every field into a
 * UserRegister, even empty ones, and lets the server judge them. Each per-field error key the
 * server returns is turned into text by Text. Only a successful message pushes the code
 * verification page, prepared with either the social provider and token or the e-mail and
 * password. LinkAccount reads Social's provider and token, so it needs Social to be set. RegStart
 * from Init is sent back with Register, so Init runs first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Pages;
using Norrorio.App.Pages.Login;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Login
{
    /// <summary>
    /// Sign-up with the fields of UserRegister; countries and age bounds come from the server, the
    /// errors per field from its answer. After a social login without an account (Social set) the
    /// person's data is filled in, the password may stay empty, and the identity can instead be
    /// linked to an existing account (its e-mail and password).
    /// </summary>
    public class RegistrationViewModel : ViewModelBase
    {
        /// <summary>
        /// Null for a plain e-mail sign-up. It decides IsSocial, which verification init is used,
        /// and what LinkAccount sends.
        /// </summary>
        private readonly OAuthData Social;
        /// <summary>
        /// Stays default(DateTime) until Init succeeds, and is sent back unchanged in the
        /// registration.
        /// </summary>
        private DateTime RegStart;
        private List<Country> _Countries = new List<Country>();
        private Country _Country;
        private Language _Language;
        private int _SexIndex = -1;
        /// <summary>
        /// Until Init narrows them, the picker runs from 1900-01-01 to today and the birthday
        /// starts today.
        /// </summary>
        private DateTime _Birthday = DateTime.Today, _MinimumDate = new DateTime(1900, 1, 1), _MaximumDate = DateTime.Today;
        private string _Firstname, _Lastname, _EMail, _Password, _ErrorGender, _ErrorFirstname, _ErrorLastname, _ErrorEMail, _ErrorCountry, _ErrorBirthdate, _ErrorPassword, _Error;
        private bool _ShowLoading;

        /// <summary>
        /// Order matters: index 0 (male) becomes SexID 1 and index 1 (female) becomes SexID 2.
        /// </summary>
        public List<string> Genders { get; } = new List<string>() { AppEntries.LABEL_Male, AppEntries.LABEL_Female };
        public List<Language> Languages { get; } = AppData.GetLanguages();
        public List<Country> Countries { get => _Countries; set => Set(ref _Countries, value); }

        /// <summary>Index in Genders: SexID is the index + 1 (1 male, 2 female); -1 is none chosen.</summary>
        public int SexIndex { get => _SexIndex; set => Set(ref _SexIndex, value); }
        public string Firstname { get => _Firstname; set => Set(ref _Firstname, value); }
        public string Lastname { get => _Lastname; set => Set(ref _Lastname, value); }
        public string EMail { get => _EMail; set => Set(ref _EMail, value); }
        public Language Language { get => _Language; set => Set(ref _Language, value); }
        public Country Country { get => _Country; set => Set(ref _Country, value); }
        public DateTime Birthday { get => _Birthday; set => Set(ref _Birthday, value); }
        public DateTime MinimumDate { get => _MinimumDate; set => Set(ref _MinimumDate, value); }
        public DateTime MaximumDate { get => _MaximumDate; set => Set(ref _MaximumDate, value); }
        public string Password { get => _Password; set => Set(ref _Password, value); }

        public string ErrorGender { get => _ErrorGender; set => Set(ref _ErrorGender, value); }
        public string ErrorFirstname { get => _ErrorFirstname; set => Set(ref _ErrorFirstname, value); }
        public string ErrorLastname { get => _ErrorLastname; set => Set(ref _ErrorLastname, value); }
        public string ErrorEMail { get => _ErrorEMail; set => Set(ref _ErrorEMail, value); }
        public string ErrorCountry { get => _ErrorCountry; set => Set(ref _ErrorCountry, value); }
        public string ErrorBirthdate { get => _ErrorBirthdate; set => Set(ref _ErrorBirthdate, value); }
        public string ErrorPassword { get => _ErrorPassword; set => Set(ref _ErrorPassword, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }

        public bool IsSocial => Social != null;

        public ICommand RegisterCommand { get; }
        public ICommand LinkAccountCommand { get; }

        public RegistrationViewModel(OAuthData Social = null)
        {
            this.Social = Social;
            // Defaults to the first language. With an empty list this is null, and LanguageID is
            // sent as 0.
            Language = Languages.FirstOrDefault();
            if (Social != null)
            {
                Firstname = Social.Firstname;
                Lastname = Social.Lastname;
                EMail = Social.EMail;
            }
            RegisterCommand = new Command(async () => await Register());
            LinkAccountCommand = new Command(async () => await LinkAccount());
        }

        /// <summary>
        /// Loads the countries and age bounds; the birthday starts at the youngest age allowed.
        /// </summary>
        public async Task Init()
        {
            var Response = await RegistrationController.GetRegistrationInfo();
            if (!Response.Success)
            {
                Error = AppEntries.TEXT_AppError;
                return;
            }
            RegStart = Response.Data.RegStart;
            Countries = Response.Data.Countries;
            // Null when the preferred ID is not in the list; CountryID is then sent as 0.
            Country = Countries.FirstOrDefault(x => x.ID == Response.Data.PreferredCountry);
            // The oldest allowed birthday is MaxAge years back and the youngest is MinAge years
            // back. With MinAge 18, the birthday starts exactly 18 years before today.
            MinimumDate = DateTime.Today.AddYears(-Response.Data.MaxAge);
            MaximumDate = DateTime.Today.AddYears(-Response.Data.MinAge);
            Birthday = MaximumDate;
        }

        private async Task Register()
        {
            Error = "";
            // There is no local check here; every field goes to the server, which returns the
            // errors.
            ShowLoading = true;
            // With no gender chosen, SexIndex -1 makes SexID 0.
            var Data = new UserRegister()
            {
                SexID = SexIndex + 1,
                Firstname = Firstname,
                Lastname = Lastname,
                Email = EMail?.Trim(),
                LanguageID = Language?.LanguageID ?? 0,
                CountryID = Country?.ID ?? 0,
                Birthday = Birthday,
                Password = Password,
                RegStart = RegStart,
                SocialMediaProvider = Social?.Provider,
                SocialMediaToken = Social?.Token
            };
            var Response = await RegistrationController.Register(Data);
            ShowLoading = false;

            // Without Data, an empty message is used, so every field error becomes "" through
            // Text(null).
            var Message = Response.Data ?? new UserRegisterMessage();
            ErrorGender = Text(Message.ErrorGender);
            ErrorFirstname = Text(Message.ErrorFirstname);
            ErrorLastname = Text(Message.ErrorLastname);
            ErrorEMail = Text(Message.ErrorEMail);
            ErrorCountry = Text(Message.ErrorCountry);
            ErrorBirthdate = Text(Message.ErrorBirthdate);
            ErrorPassword = Text(Message.ErrorPassword);
            // The field errors are already set, and a failed request adds the general error text.
            if (!Response.Success)
            {
                Error = Text(Response.Error?.Message ?? "TEXT_AppError");
                return;
            }
            // The server answered but rejected the data, so only the field errors show.
            if (!Message.Success)
                return;

            var Verification = new CodeVerificationViewModel();
            // A social sign-up is verified through its provider and token; an e-mail sign-up
            // through the trimmed e-mail and the typed password.
            if (Social != null)
                Verification.InitSocialMedia(Social.Provider, Social.Token);
            else
                Verification.Init(Data.Email, Password);
            await Application.Current.MainPage.Navigation.PushAsync(new CodeVerificationPage(Verification));
        }

        /// <summary>
        /// Links the social identity to the account of the typed e-mail and password and logs in;
        /// the social login is saved for the next start.
        /// </summary>
        private async Task LinkAccount()
        {
            Error = "";
            ShowLoading = true;
            // The e-mail is trimmed and the password is sent as typed. The two nulls are passed
            // positionally.
            var (Success, Message) = await AuthenticationController.AssignExternalLogin(EMail?.Trim(), Password, null, null, Social.Provider, Social.Token);
            ShowLoading = false;
            if (!Success)
            {
                // An empty or null message falls back to the TEXT_AppError key.
                Error = Text(string.IsNullOrEmpty(Message) ? "TEXT_AppError" : Message);
                return;
            }
            // The provider and token are stored only after a successful link; a failure returns
            // before this point.
            CredentialsService.SaveLoginProvider(Social.Provider);
            CredentialsService.SaveOAuthToken(Social.Token);
            Application.Current.MainPage = new MainPage();
        }

        /// <summary>The text of a key the server sent, the server's text as it is, or "" for none.</summary>
        private static string Text(string Key)
        {
            // A known key gives its resource text, an unknown text such as a plain server sentence
            // is returned as it is, and null or "" gives "".
            return string.IsNullOrEmpty(Key) ? "" : AppEntries.ResourceManager.GetString(Key) ?? Key;
        }
    }
}
