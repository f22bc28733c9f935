using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Pages.Common;
using ResourcesApp;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.User
{
    /// <summary>
    /// The settings: push notifications (the device's registration with the server), the app
    /// language, the info links and the app version.
    /// </summary>
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>Preferences key of the chosen language's culture code.</summary>
        public const string LanguageKey = "Language";

        private bool _PushEnabled, _PushActive, _ShowLoading, _ShowError;
        private string _PushError;
        private Language _SelectedLanguage;

        public bool PushEnabled { get => _PushEnabled; set => Set(ref _PushEnabled, value); }
        public string PushError { get => _PushError; set => Set(ref _PushError, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }
        public List<Language> Languages { get; } = AppData.GetLanguages();
        public string AppVersion { get; } = string.Format(AppEntries.LABEL_AppVersion, AppInfo.VersionString);

        /// <summary>The switch: a change by the user registers or unregisters the device.</summary>
        public bool PushActive
        {
            get => _PushActive;
            set
            {
                if (_PushActive == value)
                    return;
                Set(ref _PushActive, value);
                SavePush(value);
            }
        }

        /// <summary>The language the texts come in; picking another saves and applies it.</summary>
        public Language SelectedLanguage
        {
            get => _SelectedLanguage;
            set
            {
                if (value == null || value.Equals(_SelectedLanguage))
                    return;
                Set(ref _SelectedLanguage, value);
                Preferences.Set(LanguageKey, value.CultureCode);
                ApplySavedLanguage();
            }
        }

        public ICommand OpenFAQCommand { get; }
        public ICommand OpenTermsCommand { get; }
        public ICommand OpenPrivacyCommand { get; }
        public ICommand OpenContactCommand { get; }

        public SettingsViewModel()
        {
            var Current = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            _SelectedLanguage = Languages.FirstOrDefault(x => x.CultureCode.StartsWith(Current)) ?? Languages.First();

            OpenFAQCommand = new Command(async () => await Browser.OpenAsync(NorrorioService.GetSettingsValue("FAQURL")));
            OpenPrivacyCommand = new Command(async () => await Browser.OpenAsync(NorrorioService.GetSettingsValue("PrivacyURL")));
            OpenContactCommand = new Command(async () => await Browser.OpenAsync(NorrorioService.GetSettingsValue("ContactURL")));
            OpenTermsCommand = new Command(async () =>
            {
                await App.CurrentNavigation.PushAsync(new TermsPage());
            });
        }

        /// <summary>
        /// Whether the device can take push notifications, and the server's record of this
        /// user's device for the switch (none: off).
        /// </summary>
        public async void LoadSettingsData()
        {
            ShowLoading = true;
            var Service = DependencyService.Get<IPushService>();
            PushEnabled = Service.IsPushServiceAvailable();
            if (!PushEnabled && Service.IsUserResolvableError(out var Message))
                PushError = Message;

            var Device = await APIController.SendGETRequestAsync<Push>("api/Push/Device/[UID]");
            ShowError = !Device.Success && Device.StatusCode != HttpStatusCode.NotFound;
            Set(ref _PushActive, Device.Success && Device.Data.Enabled, nameof(PushActive));
            ShowLoading = false;
        }

        /// <summary>Sends the device's token with Enabled; when the server refuses, the switch goes back.</summary>
        private async void SavePush(bool Enabled)
        {
            var Data = new Push()
            {
                PushToken = await DependencyService.Get<IPushService>().GetPushDeviceID(),
                DeviceOS = DeviceInfo.Platform.ToString(),
                DeviceType = DeviceInfo.Platform == DevicePlatform.iOS ? DeviceType.iOS : DeviceType.Android,
                Enabled = Enabled,
                AppVersion = AppInfo.VersionString
            };
            var Response = await APIController.SendPOSTRequestAsync<Push, CommonResponse>("api/Push/Register/[UID]", Data);
            if (!Response.Success)
                Set(ref _PushActive, !Enabled, nameof(PushActive));
        }

        /// <summary>
        /// Makes the saved language (else the phone's) the one texts are read in from now on;
        /// called at the app's start and when another language is picked.
        /// </summary>
        public static void ApplySavedLanguage()
        {
            var Code = Preferences.Get(LanguageKey, null);
            var Culture = Code == null ? CultureInfo.InstalledUICulture : new CultureInfo(Code);
            CultureInfo.DefaultThreadCurrentUICulture = Culture;
            CultureInfo.CurrentUICulture = Culture;
        }
    }
}
