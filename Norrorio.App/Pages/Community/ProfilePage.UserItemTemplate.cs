/*
 * Builds, in code, the item template for a list of community members on the profile page. Each row
 * shows a round avatar, the member's name and a follow or unfollow pill. CreateUserItemTemplate
 * assembles the row inside a DataTemplate factory. The helpers make the pill labels, the tap
 * recognizers that route to commands on the ancestor ProfileViewModel with the item's ID, and the
 * value converters looked up from page or application resources. Bindings such as Name, HasAvatar
 * and Follow resolve against each row's own binding context.
 */
using Norrorio.App.Code;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
    public partial class ProfilePage : ContentPage
    {
        private DataTemplate CreateUserItemTemplate()
        {
            // The factory runs each time the template is instantiated, so every row gets its own
            // views and recognizers rather than sharing one set.
            return new DataTemplate(() =>
            {
                var row = new FlexLayout
                {
                    Direction = FlexDirection.Row,
                    Margin = new Thickness(0, 2)
                };

                // Round avatar, falls back to a person icon when no picture is set
                var shadow = new ShadowMarkupExtension
                {
                    BlurRadius = 5f,
                    Offset = new Point(3, 3)
                };
                var border = new BorderMarkupExtension { Thickness = 2 };
                border.SetValue(BorderMarkupExtension.ColorProperty, Color.FromHex("#B0E566"));

                var avatarFrame = new PancakeView
                {
                    HeightRequest = 40,
                    WidthRequest = 40,
                    CornerRadius = new CornerRadius(20),
                    Padding = new Thickness(0)
                };
                // The markup extensions are invoked by hand with a null service provider to obtain
                // the DropShadow and Border values that XAML would normally produce from them.
                avatarFrame.SetValue(PancakeView.ShadowProperty, ((IMarkupExtension<DropShadow>)shadow).ProvideValue(null));
                avatarFrame.SetValue(PancakeView.BorderProperty, ((IMarkupExtension<Border>)border).ProvideValue(null));
                FlexLayout.SetAlignSelf(avatarFrame, FlexAlignSelf.Center);
                // Shrink 0 holds the avatar at 40 by 40 when the name is long, while the name
                // label's grow of 1 takes up the remaining width.
                FlexLayout.SetShrink(avatarFrame, 0);
                avatarFrame.GestureRecognizers.Add(CreateProfileTap("ProfileCommand"));

                var avatarStack = new StackLayout { BackgroundColor = Color.White };

                var avatarImage = new Image
                {
                    WidthRequest = 40,
                    HeightRequest = 40
                };
                avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
                avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");
                avatarStack.Children.Add(avatarImage);

                var avatarIcon = new FontAwesomeIcon
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 20,
                    Text = FontAwesomeIcon.FAUser
                };
                // The icon's visibility is driven by the same HasAvatar value as the image above,
                // passed through the converter keyed InverseBoolConverter, so the two are paired
                // as image and fallback.
                avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: FindConverter("InverseBoolConverter")));
                avatarStack.Children.Add(avatarIcon);

                avatarFrame.Content = avatarStack;
                row.Children.Add(avatarFrame);

                // Member name
                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0)
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                FlexLayout.SetAlignSelf(nameLabel, FlexAlignSelf.Center);
                FlexLayout.SetGrow(nameLabel, 1);
                nameLabel.GestureRecognizers.Add(CreateProfileTap("ProfileCommand"));
                row.Children.Add(nameLabel);

                // Follow / unfollow pill
                var followFrame = new Frame
                {
                    Padding = new Thickness(0),
                    HeightRequest = 22,
                    CornerRadius = 11f,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = Color.FromHex("#E64150")
                };
                // The whole pill's visibility depends on Follow through the converter keyed
                // NullConverter. The labels inside then choose between follow and unfollow from
                // that same Follow value.
                followFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverter("NullConverter")));
                FlexLayout.SetShrink(followFrame, 0);
                FlexLayout.SetAlignSelf(followFrame, FlexAlignSelf.Center);

                var followStack = new StackLayout();

                var followLabel = CreateFollowLabel("LABEL_Follow");
                followLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverter("InverseBoolConverter")));
                followLabel.GestureRecognizers.Add(CreateProfileTap("FollowCommand"));
                followStack.Children.Add(followLabel);

                var unfollowLabel = CreateFollowLabel("LABEL_Unfollow");
                // This label binds Follow directly, while the follow label binds it through
                // InverseBoolConverter, so which of the two shows flips as Follow changes.
                unfollowLabel.SetBinding(VisualElement.IsVisibleProperty, "Follow");
                unfollowLabel.GestureRecognizers.Add(CreateProfileTap("UnfollowCommand"));
                followStack.Children.Add(unfollowLabel);

                followFrame.Content = followStack;
                row.Children.Add(followFrame);

                return row;
            });
        }

        private static Label CreateFollowLabel(string resource)
        {
            // Text is assigned once, as a plain string from the Localization extension, rather
            // than being bound.
            return new Label
            {
                Text = (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null),
                TextTransform = TextTransform.Uppercase,
                FontSize = 12,
                TextColor = Color.FromHex("#E64150"),
                Padding = new Thickness(10, 2),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
        }

        private static TapGestureRecognizer CreateProfileTap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // The command is looked up on the nearest ancestor whose binding context is a
            // ProfileViewModel, because the row's own context is the member item. The item's ID is
            // bound as the parameter, so the command receives the tapped member's ID.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ProfileViewModel))));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
            return tap;
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources are tried first, then application resources. A key found in neither
            // makes the application indexer throw, and a value that is not an IValueConverter
            // fails the cast.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
