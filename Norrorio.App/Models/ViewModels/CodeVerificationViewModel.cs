/*
 * Drives a screen where a user enters the verification code sent after registering, either with
 * email and password or through an external sign-in provider. The caller must first run Init or
 * InitSocialMedia so the stored identity goes with each request. SendVerificationCommand checks
 * the code, sends it with a snapshot of display and device details to
 * RegistrationController.Verification, and on success saves credentials, returns to the login page
 * and starts its login. RequestNewVerificationMailCommand asks for a fresh code. Both report
 * progress and outcome through bound properties that raise PropertyChanged only when a value
 * really changes.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Input;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Pages.Login;
using ResourcesApp;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels
{
    public class CodeVerificationViewModel : INotifyPropertyChanged
    {
        #region Bindings

        private bool _Success;
        private string _VerificationCode = string.Empty;
        private string _Error = string.Empty;
        private string _Message = string.Empty;
        private bool _ShowLoading;

        /// <summary>
        /// Identity copied in by Init or InitSocialMedia. Fields that were never set stay empty
        /// strings, so both pairs go into every request, and a non-empty _Provider decides which
        /// pair is saved after verification.
        /// </summary>
        private string _EMail = string.Empty;
        private string _Password = string.Empty;
        private string _Provider = string.Empty;
        private string _Token = string.Empty;

        #region Properties

        /// <summary>
        /// The setter calls Equals on the incoming value, so it needs a non-null string; the event
        /// fires only for a different text.
        /// </summary>
        public string VerificationCode { get => _VerificationCode;
            set
            {
                if (!value.Equals(_VerificationCode))
                {
                    _VerificationCode = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VerificationCode)));
                }
            }
        }

        public string Error { get => _Error;
            set
            {
                if (!value.Equals(_Error))
                {
                    _Error = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Error)));
                }
            }
        }

        public string Message { get => _Message;
            set
            {
                if (!value.Equals(_Message))
                {
                    _Message = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Message)));
                }
            }
        }

        public bool ShowLoading { get => _ShowLoading;
            set
            {
                if (_ShowLoading != value)
                {
                    _ShowLoading = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShowLoading)));
                }
            }
        }

        public bool Success { get => _Success;
            set
            {
                if (_Success != value)
                {
                    _Success = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Success)));
                }
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand SendVerificationCommand { get; private set; }
        public ICommand RequestNewVerificationMailCommand { get; private set; }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Both commands are built without a can-execute predicate.
        /// </summary>
        public CodeVerificationViewModel()
        {
            SendVerificationCommand = new Command(SendVerification);
            RequestNewVerificationMailCommand = new Command(RequestNewVerificationMail);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the email and password path. _Provider stays empty unless InitSocialMedia also
        /// ran, so success saves email and password.
        /// </summary>
        internal void Init(string EMail, string Password)
        {
            _EMail = EMail;
            _Password = Password;
        }

        /// <summary>
        /// Sets up the provider path: a non-empty Provider makes a successful verification save the
        /// provider and token instead of email and password.
        /// </summary>
        internal void InitSocialMedia(string Provider, string Token)
        {
            _Provider = Provider;
            _Token = Token;
        }

        /// <summary>
        /// Written as async void so the Command can run it as a plain action.
        /// </summary>
        private async void SendVerification()
        {
            ShowLoading = true;

            // Length is checked after trimming, so " ab12cd " passes as six characters and is sent
            // as "AB12CD". This early exit clears ShowLoading itself because it returns before the
            // shared reset at the end.
            if (VerificationCode.Trim().Length != 6)
            {
                Error = AppEntries.ERROR_InvalidInput;
                ShowLoading = false;
                return;
            }

            //Collect device info
            UserDeviceInfo DeviceInformation = new UserDeviceInfo()
            {
                ScreenWidth = DeviceDisplay.MainDisplayInfo.Width,
                ScreenHeight = DeviceDisplay.MainDisplayInfo.Height,
                ScreenDensity = DeviceDisplay.MainDisplayInfo.Density,
                TimeZoneOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes,
                DeviceModel = DeviceInfo.Model,
                DeviceManufacturer = DeviceInfo.Manufacturer,
                DeviceName = DeviceInfo.Name,
                DevicePlatform = DeviceInfo.Platform.ToString(),
                DeviceOSVersion = DeviceInfo.VersionString,
                DeviceIdiom = DeviceInfo.Idiom.ToString(),
                DeviceType = DeviceInfo.DeviceType.ToString()
            };

            UserVerification UserVerification = new UserVerification()
            {
                EMail = _EMail,
                Password = _Password,
                Provider = _Provider,
                Token = _Token,
                Code = VerificationCode.Trim().ToUpper(),
                DeviceInfo = DeviceInformation
            };

            Response<CommonResponse> CommonResponse = await RegistrationController.Verification(UserVerification);

            // Success needs both the response flag and HTTP 200; anything else lands in one of the
            // error branches below.
            if (CommonResponse.Success && CommonResponse.StatusCode == HttpStatusCode.OK)
            {
                Success = true;

                if (!string.IsNullOrEmpty(_Provider))
                {
                    CredentialsService.SaveLoginProvider(_Provider);
                    CredentialsService.SaveOAuthToken(_Token);
                }
                else
                {
                    CredentialsService.SaveCredentials(_EMail, _Password);
                }

                // The casts expect MainPage to be a NavigationPage whose root is a LoginPage; any
                // other layout throws here.
                NavigationPage Login = (NavigationPage)App.Current.MainPage;
                // Popping first brings the login page back to the top before its login attempt
                // starts.
                await Login.Navigation.PopToRootAsync();
                await ((LoginPage)Login.RootPage).TryLogin();
            }
            else if (CommonResponse.Error != null && CommonResponse.Error.Message.Equals("WrongCode"))
            {
                // Only an error message of exactly "WrongCode" gets the wrong-code text. A null
                // Error or any other message gets the general error.
                Error = AppEntries.ERROR_WrongCode;
            }
            else 
            { 
                Error = AppEntries.ERROR_Error1221;
            }

            // Reached on every path that got past the input check, whatever the response was.
            ShowLoading = false;
        }

        /// <summary>
        /// Clears the earlier Message and Error first, so only this request's outcome is shown. It
        /// sends the same identity fields without a Code.
        /// </summary>
        private async void RequestNewVerificationMail()
        {
            ShowLoading = true;
            Message = string.Empty;
            Error = string.Empty;

            UserVerification UserVerification = new UserVerification()
            {
                EMail = _EMail,
                Password = _Password,
                Provider = _Provider,
                Token = _Token
            };

            Response<CommonResponse> CommonResponse = await RegistrationController.RequestVerificationMail(UserVerification);
            if (CommonResponse.Success && CommonResponse.StatusCode == HttpStatusCode.OK)
            {
                // The two outcomes go to different properties, Message for success and Error for
                // failure.
                Message = AppEntries.TEXT_CodeResent;
            }
            else
            {
                Error = AppEntries.ERROR_Error1221;
            }

            ShowLoading = false;
        }


        #endregion
    }
}
