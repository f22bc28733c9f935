/*
 * Android side of push notifications, registered with the Xamarin.Forms dependency service.
 * Register checks for Google Play services, asks once for the notification permission on Android
 * 13 and later, and creates the notification channel that ShowNotification posts to.
 * GetPushDeviceID fetches the Firebase token and, like PushMessagingService.OnNewToken, keeps the
 * last token in Preferences so the shared service hears only about changes.
 */
using System;
using System.Threading.Tasks;

using Android;
using Android.Gms.Common;
using Android.App;
using Android.Gms.Extensions;
using Android.Gms.Tasks;
using Android.Graphics;
using Android.OS;

using Norrorio.App.Code.Services;
using Norrorio.App.Droid.Code.Services;
using Xamarin.Essentials;
using Plugin.CurrentActivity;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Firebase.Messaging;


[assembly: Xamarin.Forms.Dependency(typeof(Norrorio.App.Droid.Code.Services.PushService))]
namespace Norrorio.App.Droid.Code.Services
{
    public class PushService : IPushService
    {
        /// <summary>
        /// The channel and the notification builder share this ID; on Android 8 and later a
        /// notification posted to an ID with no created channel is not shown.
        /// </summary>
        public const string NOTIFICATION_CHANNEL_ID = "Norrorio.com";


        #region Constructors

        public PushService()
        {
        }


        /// <summary>
        /// The context argument is ignored; neither constructor sets any state.
        /// </summary>
        public PushService(Context context)
        {
        }

        #endregion


        public void Register()
        {
            if (IsPushServiceAvailable())
            {
                // The runtime POST_NOTIFICATIONS permission exists only from API level 33
                // (Tiramisu); on older versions notifications need no prompt.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
                {
                    this.CheckAndRequestPermission();
                }
                this.CreateNotificationChannel();
            }
        }


        public bool IsPushServiceAvailable()
        {
            if (GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(global::Android.App.Application.Context) != ConnectionResult.Success)
            {
                return false;
            }

            return true;
        }


        public void CheckAndRequestPermission()
        {
            // A stored flag limits the prompt to a single request. Once any value is saved, the
            // permission is not asked for again, even if the user denied it. GetAsync blocks the
            // calling thread through Result.
            String AndroidNotificationsPermissionRequested = SecureStorage.GetAsync("AndroidNotificationsPermissionRequested").Result;
            if (AndroidNotificationsPermissionRequested == null && ContextCompat.CheckSelfPermission(global::Android.App.Application.Context , Manifest.Permission.PostNotifications) != Permission.Granted)
            {
                SecureStorage.SetAsync("AndroidNotificationsPermissionRequested", "1");
                ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, new String[] { Manifest.Permission.PostNotifications }, 0);
            }
        }


        public void CreateNotificationChannel()
        {
            // The channel is built with Default importance, and the initializer then raises it to
            // High before it is registered. Registering the same ID again keeps an existing
            // channel's other settings and updates only its name and description.
            NotificationChannel notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, ResourcesApp.AppEntries.LABEL_Survey, NotificationImportance.Default)
            {
                Description = ResourcesApp.AppEntries.LABEL_PushDescription,
                Importance = NotificationImportance.High,
                LockscreenVisibility = NotificationVisibility.Public,
                LightColor = (int)Android.Graphics.Color.Green
            };

            NotificationManager notificationManager = (NotificationManager)global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.NotificationService);
            notificationManager.CreateNotificationChannel(notificationChannel);
        }


        /// <summary>
        /// Returns true when Play services are available (Message stays empty) and when the error
        /// can be resolved by the user (Message holds the error text). It returns false only when
        /// Play services are unavailable and the error cannot be resolved.
        /// </summary>
        public bool IsUserResolvableError(out string Message)
        {
            Message = "";
            int nGooglePlayServicesAvailable = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(global::Android.App.Application.Context);

            if (nGooglePlayServicesAvailable != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(nGooglePlayServicesAvailable))
                {
                    Message = GoogleApiAvailability.Instance.GetErrorString(nGooglePlayServicesAvailable);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }


        public void ShowNotification(string Title, string Body)
        {
            using (NotificationManager oCurrentNotificationManager = NotificationManager.FromContext(Application.Context))
            {
                Notification.Builder b = new Notification.Builder(CrossCurrentActivity.Current.AppContext, NOTIFICATION_CHANNEL_ID);
                b.SetSmallIcon(Resource.Drawable.push_white);
                b.SetColor(ContextCompat.GetColor(Application.Context, Resource.Color.secondaryColor));
                b.SetContentTitle(Title);
                b.SetContentText(Body);
                b.SetAutoCancel(true);

                // Tapping the notification opens MainActivity with ClearTop, so an existing
                // instance in the task comes to the front and the activities above it close.
                // Android 12 and later require Immutable or Mutable on a PendingIntent.
                var intent = new Intent(CrossCurrentActivity.Current.AppContext, typeof(MainActivity));
                intent.AddFlags(ActivityFlags.ClearTop);
                PendingIntent pendingIntent = PendingIntent.GetActivity(CrossCurrentActivity.Current.AppContext, 0, intent, PendingIntentFlags.Immutable);
                b.SetContentIntent(pendingIntent);

                // The fixed ID 1234 makes each new notification replace the previous one instead
                // of stacking.
                oCurrentNotificationManager.Notify(1234, b.Build());
            }
        }


        public async Task<string> GetPushDeviceID()
        {
            // Any failure while fetching or storing the token returns an empty string instead of
            // throwing.
            try
            {
                var tokenRaw = await FirebaseMessaging.Instance.GetToken();
                String sPushDeviceToken = tokenRaw.ToString();

                // The stored token is read before Set so the check compares against the earlier
                // token. On a first run the stored default is empty, so the change is always
                // reported.
                String sPrevPushDeviceToken = Preferences.Get("PushDeviceToken", "");
                Preferences.Set("PushDeviceToken", sPushDeviceToken);

                if (string.IsNullOrEmpty(sPrevPushDeviceToken) || !sPrevPushDeviceToken.Equals(sPushDeviceToken))
                {
                    Norrorio.App.Code.Services.PushService.PushDeviceIDChanged(sPushDeviceToken);
                }

                return sPushDeviceToken;
            }
            catch
            {
                return String.Empty;
            }
        }
    }
}
