using Norrorio.App.Models.ViewModels;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniSurveyParticipation : ContentPage
    {
        public MiniSurveyParticipation()
        {
            InitializeComponent();
        }

        public Label audioHint
        {
            get
            {
                var c = this.GetVisualTreeDescendants();
                // The seventh descendant of the page's visual tree must be a Label, so adding,
                // removing or reordering elements in the XAML before it breaks this cast.
                return (Label)c[6];
            }
        }

        public DataTemplate LoadDataTemplate()
        {
            var rootDataTemplate = new DataTemplate(() =>
            {
                var root = new Button();
                root.SetBinding(Button.TextProperty, new Binding("Name"));
                root.StyleClass = new List<string>() { "Green" };
                root.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The row's binding context is the entry, so the command is resolved from the
                // nearest ancestor whose binding context is the page's view model.
                root.SetBinding(Button.CommandProperty,
                new Binding("ReportSurveyCommand2",
                BindingMode.Default,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(MiniSurveyParticipationViewModel))));

                // Name and ID bind to the entry itself.
                root.SetBinding(Button.CommandParameterProperty, new Binding("ID"));
                return root;
            });

            return rootDataTemplate;
        }
    }
}
