/*
 * Builds a compiled-XAML page whose bindings resolve against its own new-survey view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Norrorio.App.Models.ViewModels;

namespace Norrorio.App.Pages.Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniSurveyNewSurvey : ContentPage
    {
        #region Constructor

        public MiniSurveyNewSurvey()
        {
            InitializeComponent();
            // Each page instance creates a fresh view model, so state is not shared between pages.
            BindingContext = new MiniSurveyManagementNewSurveyViewModel();
        }

        #endregion
    }
}
