// Stand-in for the phone around the app: what Android would show besides the app, and the device state the app reads.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace StandIn
{
	public sealed class PostedNotification
	{
		public int Id { get; set; }
		public string ChannelId { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public Android.App.PendingIntent ContentIntent { get; set; }
		public override string ToString () => $"[notification {Id} on {ChannelId}] {Title}: {Text}";
	}

	/// <summary>The stand-in phone: device state (settable by tests and device commands) and the record of what it showed.</summary>
	public static class Phone
	{
		/// <summary>Raised with one line for everything the phone shows besides the app (the screen prints it).</summary>
		public static event Action<string> Shown;

		public static string PackageName { get; set; } = "com.norrorio.app";

		public static Android.App.Activity CurrentActivity { get; set; }

		/// <summary>The app's main thread (taken when the first activity is created); Post runs callbacks there as Android does.</summary>
		public static System.Threading.SynchronizationContext MainThread { get; set; }

		public static void Post (Action action)
		{
			if (MainThread != null)
				MainThread.Post (_ => action (), null);
			else
				action ();
		}

		/// <summary>What the app wrote with Android.Util.Log ("E/Tag: message").</summary>
		public static List<string> Logcat { get; } = new List<string> ();

		/// <summary>Geofences registered with the GeofencingClient, by request id, with the PendingIntent to deliver transitions to.</summary>
		public static Dictionary<string, (Android.Gms.Location.IGeofence Geofence, Android.App.PendingIntent Intent)> Geofences { get; }
			= new Dictionary<string, (Android.Gms.Location.IGeofence, Android.App.PendingIntent)> ();

		public static List<PostedNotification> Notifications { get; } = new List<PostedNotification> ();
		public static Dictionary<string, Android.App.NotificationChannel> NotificationChannels { get; } = new Dictionary<string, Android.App.NotificationChannel> ();
		public static List<Intent> StartedActivities { get; } = new List<Intent> ();
		/// <summary>The last RemoteViews given to the home-screen widget.</summary>
		public static Android.Widget.RemoteViews Widget { get; set; }

		public static bool GpsEnabled { get; set; } = true;
		public static int MusicVolume { get; set; } = 8;
		public static int MusicVolumeMax { get; set; } = 15;
		public static bool PlayServicesAvailable { get; set; } = true;
		public static string FirebaseToken { get; set; } = "stand-in-fcm-token-0001";
		public static string AdvertisingId { get; set; } = "38400000-8cf0-11bd-b23e-10b96e40000d";
		/// <summary>The user's "opt out of ads personalisation" setting.</summary>
		public static bool LimitAdTracking { get; set; }
		public static int SdkInt { get; set; } = 33;

		public static void Show (string line) => Shown?.Invoke (line);

		/// <summary>Posts a notification as Android 13 does: dropped without its channel or without POST_NOTIFICATIONS.</summary>
		public static void Notify (PostedNotification n)
		{
			if (n.ChannelId == null || !NotificationChannels.ContainsKey (n.ChannelId)) {
				Show ($"[notification {n.Id} dropped: no channel {n.ChannelId}] {n.Title}");
				return;
			}
			if (SdkInt >= 33 && !IsGranted ("android.permission.POST_NOTIFICATIONS")) {
				Show ($"[notification {n.Id} not shown: POST_NOTIFICATIONS not granted] {n.Title}");
				return;
			}
			lock (Notifications) {
				Notifications.RemoveAll (x => x.Id == n.Id);
				Notifications.Add (n);
			}
			Show (n.ToString ());
		}

		public static void StartActivity (Intent intent)
		{
			lock (StartedActivities)
				StartedActivities.Add (intent);
			Show ("[activity started] " + intent);
		}

		public static void UpdateWidget (Android.Widget.RemoteViews views)
		{
			Widget = views;
			Show ("[widget]" + Environment.NewLine + views.Describe ());
		}

		/// <summary>
		/// The permissions the user has granted, one a line, kept as a phone keeps them over a restart: in
		/// $NORRORIO_DATA/permissions, else ~/.local/share/norrorio/permissions. Read on every call, so a new
		/// NORRORIO_DATA is a phone with none granted.
		/// </summary>
		static string PermissionsFile {
			get {
				var root = Environment.GetEnvironmentVariable ("NORRORIO_DATA");
				if (string.IsNullOrEmpty (root))
					root = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".local", "share", "norrorio");
				Directory.CreateDirectory (root);
				return Path.Combine (root, "permissions");
			}
		}

		static HashSet<string> GrantedPermissions () => new HashSet<string> (File.Exists (PermissionsFile) ? File.ReadAllLines (PermissionsFile) : new string [0]);

		public static bool IsGranted (string permission) => GrantedPermissions ().Contains (permission);

		/// <summary>Grants the permission, or takes it back, as the user does in the phone's settings.</summary>
		public static void SetGranted (string permission, bool granted)
		{
			var all = GrantedPermissions ();
			if (granted)
				all.Add (permission);
			else
				all.Remove (permission);
			File.WriteAllLines (PermissionsFile, all);
		}

		/// <summary>What the permission dialog answers: grants (the user taps Allow) and reports the results to the activity.</summary>
		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode)
		{
			var results = new Android.Content.PM.Permission [permissions.Length];
			for (int i = 0; i < permissions.Length; i++) {
				SetGranted (permissions [i], true);
				results [i] = IsGranted (permissions [i]) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
				Show ($"[permission] {permissions [i]}: {results [i]}");
			}
			activity?.PerformRequestPermissionsResult (requestCode, permissions, results);
		}
	}
}
