/*
 * Handles Firebase Cloud Messaging callbacks. Messages with a notification part are shown through
 * the Android PushService. Data-only messages whose Task is GeoSpot make GeoSpotService update or
 * remove geospots, and anything else is ignored. New tokens are stored in Preferences and passed
 * to the shared push service only when they differ from the stored one.
 */
using System;
using Android.App;
using Firebase.Messaging;
using Android.Media;
using Android.Content;
using Android.OS;

using Norrorio.App.Droid.Code.Services;
using Norrorio.App.Code.Services;
using Xamarin.Essentials;
using System.Threading.Tasks;

using Android.Util;


namespace Norrorio.App.Droid.Code.Services
{
    [Service(Exported = true, Enabled = true)]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT", "com.google.firebase.MESSAGING_EVENT" })]
    public class PushMessagingService : FirebaseMessagingService
    {
        const string TAG = "Norrorio.App.Android.PushMessagingService";


        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                base.OnMessageReceived(message);

                // A notification payload takes precedence: when it is present, the data entries
                // are never examined.
                RemoteMessage.Notification oNotification = message.GetNotification();
                if (oNotification != null)
                {
                    // This resolves to the Android PushService in this namespace, not the shared
                    // one used in OnNewToken.
                    PushService oCurrentPushService = new PushService();
                    oCurrentPushService.ShowNotification(oNotification.Title, oNotification.Body);
                }
                else if ((message.Data != null) && (message.Data.Count > 0) && message.Data.ContainsKey("Task") && message.Data["Task"].Equals("GeoSpot"))
                {
                    // Only the exact commands Update and Remove act; a missing or different
                    // Command value does nothing.
                    if (message.Data.ContainsKey("Command") && message.Data["Command"].Equals("Update"))
                    {
                        GeoSpotService oGeoSpotService = new GeoSpotService();
                        oGeoSpotService.UpdateGeoSpots(true);
                    }
                    else if (message.Data.ContainsKey("Command") && message.Data["Command"].Equals("Remove"))
                    {
                        GeoSpotService oGeoSpotService = new GeoSpotService();
                        oGeoSpotService.RemoveGeoSpots();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Info(TAG, "Error: " + ex.Message + ", " + ex.StackTrace);
            }
        }


        public override void OnNewToken(string refreshedToken)
        {
            base.OnNewToken(refreshedToken);

            // The previous token must be read before it is overwritten, or the comparison below
            // would always see equal values.
            String sPrevPushDeviceToken = Preferences.Get("PushDeviceToken", "");
            Preferences.Set("PushDeviceToken", refreshedToken);

            if (string.IsNullOrEmpty(sPrevPushDeviceToken) || !sPrevPushDeviceToken.Equals(refreshedToken))
            {
                Norrorio.App.Code.Services.PushService.PushDeviceIDChanged(refreshedToken);
            }
        }
    }
}
