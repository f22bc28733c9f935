// Stand-in for the Android parts of the app's plugins: Plugin.CurrentActivity, Plugin.DeviceOrientation's Android
// implementation, FFImageLoading's CachedImageRenderer.Init, HtmlLabelRenderer.Initialize, Acr.UserDialogs.Init and
// Xamarin.Essentials' Android Platform and WebAuthenticatorCallbackActivity.
using Android.App;
using Android.Content;
using Android.OS;
using StandIn;

namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		Activity Activity { get; set; }
		Context AppContext { get; }
		void Init (Activity activity, Bundle bundle);
	}

	public static class CrossCurrentActivity
	{
		public static ICurrentActivity Current { get; } = new CurrentActivityImplementation ();

		sealed class CurrentActivityImplementation : ICurrentActivity
		{
			public Activity Activity {
				get => Phone.CurrentActivity;
				set => Phone.CurrentActivity = value;
			}

			public Context AppContext => Application.Context;

			public void Init (Activity activity, Bundle bundle) => Activity = activity;
		}
	}
}

namespace Plugin.DeviceOrientation
{
	public class DeviceOrientationImplementation
	{
		/// <summary>The orientation last reported by the activity.</summary>
		public static Android.Content.Res.Orientation CurrentOrientation { get; private set; } = Android.Content.Res.Orientation.Portrait;

		public static void NotifyOrientationChange (Android.Content.Res.Orientation orientation, bool notify)
			=> CurrentOrientation = orientation;
	}
}

namespace FFImageLoading.Forms.Platform
{
	public static class CachedImageRenderer
	{
		public static void Init (bool? enableFastRenderer)
		{
		}
	}
}

namespace LabelHtml.Forms.Plugin.Droid
{
	public static class HtmlLabelRenderer
	{
		public static void Initialize ()
		{
		}
	}
}

namespace Acr.UserDialogs
{
	public static partial class UserDialogs
	{
		/// <summary>
		/// Nothing is set up in this stub, unlike Acr.UserDialogs, whose Init is needed before its
		/// dialogs work.
		/// </summary>
		public static void Init (Activity activity)
		{
		}
	}
}

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static Activity CurrentActivity => Phone.CurrentActivity;

		public static void Init (Activity activity, Bundle bundle) => Phone.CurrentActivity = activity;

		/// <summary>
		/// Permission results are dropped in this stub, unlike Xamarin.Essentials, which completes
		/// its pending permission requests with them.
		/// </summary>
		public static void OnRequestPermissionsResult (int requestCode, string [] permissions, Android.Content.PM.Permission [] grantResults)
		{
		}

		public static void OnResume (Activity activity = null)
		{
			if (activity != null)
				Phone.CurrentActivity = activity;
		}
	}

	/// <summary>The activity the sign-in redirect (its IntentFilter's scheme) opens; the Essentials stand-in reads the redirect itself.</summary>
	public class WebAuthenticatorCallbackActivity : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Finish ();
		}
	}
}
