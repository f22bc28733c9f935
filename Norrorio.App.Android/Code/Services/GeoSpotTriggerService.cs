/*
 * Receives geofence events from Google Play location services as an IntentService, which handles
 * each intent on a worker thread. It translates the Android transition type into the shared
 * GeoSpotState and reports each triggering geofence to GeoSpotController by its numeric request
 * ID. Error events and unknown transitions are only logged.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Util;
using Norrorio.App.Code.Controller;
using Norrorio.App.Models;


namespace Norrorio.App.Droid.Code.Services
{
    [Service(Enabled = true, Exported = false)]
    public class GeoSpotTriggerService : IntentService
    {
        private const string CST_CLASS_NAME = "GeoSpotTriggerService";


        public GeoSpotTriggerService() : base("GeoSpotTriggerService") { }


        protected override void OnHandleIntent(Intent CurrentIntent)
        {
            GeofencingEvent oCurrentGeofencingEvent = GeofencingEvent.FromIntent(CurrentIntent);


            if (oCurrentGeofencingEvent.HasError)
            {
                Log.Error(CST_CLASS_NAME, oCurrentGeofencingEvent.ErrorCode.ToString());
            }
            else if (oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionEnter || oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionExit || oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionDwell)
            {
                IList<IGeofence> oCurrentTriggeringGeofences = oCurrentGeofencingEvent.TriggeringGeofences;
                // Enter is only a default; the three branches below cover every transition that
                // reaches this block, so one of them always overwrites it.
                GeoSpotState oCurrentGeofenceTransition = GeoSpotState.Enter;


                if (oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionEnter)
                {
                    oCurrentGeofenceTransition = GeoSpotState.Enter;
                }
                else if (oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionExit)
                {
                    oCurrentGeofenceTransition = GeoSpotState.Exit;
                }
                else if (oCurrentGeofencingEvent.GeofenceTransition == Geofence.GeofenceTransitionDwell)
                {
                    oCurrentGeofenceTransition = GeoSpotState.Dwell;
                }


                foreach (IGeofence oCurrentGeofence in oCurrentTriggeringGeofences)
                {
                    // Request IDs must hold the geospot's integer ID; a non-numeric ID makes
                    // Convert.ToInt32 throw and ends the loop, so later geofences in the list go
                    // unreported.
                    GeoSpotController.GeoSpotTriggered(Convert.ToInt32(oCurrentGeofence.RequestId), oCurrentGeofenceTransition);
                    Log.Info(CST_CLASS_NAME, "Geofence triggered: {0} - {1}", oCurrentGeofence.RequestId, oCurrentGeofenceTransition);
                }
            }
            else
            {
                // Reached for any transition value other than enter, exit or dwell.
                Log.Error(CST_CLASS_NAME, "Geofence: Error");
            }
        }
    }
}
