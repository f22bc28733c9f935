/*
 * Registers circular geofences with Google Play location services for the geospots fetched through
 * GeoSpotController, and records the outcome in Preferences flags. UpdateGeoSpots drives the flow.
 * It checks the fine-location permission and the GPS provider, removes every geofence registered
 * under the shared pending intent, fetches the list and calls AddGeofence once per spot. Every
 * geofence targets the same pending intent for GeoSpotTriggerService, which is why RemoveGeoSpots
 * can drop them all with one call.
 */
using Android.Content;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Locations;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using Plugin.CurrentActivity;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Intent = Android.Content.Intent;
using Permission = Android.Content.PM.Permission;

[assembly: Xamarin.Forms.Dependency(typeof(Norrorio.App.Droid.Code.Services.GeoSpotService))]
namespace Norrorio.App.Droid.Code.Services
{
    public class GeoSpotService : IGeoSpotService
    {
        const string CST_CLASS_NAME = "GeoSpotService";
        /// <summary>
        /// Builds one geofence whose request id is the GeoSpotID and submits it. A true result only
        /// means the permission check passed and the request was sent. Registration completes
        /// asynchronously and is reported to a GeoSpotServiceRegistrationCompleted listener created
        /// with the same id. Radius is read in metres and ExpirationDuration in milliseconds.
        /// </summary>
        public bool AddGeofence(int GeoSpotID, double Latitude, double Longitude, int Radius, int ExpirationDuration, int? LengthOfStay, GeoSpotState TriggerState)
        {
            if (CheckPermissions())
            {
                var GeofencingClient = LocationServices.GetGeofencingClient(Android.App.Application.Context);
                IList<IGeofence> GeofenceList = new List<IGeofence>();
                GeofenceBuilder geofenceBuilder = new GeofenceBuilder();

                //Geofence
                geofenceBuilder.SetRequestId(GeoSpotID.ToString());
                geofenceBuilder.SetCircularRegion(Latitude, Longitude, Radius);
                geofenceBuilder.SetExpirationDuration(ExpirationDuration);

                //GeofencingRequest
                GeofencingRequest.Builder builder = new GeofencingRequest.Builder();

                // The trigger state sets both the transition to report and the initial trigger, so
                // a device already inside (Enter) or outside (Exit) the region when the fence is
                // added gets an event at once.
                if (TriggerState == GeoSpotState.Enter)
                {
                    geofenceBuilder.SetTransitionTypes(Geofence.GeofenceTransitionEnter);
                    builder.SetInitialTrigger(GeofencingRequest.InitialTriggerEnter);
                }
                else if (TriggerState == GeoSpotState.Exit)
                {
                    geofenceBuilder.SetTransitionTypes(Geofence.GeofenceTransitionExit);
                    builder.SetInitialTrigger(GeofencingRequest.InitialTriggerExit);
                }
                else if (TriggerState == GeoSpotState.LengthOfStay)
                {
                    geofenceBuilder.SetTransitionTypes(Geofence.GeofenceTransitionDwell);
                    // LengthOfStay is in minutes and must have a value for this state, because
                    // casting a null int? throws. For example, 5 minutes becomes 5 * 60 * 1000 =
                    // 300000 ms.
                    geofenceBuilder.SetLoiteringDelay((int)LengthOfStay * 60 * 1000); //delay in ms for triggering dwell
                    builder.SetInitialTrigger(GeofencingRequest.InitialTriggerEnter | GeofencingRequest.InitialTriggerDwell);
                }

                GeofenceList.Add(geofenceBuilder.Build());
                builder.AddGeofences(GeofenceList);

                GeofencingClient.AddGeofences(builder.Build(), this.GetGeofencePendingIntent()).AddOnCompleteListener(new GeoSpotServiceRegistrationCompleted(GeoSpotID));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both UpdateGeoSpots and AddGeofence gate on this check, which tests the current grant
        /// without prompting the user.
        /// </summary>
        public bool CheckPermissions()
        {
            return ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted;
        }

        public void RequestPermissions()
        {
            // Prompts from the current activity, so an activity must be in the foreground; the
            // answer arrives through that activity's permission callback.
            ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, new[] { Android.Manifest.Permission.AccessFineLocation, }, 34);
        }

        private Android.App.PendingIntent GetGeofencePendingIntent()
        {
            var intent = new Intent(Android.App.Application.Context, typeof(GeoSpotTriggerService));
            // Request code 0 and UpdateCurrent make every call return the same pending intent, so
            // registration and removal refer to one target. It is mutable, so the location service
            // can add the transition and the geofences to it.
            return Android.App.PendingIntent.GetService(Android.App.Application.Context, 0, intent, Android.App.PendingIntentFlags.UpdateCurrent | Android.App.PendingIntentFlags.Mutable);
        }

        /// <summary>
        /// Removing by the shared pending intent covers every geofence that AddGeofence registered.
        /// </summary>
        public void RemoveGeoSpots()
        {
            //Remove all geofences
            LocationServices.GetGeofencingClient(Android.App.Application.Context).RemoveGeofences(this.GetGeofencePendingIntent());

            //RegistrationDate beim Start aufheben
            if (Preferences.ContainsKey("GeospotProjectRegistered")) { Preferences.Remove("GeospotProjectRegistered"); }
        }

        /// <summary>
        /// Only the GPS provider counts; network location being on does not satisfy this check.
        /// </summary>
        public bool GPSIsEnabled()
        {
            var manager = (LocationManager)Android.App.Application.Context.GetSystemService(Context.LocationService);
            return manager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Replaces all registered geofences with the server list. Missing permission or GPS
        /// returns false and shows the notification if requested. A failed or non-OK fetch returns
        /// false with no notification, after the old geofences are already gone.
        /// </summary>
        public bool UpdateGeoSpots(bool SendNotificationOnFailure = true)
        {
            //Checking Android Permissions and availability
            if (CheckPermissions() && IsAvailable() && GPSIsEnabled())
            {
                //Remove all GeoSpots first
                RemoveGeoSpots();

                var ret = GeoSpotController.GetGeoSpots();

                if (ret.Success && ret.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    if (ret.Data.Any())
                    {
                        // Set once when any geospots exist, and kept until a fetch returns an
                        // empty list.
                        if (!Preferences.ContainsKey("GeospotUpdateOnReboot")) { Preferences.Set("GeospotUpdateOnReboot", true); }
                        bool state = true;
                        foreach (var geospot in ret.Data)
                        {
                            // The && short-circuits, so after the first failing AddGeofence the
                            // remaining geospots are not added. Expiration is truncated to int.
                            state = state && AddGeofence(geospot.ID, geospot.Latitude, geospot.Longitude, geospot.Radius, (int)geospot.Expiration, geospot.LengthOfStay, geospot.TriggerState);
                        }
                        if (!state)
                        {
                            //Failure
                            if (SendNotificationOnFailure){ ShowGeoSpotNotification(); }

                        } else
                        {
                            //Success
                            if (Preferences.ContainsKey("GeospotProject")) { Preferences.Remove("GeospotProject"); }

                            // Success clears the flag that ShowGeoSpotNotification sets, and marks
                            // the project registered until RemoveGeoSpots clears it.
                            if (!Preferences.ContainsKey("GeospotProjectRegistered")) { Preferences.Set("GeospotProjectRegistered", true); }
                        }
                        return state;
                    }
                    else
                    {
                        //no geospots --> turn off receiver
                        if (Preferences.ContainsKey("GeospotUpdateOnReboot")) { Preferences.Remove("GeospotUpdateOnReboot"); }
                        return true;
                    }
                }
            }
            else
            {
                //Failure
                if (SendNotificationOnFailure)
                {
                    ShowGeoSpotNotification();
                }
            }
            return false;
        }

        /// <summary>
        /// Sets GeospotProject after notifying; the flag stays until a later successful update
        /// removes it.
        /// </summary>
        public void ShowGeoSpotNotification()
        {
            var ps = new Droid.Code.Services.PushService();

            ps.ShowNotification("TODO GeoSpot NotificationTitle", "TODO GeoSpot NotificationBody");
            if (!Preferences.ContainsKey("GeospotProject")) { Preferences.Set("GeospotProject", true); }
        }
    }
}
