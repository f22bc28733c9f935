using Norrorio.App.Code;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Norrorio.App.Code.Services;

namespace Norrorio.App.Pages.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewPage
    {
        public OverviewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every appearance, not once, so the overview reloads and push registration
        /// repeats each time.
        /// While the geo spots still need setting up ("GeospotProject"), it asks for location, or
        /// registers them once location is granted.
        /// </summary>
        private void ContentPage_Appearing(object sender, System.EventArgs e)
        {
            ((Models.ViewModels.User.OverviewViewModel)BindingContext).InitOverview();
            PushService.RegisterPushDevice();
            if (Preferences.ContainsKey("GeospotProject"))
            {
                var GeoSpotService = DependencyService.Get<IGeoSpotService>();
                if (!GeoSpotService.CheckPermissions())
                    GeoSpotService.RequestPermissions();
                else
                    GeoSpotService.UpdateGeoSpots(false);
            }
        }
    }
}
