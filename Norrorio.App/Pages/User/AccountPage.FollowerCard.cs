/*
 * Builds, in code, a small follower card: a round avatar that shows either an image or a user
 * icon, the follower's name, and a follow button. Every visual part binds to the card's own
 * binding context (ID, AvatarImageSource, HasAvatar, Name, Follow). The two tap commands are
 * resolved from the nearest ancestor binding context of type AccountFollowerViewModel. Converters
 * are looked up by key through FindConverterOrNull, which checks page resources before application
 * resources.
 */
using Norrorio.App.Code;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.User {

    public partial class AccountPage : TabbedPage {

        private static readonly Color FollowerBorderColor = Color.FromRgb(176, 229, 102);
        private static readonly Color FollowColor = Color.FromRgb(230, 65, 80);

        private View CreateFollowerCard() {
            // Converted straight to a Border below by calling ProvideValue with a null service
            // provider, rather than being used from XAML.
            var avatarBorder = new BorderMarkupExtension {
                Color = FollowerBorderColor,
                Thickness = 2
            };

            var avatarTap = new TapGestureRecognizer();
            // The command comes from the ancestor AccountFollowerViewModel, but the parameter
            // binds to ID on the card's own context, so the command receives the tapped follower's
            // ID.
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountFollowerViewModel))));
            avatarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("ID"));

            var avatarImage = new Image {
                WidthRequest = 40,
                HeightRequest = 40
            };
            avatarImage.SetBinding(Image.SourceProperty, new Binding("AvatarImageSource"));
            avatarImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar"));

            var avatarIcon = new FontAwesomeIcon {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 20,
                Text = FontAwesomeIcon.FAUser
            };
            // The image is shown through the HasAvatar value and the icon through the
            // InverseBoolConverter resource, so the two visibilities can differ. If that key is
            // not found, the binding gets a null converter and passes the raw value.
            avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: FindConverterOrNull("InverseBoolConverter")));

            var avatarStack = new StackLayout {
                BackgroundColor = Color.White
            };
            // The image and the icon share one stack; their visibility bindings decide which one
            // shows inside the avatar circle.
            avatarStack.Children.Add(avatarImage);
            avatarStack.Children.Add(avatarIcon);

            // A 40 by 40 view with corner radius 20 (half of 40) is clipped to a circle.
            var avatarView = new PancakeView {
                Border = ((IMarkupExtension<Border>)avatarBorder).ProvideValue(null),
                HeightRequest = 40,
                WidthRequest = 40,
                CornerRadius = new CornerRadius(20),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                Content = avatarStack
            };
            avatarView.GestureRecognizers.Add(avatarTap);
            Grid.SetColumn(avatarView, 0);
            Grid.SetRow(avatarView, 0);

            var nameLabel = new Label {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 5)
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            Grid.SetColumn(nameLabel, 0);
            Grid.SetRow(nameLabel, 1);

            var followTap = new TapGestureRecognizer();
            followTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("FollowCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountFollowerViewModel))));
            followTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("ID"));

            var followLabel = new Label {
                Text = (string)((IMarkupExtension)new Localization { Resource = "LABEL_Follow" }).ProvideValue(null),
                TextTransform = TextTransform.Uppercase,
                FontSize = 12,
                TextColor = FollowColor,
                Padding = new Thickness(10, 2),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            // The label's visibility uses Follow through InverseBoolConverter, while the
            // surrounding frame uses Follow through NullConverter, so both bindings affect whether
            // the button shows.
            followLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverterOrNull("InverseBoolConverter")));
            followLabel.GestureRecognizers.Add(followTap);

            var followStack = new StackLayout();
            followStack.Children.Add(followLabel);

            // A height of 22 with corner radius 11 (half of 22) gives the button rounded,
            // pill-shaped ends.
            var followFrame = new Frame {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 22,
                CornerRadius = 11,
                HasShadow = false,
                BackgroundColor = Color.White,
                BorderColor = FollowColor,
                Content = followStack
            };
            followFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: FindConverterOrNull("NullConverter")));
            Grid.SetColumn(followFrame, 0);
            Grid.SetRow(followFrame, 2);

            // There are three rows: avatar in row 0 (Auto), name in row 1 (Star, taking the
            // remaining height), and follow button in row 2 (Auto), so the button sits at the
            // bottom of the card.
            var grid = new Grid {
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            grid.Children.Add(avatarView);
            grid.Children.Add(nameLabel);
            grid.Children.Add(followFrame);

            return new Frame {
                HasShadow = true,
                WidthRequest = 85,
                Padding = new Thickness(10),
                Content = grid
            };
        }

        /// <summary>
        /// The first resource dictionary that holds the key decides the result. If the page has the
        /// key but its value is not an IValueConverter, the method returns null without checking
        /// application resources.
        /// </summary>
        private IValueConverter FindConverterOrNull(string key) {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            // Application.Current may be null, for example outside a running app; the
            // null-conditional check then skips to returning null.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
