using Newtonsoft.Json.Linq;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Code.Services
{
    public static class NorrorioService
    {
        private static JObject Settings;

        /// <summary>
        /// A value of the embedded settings file (Settings.json), or null for an unknown key. The
        /// environment variable NORRORIO_APIURL, where set, moves every address of the API
        /// replacement to another one on this machine (tests run it on a free port).
        /// </summary>
        public static string GetSettingsValue(string Key)
        {
            if (Settings == null)
            {
                using (var Stream = typeof(NorrorioService).Assembly.GetManifestResourceStream("Norrorio.App.Settings.json"))
                using (var Reader = new StreamReader(Stream))
                {
                    Settings = JObject.Parse(Reader.ReadToEnd());
                }
            }
            var ApiUrl = System.Environment.GetEnvironmentVariable("NORRORIO_APIURL");
            var Value = (string)Settings[Key];
            return string.IsNullOrEmpty(ApiUrl) ? Value : Value?.Replace((string)Settings["APIUrl"], ApiUrl);
        }

        /// <summary>
        /// Device.RuntimePlatform, e.g. "Android" or "iOS".
        /// </summary>
        public static string GetRunningOS()
        {
            return Device.RuntimePlatform;
        }

        public static double GetAudioVolume()
        {
            return DependencyService.Get<INorrorioService>().GetAudioVolume();
        }

        public static bool CheckInternetConnection()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
