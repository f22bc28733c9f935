// Stands in for Xamarin.Forms.Platform.Android's Forms.Init, Xamarin.Forms.Visual.Material's FormsMaterial.Init and
// Xamarin.Forms.Maps.Android's FormsMaps.Init: installs the headless Forms platform on the calling (main) thread.
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            MainLoop.Instance.Attach();
            StandIn.Phone.MainThread = MainLoop.Instance;
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            // Fixed to Phone; the real Init picks Phone or Tablet from the screen size.
            Device.SetIdiom(TargetIdiom.Phone);
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute), typeof(ExportImageSourceHandlerAttribute) });
            DependencyService.Register<ISystemResourcesProvider, HeadlessResourcesProvider>();
        }
    }

    public static class FormsMaterial
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Empty here; the real FormsMaps.Init initialises Google Maps.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, Bundle bundle)
        {
        }
    }
}
