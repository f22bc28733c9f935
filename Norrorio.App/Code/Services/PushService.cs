using Norrorio.App.Code.Controller;
using Norrorio.App.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Tells the API the device's push token. The platform push service itself is reached
    /// through DependencyService (IPushService).
    /// </summary>
    public static class PushService
    {
        /// <summary>
        /// Preferences key holding "UserID|Token" of the last registration the API accepted.
        /// ("PushDeviceToken" is the platform's own record of the last token it saw.)
        /// </summary>
        private const string SentKey = "PushDeviceTokenSent";

        /// <summary>
        /// The registration being sent; the platform and RegisterPushDevice both report a new
        /// token, and it is sent once.
        /// </summary>
        private static string Sending;

        /// <summary>
        /// Sets up push on the platform and registers the current token for the logged-in user.
        /// </summary>
        public static async void RegisterPushDevice()
        {
            var Service = DependencyService.Get<IPushService>();
            if (Service == null)
                return;

            Service.Register();
            PushDeviceIDChanged(await Service.GetPushDeviceID());
        }

        /// <summary>
        /// Sends the token to the API unless this user's registration of this token was already
        /// accepted. Without a login nothing is sent; the next RegisterPushDevice sends it.
        /// </summary>
        public static async void PushDeviceIDChanged(string Token)
        {
            if (string.IsNullOrEmpty(Token))
                return;

            var UserID = await AuthenticationController.GetCurrentUserID();
            var Sent = UserID + "|" + Token;
            if (UserID < 0 || Preferences.Get(SentKey, "") == Sent || Sending == Sent)
                return;
            Sending = Sent;

            var Data = new Push()
            {
                PushToken = Token,
                DeviceOS = DeviceInfo.Platform.ToString(),
                DeviceType = DeviceInfo.Platform == DevicePlatform.iOS ? Models.DeviceType.iOS : Models.DeviceType.Android,
                Enabled = true,
                AppVersion = AppInfo.VersionString
            };
            var Response = await APIController.SendPOSTRequestAsync<Push, CommonResponse>("api/Push/Register/[UID]", Data);
            if (Response.Success)
                Preferences.Set(SentKey, Sent);
            Sending = null;
        }
    }
}
