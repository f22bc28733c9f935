// Stand-in for Android.App notifications and PendingIntent: posted notifications go to StandIn.Phone.
using System;
using Android.Content;

namespace Android.App
{
	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
	}

	public enum NotificationVisibility
	{
		Public = 1,
	}

	public partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; set; }
		public string Description { get; set; }
		public NotificationImportance Importance { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }
		public int LightColor { get; set; }
	}

	public partial class NotificationManager : Java.Lang.Object
	{
		public static NotificationManager FromContext (Context context) => new NotificationManager ();

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			StandIn.Phone.NotificationChannels [channel.Id] = channel;
		}

		public void Notify (int id, Notification notification)
		{
			StandIn.Phone.Notify (new StandIn.PostedNotification {
				Id = id, ChannelId = notification.ChannelId, Title = notification.Title,
				Text = notification.Text, ContentIntent = notification.ContentIntent,
			});
		}
	}

	public partial class Notification : Java.Lang.Object
	{
		public string ChannelId { get; internal set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }

		public partial class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();

			public Builder (Context context, string channelId) => n.ChannelId = channelId;

			/// <summary>
			/// SetSmallIcon, SetColor and SetAutoCancel ignore their argument in this stub, unlike
			/// Android, which keeps them on the notification.
			/// </summary>
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetColor (int argb) => this;
			public Builder SetContentTitle (string title) { n.Title = title; return this; }
			public Builder SetContentText (string text) { n.Text = text; return this; }
			public Builder SetAutoCancel (bool autoCancel) => this;
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Notification Build () => n;
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 0x08000000,
		Immutable = 0x04000000,
		Mutable = 0x02000000,
	}

	/// <summary>An intent to deliver later: to an activity (started on the phone) or a service (its OnHandleIntent).</summary>
	public partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Intent intent, bool service, PendingIntentFlags flags)
		{
			Intent = intent;
			IsService = service;
			Flags = flags;
		}

		public Intent Intent { get; }
		public bool IsService { get; }
		public PendingIntentFlags Flags { get; }

		/// <summary>
		/// This stub ignores the context and the request code, unlike Android, where the request
		/// code keeps pending intents for equal intents apart and UpdateCurrent refreshes the
		/// extras of an existing one.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
			=> new PendingIntent (intent, false, flags);

		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
			=> new PendingIntent (intent, true, flags);

		/// <summary>Delivers the intent, with the extras of fillIn added unless it is immutable (what PendingIntent.send does).</summary>
		public void Send (Intent fillIn = null)
		{
			var intent = new Intent { Action = Intent.Action, ComponentType = Intent.ComponentType, Flags = Intent.Flags };
			foreach (var k in Intent.Extras.KeySet ())
				intent.Extras.Put (k, Intent.Extras.Get (k));
			if (fillIn != null && !Flags.HasFlag (PendingIntentFlags.Immutable))
				foreach (var k in fillIn.Extras.KeySet ())
					intent.Extras.Put (k, fillIn.Extras.Get (k));
			if (IsService)
				StandIn.DeviceCommands.StartService (intent);
			else
				StandIn.Phone.StartActivity (intent);
		}
	}
}
