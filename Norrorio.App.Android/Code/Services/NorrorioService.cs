/*
 * Android implementation of INorrorioService, registered with the Xamarin.Forms dependency
 * service.
 */
using System.Runtime;

using Android.App;
using Android.Content;
using Android.Media;
using Norrorio.App.Code.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Norrorio.App.Droid.Code.Services.NorrorioService))]
namespace Norrorio.App.Droid.Code.Services
{
    public class NorrorioService : INorrorioService
    {
        public double GetAudioVolume()
        {
            AudioManager am = (AudioManager)Application.Context.GetSystemService(Context.AudioService);
            // Returns the raw music stream index, an integer step from 0 up to that stream's
            // device-specific maximum, not a 0 to 1 fraction.
            return am.GetStreamVolume(Android.Media.Stream.Music);
        }


        public void WriteAuthInfoToAppGroup(string Username, string Password, string LoginProvider, string ExternalAccessToken, string APIUrl)
        {
        }
    }
}
