/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Norrorio.App.Models.ViewModels.Login;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailLoginPage : ContentPage
    {
        public MailLoginPage()
        {
            // Loads the page's XAML; controls named there stay null until this runs.
            InitializeComponent();
        }
    }
}
