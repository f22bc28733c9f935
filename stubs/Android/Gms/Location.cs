// Stand-in for Google Play services Location (geofencing): registered geofences are kept in StandIn.Phone.Geofences;
// the device command "geofence enter|exit|dwell ID" sends a transition to the registered PendingIntent.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using StandIn;

namespace Android.Gms.Location
{
	public interface IGeofence : IJavaObject
	{
		string RequestId { get; }
	}

	public static class Geofence
	{
		public const int GeofenceTransitionEnter = 1;
		public const int GeofenceTransitionExit = 2;
		public const int GeofenceTransitionDwell = 4;
	}

	/// <summary>A geofence as built by GeofenceBuilder.</summary>
	public partial class ParcelableGeofence : Java.Lang.Object, IGeofence
	{
		public string RequestId { get; internal set; }
		public double Latitude { get; internal set; }
		public double Longitude { get; internal set; }
		public float Radius { get; internal set; }
		public int TransitionTypes { get; internal set; }
		public int LoiteringDelay { get; internal set; }

		public override string ToString () => $"geofence {RequestId} ({Latitude}, {Longitude}) r={Radius} m transitions={TransitionTypes}";
	}

	public partial class GeofenceBuilder : Java.Lang.Object
	{
		readonly ParcelableGeofence g = new ParcelableGeofence ();

		public GeofenceBuilder SetRequestId (string requestId) { g.RequestId = requestId; return this; }

		public GeofenceBuilder SetCircularRegion (double latitude, double longitude, float radius)
		{
			g.Latitude = latitude;
			g.Longitude = longitude;
			g.Radius = radius;
			return this;
		}

		/// <summary>
		/// The duration is ignored in this stub, so geofences never expire here, unlike the real
		/// builder, which keeps it.
		/// </summary>
		public GeofenceBuilder SetExpirationDuration (long durationMillis) => this;
		public GeofenceBuilder SetTransitionTypes (int transitionTypes) { g.TransitionTypes = transitionTypes; return this; }
		public GeofenceBuilder SetLoiteringDelay (int loiteringDelayMs) { g.LoiteringDelay = loiteringDelayMs; return this; }

		public IGeofence Build ()
		{
			// Only a missing request ID throws here, and every Build returns the same object,
			// which later setter calls still change; the real builder also checks the region and
			// transition types and makes a new geofence each time.
			if (g.RequestId == null)
				throw new Java.Lang.Exception ("Request ID not set.");
			return g;
		}
	}

	public partial class GeofencingRequest : Java.Lang.Object
	{
		public const int InitialTriggerEnter = 1;
		public const int InitialTriggerExit = 2;
		public const int InitialTriggerDwell = 4;

		public IList<IGeofence> Geofences { get; } = new List<IGeofence> ();

		public partial class Builder : Java.Lang.Object
		{
			readonly GeofencingRequest r = new GeofencingRequest ();

			/// <summary>
			/// The trigger is ignored in this stub, unlike the real builder, which keeps it in the
			/// request.
			/// </summary>
			public Builder SetInitialTrigger (int initialTrigger) => this;

			public Builder AddGeofences (IList<IGeofence> geofences)
			{
				foreach (var g in geofences)
					r.Geofences.Add (g);
				return this;
			}

			/// <summary>
			/// An empty request builds here, unlike the real builder, which throws when no geofence
			/// was added.
			/// </summary>
			public GeofencingRequest Build () => r;
		}
	}

	public static class LocationServices
	{
		public static GeofencingClient GetGeofencingClient (Context context) => new GeofencingClient ();
	}

	public partial class GeofencingClient : Java.Lang.Object
	{
		/// <summary>GeofenceStatusCodes.GEOFENCE_NOT_AVAILABLE: location is off.</summary>
		public const int GeofenceNotAvailable = 1000;

		public Tasks.Task AddGeofences (GeofencingRequest geofencingRequest, PendingIntent pendingIntent)
		{
			if (!Phone.GpsEnabled)
				return Tasks.Task.FromException (new Java.Lang.Exception (GeofenceNotAvailable + ": GEOFENCE_NOT_AVAILABLE"));
			if (!Phone.IsGranted (Manifest.Permission.AccessFineLocation))
				return Tasks.Task.FromException (new Java.Lang.Exception ("SecurityException: missing ACCESS_FINE_LOCATION"));
			lock (Phone.Geofences)
				foreach (var g in geofencingRequest.Geofences) {
					Phone.Geofences [g.RequestId] = (g, pendingIntent);
					Phone.Show ("[geofence added] " + g);
				}
			return Tasks.Task.FromResult (null);
		}

		public Tasks.Task RemoveGeofences (PendingIntent pendingIntent)
		{
			lock (Phone.Geofences) {
				var ids = Phone.Geofences.Where (e => SameTarget (e.Value.Intent, pendingIntent)).Select (e => e.Key).ToList ();
				foreach (var id in ids)
					Phone.Geofences.Remove (id);
				if (ids.Count > 0)
					Phone.Show ("[geofences removed] " + string.Join (", ", ids));
			}
			return Tasks.Task.FromResult (null);
		}

		/// <summary>PendingIntents are equal when their intents name the same component and action (as Intent.filterEquals).</summary>
		static bool SameTarget (PendingIntent a, PendingIntent b)
			=> a.IsService == b.IsService && a.Intent.ComponentType == b.Intent.ComponentType && a.Intent.Action == b.Intent.Action;
	}

	public partial class GeofencingEvent : Java.Lang.Object
	{
		public const string ExtraTransition = "com.google.android.location.intent.extra.transition";
		public const string ExtraGeofenceList = "com.google.android.location.intent.extra.geofence_list";
		public const string ExtraErrorCode = "gms_error_code";

		public bool HasError => ErrorCode != -1;
		public int ErrorCode { get; private set; } = -1;
		public int GeofenceTransition { get; private set; } = -1;
		public IList<IGeofence> TriggeringGeofences { get; private set; }

		/// <summary>Reads the transition the geofence service put into the intent; null when the intent carries none.</summary>
		public static GeofencingEvent FromIntent (Intent intent)
		{
			if (intent == null || !(intent.HasExtra (ExtraTransition) || intent.HasExtra (ExtraErrorCode)))
				return null;
			return new GeofencingEvent {
				ErrorCode = intent.GetIntExtra (ExtraErrorCode, -1),
				GeofenceTransition = intent.GetIntExtra (ExtraTransition, -1),
				TriggeringGeofences = intent.Extras.Get (ExtraGeofenceList) as IList<IGeofence>,
			};
		}
	}
}
