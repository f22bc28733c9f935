using Norrorio.App.Code;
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
        /// </summary>
        private void ContentPage_Appearing(object sender, System.EventArgs e)
        {
            ((Models.ViewModels.User.OverviewViewModel)BindingContext).InitOverview();
            PushService.RegisterPushDevice();
        }
    }
}
