/*
 * Builds the account page's two user lists in code and keeps them current. The constructor
 * inflates the XAML, gives the follower and follows lists the same row template, and reloads the
 * view model on every Appearing. Each row binds its text, avatar and follow state to its own list
 * item. Its tap commands resolve on the nearest ancestor whose binding context is an
 * AccountFollowerViewModel, and the item's ID is passed as the parameter. Converters come from
 * page resources, falling back to application resources, and button captions come from the
 * Localization markup extension.
 */
using Norrorio.App.Code;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : TabbedPage
    {
        public AccountPage()
        {
            // Must run first, because FollowerList and FollowsList are only assigned by the
            // generated XAML code.
            InitializeComponent();
            // Each call returns a new DataTemplate, and its lambda runs once per bound item, so
            // every row gets its own views and gesture recognizers.
            BindableLayout.SetItemTemplate(FollowerList, CreateFollowerTemplate());
            BindableLayout.SetItemTemplate(FollowsList, CreateFollowerTemplate());
            // The lists reload whenever the page shows again, e.g. back from a profile.
            Appearing += (sender, e) => ((AccountFollowerViewModel)BindingContext).Load();
        }

        private DataTemplate CreateFollowerTemplate()
        {
            return new DataTemplate(() =>
            {
                // One accent color is shared by the follow frame border and both caption labels,
                // so they always match.
                var accentColor = Color.FromHex("#E64150");

                var root = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 2)
                };

                // Avatar
                var avatarBorder = new BorderMarkupExtension { Thickness = 2 };
                // The border color is assigned through the extension's bindable property before
                // ProvideValue turns the extension into a Border below.
                avatarBorder.SetValue(BorderMarkupExtension.ColorProperty, Color.FromHex("#B0E566"));

                // The 40 by 40 size with a corner radius of 20, half the side, makes the avatar
                // frame a circle.
                var avatarFrame = new PancakeView
                {
                    Shadow = ((IMarkupExtension<DropShadow>)new ShadowMarkupExtension { BlurRadius = 5, Offset = new Point(3, 3) }).ProvideValue(null),
                    Border = ((IMarkupExtension<Border>)avatarBorder).ProvideValue(null),
                    HeightRequest = 40,
                    WidthRequest = 40,
                    CornerRadius = new CornerRadius(20),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };

                var avatarTap = new TapGestureRecognizer();
                // A relative source is needed because the row's BindingContext is the list item,
                // not the view model; the command parameter below binds to the item's ID, so the
                // command receives the tapped user.
                avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand", source: CreateFollowerViewModelSource()));
                avatarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                avatarFrame.GestureRecognizers.Add(avatarTap);

                var avatarContent = new StackLayout { BackgroundColor = Color.White };

                // The image and the icon below are exclusive: a true HasAvatar shows the image,
                // and a false one shows the user icon through InverseBoolConverter.
                var avatarImage = new Image { WidthRequest = 40, HeightRequest = 40 };
                avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
                avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");
                avatarContent.Children.Add(avatarImage);

                var avatarIcon = new FontAwesomeIcon
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 20,
                    Text = FontAwesomeIcon.FAUser
                };
                avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: FindConverter("InverseBoolConverter")));
                avatarContent.Children.Add(avatarIcon);

                avatarFrame.Content = avatarContent;
                root.Children.Add(avatarFrame);

                // Name
                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");

                var nameTap = new TapGestureRecognizer();
                // Same binding as the avatar tap, so tapping the name also opens the profile.
                nameTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand", source: CreateFollowerViewModelSource()));
                nameTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                nameLabel.GestureRecognizers.Add(nameTap);
                root.Children.Add(nameLabel);

                // Follow / unfollow
                var followFrame = new Frame
                {
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 22,
                    CornerRadius = 11,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = accentColor
                };
                // The frame's visibility comes from Follow through the NullConverter resource,
                // independent of which caption is shown inside it.
                followFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverter("NullConverter")));

                var followContent = new StackLayout();

                var followLabel = new Label
                {
                    Text = Translate("LABEL_Follow"),
                    TextTransform = TextTransform.Uppercase,
                    FontSize = 12,
                    TextColor = accentColor,
                    Padding = new Thickness(10, 2),
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                // A false Follow shows this caption, and a true one shows the unfollow caption
                // below, so one caption shows at a time in the same frame.
                followLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverter("InverseBoolConverter")));

                var followTap = new TapGestureRecognizer();
                // Follow and unfollow both pass the item's ID to commands on the ancestor view
                // model.
                followTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("FollowCommand", source: CreateFollowerViewModelSource()));
                followTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                followLabel.GestureRecognizers.Add(followTap);
                followContent.Children.Add(followLabel);

                var unfollowLabel = new Label
                {
                    Text = Translate("LABEL_Unfollow"),
                    TextTransform = TextTransform.Uppercase,
                    FontSize = 12,
                    TextColor = accentColor,
                    Padding = new Thickness(10, 2),
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                unfollowLabel.SetBinding(VisualElement.IsVisibleProperty, "Follow");

                var unfollowTap = new TapGestureRecognizer();
                unfollowTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("UnfollowCommand", source: CreateFollowerViewModelSource()));
                unfollowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                unfollowLabel.GestureRecognizers.Add(unfollowTap);
                followContent.Children.Add(unfollowLabel);

                followFrame.Content = followContent;
                root.Children.Add(followFrame);

                return root;
            });
        }

        /// <summary>
        /// A new source is created for each binding. FindAncestorBindingContext walks up the visual
        /// tree to the first element whose BindingContext is an AccountFollowerViewModel, so it
        /// resolves only once the row is inside the list.
        /// </summary>
        private static RelativeBindingSource CreateFollowerViewModelSource()
        {
            return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountFollowerViewModel));
        }

        /// <summary>
        /// Page resources take precedence over application resources. A key missing from both makes
        /// the application indexer throw, and a value that is not a converter fails the cast.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }

        private static string Translate(string resource)
        {
            // The Localization extension is evaluated directly with a null service provider, and
            // its result is cast to string; this runs for each caption every time a row is
            // created.
            return (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null);
        }
    }
}
