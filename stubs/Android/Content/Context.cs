// Stand-in for Android.Content.Context / ContextWrapper: the app's view of the phone.
using System;

namespace Android.Content
{
	public partial class Context : Java.Lang.Object
	{
		public const string AudioService = "audio";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string LayoutInflaterService = "layout_inflater";

		public Context ()
		{
		}

		public Context (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public virtual string PackageName => StandIn.Phone.PackageName;

		public virtual void StartActivity (Intent intent) => StandIn.Phone.StartActivity (intent);
	}

	public partial class ContextWrapper : Context
	{
		public ContextWrapper ()
		{
		}

		public ContextWrapper (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
