using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;

namespace Norrorio.App.Pages.Community
{
    /// <summary>
    /// The rows of the profile's lists: followers and follows are the member row of
    /// CreateUserItemTemplate, mini surveys their name, badges their picture and name.
    /// </summary>
    public partial class ProfilePage
    {
        /// <summary>The ProfileViewModel that InitializeComponent set as binding context.</summary>
        public ProfileViewModel ViewModel => (ProfileViewModel)this.BindingContext;

        private object LoadFollowerTemplate() => CreateUserItemTemplate().CreateContent();

        private object LoadFollowsTemplate() => CreateUserItemTemplate().CreateContent();

        private object LoadMiniSurveyTemplate()
        {
            var nameLabel = new Label { Margin = new Thickness(0, 2) };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            return nameLabel;
        }

        private object LoadBadgeTemplate()
        {
            var badgeImage = new Image { WidthRequest = 60, HeightRequest = 60 };
            badgeImage.SetBinding(Image.SourceProperty, "Source");
            var nameLabel = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            return new StackLayout { WidthRequest = 80, Margin = new Thickness(5), Children = { badgeImage, nameLabel } };
        }
    }
}
