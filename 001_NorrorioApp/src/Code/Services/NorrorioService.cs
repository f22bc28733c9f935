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
        /// A value of the embedded settings file (Settings.json), or null for an unknown key.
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
            return (string)Settings[Key];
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
