/*
 * Rebuilds geospot registrations after the device starts. It listens for several boot broadcasts
 * and hands the work to GeoSpotService only when the GeospotUpdateOnReboot preference exists.
 */
using Android.App;
using Android.Content;

using Norrorio.App.Droid.Code.Services;
using Xamarin.Essentials;


namespace Norrorio.App.Droid.Code.Receiver
{
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new string[] { "android.intent.action.BOOT_COMPLETED",
                                     "android.intent.action.LOCKED_BOOT_COMPLETED",
                                     "android.intent.action.QUICKBOOT_POWERON",
                                     "android.intent.action.ACTION_BOOT_COMPLETED"})]
    public class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // Only the presence of the key is checked; its stored value is never read, so any
            // value turns the update on.
            if(Preferences.ContainsKey("GeospotUpdateOnReboot"))
            {
                GeoSpotService oGeoSpotService = new GeoSpotService();
                oGeoSpotService.UpdateGeoSpots(true);
            }
        }
    }
}
