// Stand-in for Firebase Cloud Messaging and the advertising id client: token and id come from StandIn.Phone;
// messages arrive through the device commands "push" and "push-data".
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using StandIn;

namespace Firebase.Messaging
{
	public partial class FirebaseMessagingService : Service
	{
		public virtual void OnMessageReceived (RemoteMessage message)
		{
		}

		public virtual void OnNewToken (string token)
		{
		}
	}

	public partial class RemoteMessage : Java.Lang.Object
	{
		readonly Notification notification;

		public RemoteMessage (Notification notification, IDictionary<string, string> data)
		{
			this.notification = notification;
			Data = data ?? new Dictionary<string, string> ();
		}

		public IDictionary<string, string> Data { get; }

		public Notification GetNotification () => notification;

		public partial class Notification : Java.Lang.Object
		{
			public Notification (string title, string body)
			{
				Title = title;
				Body = body;
			}

			public string Title { get; }
			public string Body { get; }
		}
	}

	public partial class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging ();

		/// <summary>The device's token (its result's ToString()); fails without Play services, as on the phone.</summary>
		public Android.Gms.Tasks.Task GetToken ()
			=> Phone.PlayServicesAvailable
				? Android.Gms.Tasks.Task.FromResult (new JavaString (Phone.FirebaseToken))
				: Android.Gms.Tasks.Task.FromException (new Java.Lang.Exception ("SERVICE_NOT_AVAILABLE"));

		sealed class JavaString : Java.Lang.Object
		{
			readonly string value;
			public JavaString (string value) => this.value = value;
			public override string ToString () => value;
		}
	}
}

namespace Google.Ads.Identifier
{
	public partial class AdvertisingIdClient : Java.Lang.Object
	{
		/// <summary>Fails as on a phone without Google Play services.</summary>
		public static Info GetAdvertisingIdInfo (Context context) => Phone.PlayServicesAvailable
			? new Info (Phone.AdvertisingId, Phone.LimitAdTracking)
			: throw new Java.Lang.Exception ("GooglePlayServicesNotAvailableException");

		public partial class Info : Java.Lang.Object
		{
			public Info (string id, bool limitAdTracking)
			{
				Id = id;
				IsLimitAdTrackingEnabled = limitAdTracking;
			}

			public string Id { get; }
			public bool IsLimitAdTrackingEnabled { get; }
		}
	}
}
