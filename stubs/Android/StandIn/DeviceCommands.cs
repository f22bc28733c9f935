// Stand-in for what Android delivers to the app from outside: boot, Firebase messages and tokens, geofence transitions,
// widget updates, and the user's device settings. Deliveries go to the app classes whose [BroadcastReceiver]/[Service]
// and [IntentFilter] attributes declare them, as the manifest would route them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Gms.Location;
using Firebase.Messaging;

namespace StandIn
{
	public static class DeviceCommands
	{
		public const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

		static readonly List<Task> background = new List<Task> ();

		/// <summary>Completes when the work started on service threads (Firebase messages, intent services) has ended.</summary>
		public static Task WhenIdle ()
		{
			lock (background) {
				background.RemoveAll (t => t.IsCompleted);
				return Task.WhenAll (background.ToArray ());
			}
		}

		/// <summary>Runs one device command; false when the line is not one.</summary>
		public static bool Run (string line)
		{
			line = line.Trim ();
			int space = line.IndexOf (' ');
			var command = space < 0 ? line : line.Substring (0, space);
			var rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
			var args = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			switch (command) {
			case "boot":
				Broadcast (new Intent (Intent.ActionBootCompleted));
				return true;
			case "push":
				int bar = rest.IndexOf ('|');
				var title = bar < 0 ? rest : rest.Substring (0, bar).Trim ();
				var body = bar < 0 ? "" : rest.Substring (bar + 1).Trim ();
				DeliverMessage (new RemoteMessage (new RemoteMessage.Notification (title, body), null));
				return true;
			case "push-data":
				var data = new Dictionary<string, string> ();
				foreach (var pair in args) {
					int eq = pair.IndexOf ('=');
					if (eq > 0)
						data [pair.Substring (0, eq)] = pair.Substring (eq + 1);
				}
				DeliverMessage (new RemoteMessage (null, data));
				return true;
			case "token":
				if (rest.Length == 0)
					return Usage ("token T");
				Phone.FirebaseToken = rest;
				foreach (var type in Services (MessagingEvent))
					OnServiceThread (type.Name + ".OnNewToken", () => ((FirebaseMessagingService) Activator.CreateInstance (type)).OnNewToken (rest));
				return true;
			case "geofence":
				if (args.Length != 2)
					return Usage ("geofence enter|exit|dwell ID");
				Geofence (args [0], args [1]);
				return true;
			case "widget":
				var update = new Intent (AppWidgetManager.ActionAppwidgetUpdate);
				// The extra is a single int (1), and AppWidgetProvider in this stub reads it with
				// GetIntExtra. On Android, EXTRA_APPWIDGET_IDS in an update broadcast is an int
				// array.
				update.PutExtra (AppWidgetManager.ExtraAppwidgetIds, 1);
				Broadcast (update);
				return true;
			case "grant":
				if (args.Length != 1)
					return Usage ("grant PERMISSION");
				var permission = args [0].Contains ('.') ? args [0] : "android.permission." + args [0].ToUpperInvariant ();
				Phone.SetGranted (permission, true);
				Phone.Show ("[permission] " + permission + ": Granted");
				return true;
			case "gps":
				if (args.Length != 1 || (args [0] != "on" && args [0] != "off"))
					return Usage ("gps on|off");
				Phone.GpsEnabled = args [0] == "on";
				Phone.Show ("[device] GPS " + args [0]);
				return true;
			case "playservices":
				if (args.Length != 1 || (args [0] != "on" && args [0] != "off"))
					return Usage ("playservices on|off");
				Phone.PlayServicesAvailable = args [0] == "on";
				Phone.Show ("[device] Google Play services " + args [0]);
				return true;
			case "volume":
				if (args.Length != 1 || !int.TryParse (args [0], out var volume))
					return Usage ("volume N");
				Phone.MusicVolume = Math.Clamp (volume, 0, Phone.MusicVolumeMax);
				Phone.Show ("[device] music volume " + Phone.MusicVolume + "/" + Phone.MusicVolumeMax);
				return true;
			default:
				return false;
			}
		}

		static bool Usage (string usage)
		{
			Phone.Show ("[device] usage: " + usage);
			return true;
		}

