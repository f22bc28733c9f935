/*
 * Single Forms activity that hosts the shared App: OnCreate initialises each plugin and renderer
 * before LoadApplication, and the overrides forward permission results, rotation changes and
 * resume events to the plugins that track them.
 */
using System.Net.Http.Headers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using LabelHtml.Forms.Plugin.Droid;
using Plugin.CurrentActivity;
using Plugin.DeviceOrientation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Droid
{
	[Activity(Label = "Norrorio", Theme= "@style/MainTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, Exported = true)]
	public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			// Tab and toolbar layouts must be set before base.OnCreate, which reads them while
			// building the AppCompat frame.
			TabLayoutResource = Resource.Layout.Tabbar;
			ToolbarResource = Resource.Layout.Toolbar;

			base.OnCreate(bundle);
			HtmlLabelRenderer.Initialize();

			Forms.Init(this, bundle);
			FormsMaterial.Init(this, bundle); //Needed for CommunityToolkitui
			CachedImageRenderer.Init(true);

            CrossCurrentActivity.Current.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);
			Xamarin.Essentials.Platform.Init(this, bundle); // Needed for CommunityToolkit
            Acr.UserDialogs.UserDialogs.Init(this);

            LoadApplication(new App());
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			// Results with a request code of zero or below are passed to neither Essentials nor
			// the base activity.
			if (requestCode > 0)
			{
				Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

				base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			}
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			// Because orientation and screen size are listed in ConfigurationChanges, rotation
			// lands here instead of recreating the activity, so the orientation plugin is told
			// directly.
			DeviceOrientationImplementation.NotifyOrientationChange(newConfig.Orientation, true);
		}

		protected override void OnResume()
		{
			base.OnResume();
			Xamarin.Essentials.Platform.OnResume();
		}
	}
}
