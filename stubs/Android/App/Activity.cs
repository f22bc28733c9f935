// Stand-in for Android.App.Activity and Android.App.Application: the app's entry points, called by the host.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public partial class Activity : ContextWrapper
	{
		public Activity ()
		{
		}

		/// <summary>The intent that started this activity.</summary>
		public Intent Intent { get; set; }

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
			StandIn.Phone.CurrentActivity = this;
			StandIn.Phone.MainThread ??= System.Threading.SynchronizationContext.Current;
		}

		protected virtual void OnResume ()
		{
			StandIn.Phone.CurrentActivity = this;
		}

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Android.Content.PM.Permission [] grantResults)
		{
		}

		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig)
		{
		}

		public virtual void Finish ()
		{
			if (StandIn.Phone.CurrentActivity == this)
				StandIn.Phone.CurrentActivity = null;
		}

		/// <summary>What the host does for Android: OnCreate with the given intent.</summary>
		public void PerformCreate (Intent intent = null, Bundle state = null)
		{
			Intent = intent ?? new Intent (Intent.ActionMain);
			OnCreate (state);
		}

		public void PerformResume () => OnResume ();

		public void PerformRequestPermissionsResult (int requestCode, string [] permissions, Android.Content.PM.Permission [] results)
			=> OnRequestPermissionsResult (requestCode, permissions, results);
	}

	public partial class Application : ContextWrapper
	{
		static Context context;

		/// <summary>The application context (set when the Application is created).</summary>
		public static Context Context => context ??= new ContextWrapper ();

		public Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			if (Handle == IntPtr.Zero)
				SetHandle (StandIn.Handles.Add (this), JniHandleOwnership.DoNotTransfer);
			context = this;
		}

		public virtual void OnCreate ()
		{
		}
	}
}
