/*
 * A Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocalChampPage : ContentPage
    {
        public LocalChampPage()
        {
            // Builds the XAML controls; nothing exists before this runs.
            InitializeComponent();
        }
    }
}