		/// <summary>
		/// Sends a broadcast to the receivers declared for its action; they run on the calling (main) thread. A
		/// receiver that called GoAsync keeps the phone busy until it finishes the broadcast.
		/// </summary>
		public static void Broadcast (Intent intent)
		{
			var receivers = AppTypes ().Where (t => typeof (BroadcastReceiver).IsAssignableFrom (t)
				&& t.GetCustomAttribute<BroadcastReceiverAttribute> () != null && Declares (t, intent.Action)).ToList ();
			if (receivers.Count == 0)
				Phone.Show ("[device] no receiver for " + intent.Action);
			foreach (var type in receivers) {
				Phone.Show ("[device] " + intent.Action + " -> " + type.Name);
				var receiver = (BroadcastReceiver) Activator.CreateInstance (type);
				receiver.OnReceive (Application.Context, intent);
				if (receiver.Pending != null)
					lock (background)
						background.Add (receiver.Pending.Finished);
			}
		}

		/// <summary>Starts the service an intent names (a service PendingIntent): an IntentService handles it on its worker thread.</summary>
		public static void StartService (Intent intent)
		{
			var type = intent.ComponentType;
			// Only an IntentService marked with [Service] is accepted here, and anything else
			// throws. Android's startService also starts a plain Service, delivering the intent
			// through OnStartCommand.
			if (type == null || type.GetCustomAttribute<ServiceAttribute> () == null || !typeof (IntentService).IsAssignableFrom (type))
				throw new InvalidOperationException ("no [Service] IntentService for " + intent);
			Phone.Show ("[device] " + intent + " -> " + type.Name);
			OnServiceThread (type.Name + ".OnHandleIntent", () => ((IntentService) Activator.CreateInstance (type)).PerformHandleIntent (intent));
		}

		static void DeliverMessage (RemoteMessage message)
		{
			var services = Services (MessagingEvent).ToList ();
			if (services.Count == 0)
				Phone.Show ("[device] no service for " + MessagingEvent);
			foreach (var type in services) {
				Phone.Show ("[device] Firebase message -> " + type.Name);
				OnServiceThread (type.Name + ".OnMessageReceived", () => ((FirebaseMessagingService) Activator.CreateInstance (type)).OnMessageReceived (message));
			}
		}

		static void Geofence (string kind, string id)
		{
			int transition = kind switch {
				"enter" => Android.Gms.Location.Geofence.GeofenceTransitionEnter,
				"exit" => Android.Gms.Location.Geofence.GeofenceTransitionExit,
				"dwell" => Android.Gms.Location.Geofence.GeofenceTransitionDwell,
				_ => 0,
			};
			if (transition == 0) {
				Usage ("geofence enter|exit|dwell ID");
				return;
			}
			(IGeofence Geofence, PendingIntent Intent) entry;
			lock (Phone.Geofences)
				if (!Phone.Geofences.TryGetValue (id, out entry)) {
					Phone.Show ("[device] no geofence registered with id " + id);
					return;
				}
			// The geofence service reports only the transitions a geofence asked for.
			if (entry.Geofence is ParcelableGeofence g && (g.TransitionTypes & transition) == 0) {
				Phone.Show ($"[device] geofence {id} does not watch {kind}");
				return;
			}
			var fillIn = new Intent ();
			fillIn.PutExtra (GeofencingEvent.ExtraTransition, transition);
			fillIn.Extras.Put (GeofencingEvent.ExtraGeofenceList, new List<IGeofence> { entry.Geofence });
			entry.Intent.Send (fillIn);
		}

		static void OnServiceThread (string what, Action work)
		{
			var task = Task.Run (() => {
				try {
					work ();
				} catch (Exception e) {
					Phone.Show ($"[app crashed in {what}] {e}");
				}
			});
			lock (background)
				background.Add (task);
		}

		static IEnumerable<Type> Services (string action)
			=> AppTypes ().Where (t => typeof (Service).IsAssignableFrom (t) && t.GetCustomAttribute<ServiceAttribute> () != null && Declares (t, action));

		static bool Declares (Type type, string action)
			=> type.GetCustomAttributes<Android.App.IntentFilterAttribute> ().Any (f => f.Actions.Contains (action));

		/// <summary>The non-abstract classes of the loaded assemblies other than this one.</summary>
		static IEnumerable<Type> AppTypes ()
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (a.IsDynamic || a == typeof (DeviceCommands).Assembly)
					continue;
				Type [] types;
				try {
					types = a.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types)
					if (t.IsClass && !t.IsAbstract)
						yield return t;
			}
		}
	}
}
