/*
 * Completion listener for a geofence registration task. It carries the geospot ID so that a
 * successful task can be reported to GeoSpotController, while a failure is only logged.
 */
using System;

using Android.Gms.Tasks;
using Android.Util;
using Norrorio.App.Code.Controller;


namespace Norrorio.App.Droid.Code.Services
{
    public class GeoSpotServiceRegistrationCompleted : Java.Lang.Object, IOnCompleteListener
    {
        private const string CST_CLASS_NAME = "GeoSpotServiceRegistrationCompleted";
        /// <summary>
        /// The constructor, the only way to create this listener, replaces the -1.
        /// </summary>
        private int GeoSpotID = -1;


        public GeoSpotServiceRegistrationCompleted(int GeoSpotID)
        {
            this.GeoSpotID = GeoSpotID;
        }


        public void OnComplete(Task task)
        {
            if (task.IsSuccessful)
            {
                GeoSpotController.GeoSpotRegistered(GeoSpotID);
            }
            else
            {
                Log.Error(CST_CLASS_NAME, "Geofence failure ({0})", task.Exception);
            }
        }
    }
}
