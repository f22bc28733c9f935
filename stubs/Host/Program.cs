// Stands in for Android starting the app: it creates the Application and the main activity, runs
// their OnCreate and OnResume on the main thread, then shows the screen on the console.
using System;
using Android.Runtime;
using Norrorio.App;
using Norrorio.App.Droid;
using Xamarin.Forms.Platform.Android;

namespace Norrorio.Host
{
    public static class Program
    {
        public static void Start()
        {
            MainLoop.Instance.Run(() =>
            {
                new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
                var Activity = new MainActivity();
                Activity.PerformCreate();
                Activity.PerformResume();
            });
        }

        public static void Main()
        {
            Start();
            HostScreen.RunConsole(Console.In, Console.Out);
        }
    }
}
