// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts the Forms app.
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        bool started;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>The Forms app this activity shows (its MainPage is what the screen prints).</summary>
        public Xamarin.Forms.Application FormsApplication { get; private set; }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            FormsApplication = application;
            Xamarin.Forms.Application.Current = application;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // On the phone OnStart comes before the first OnResume: the Forms app starts then and resumes later.
            if (FormsApplication == null)
                return;
            if (started)
                FormsApplication.SendResume();
            else
                FormsApplication.SendStart();
            started = true;
        }
    }
}
