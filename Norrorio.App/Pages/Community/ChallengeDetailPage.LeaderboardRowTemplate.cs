/*
 * Builds in code the visual tree for one leaderboard row: a centred "..." gap marker above a flex
 * row holding the place, a round avatar, the name and the value, each bound to properties of the
 * row's binding context. Tapping the avatar or the name runs ProfileCommand on the nearest
 * ancestor ChallengeDetailViewModel, passing the row's ID. The one converter the template needs is
 * looked up first in the elements held in parentValues and then in the application resources, so
 * parentValues should be set before LoadDataTemplate runs if those elements define it.
 */
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
    public partial class ChallengeDetailPage : ContentPage
    {
        private sealed class LeaderboardRowTemplate
        {
            /// <summary>
            /// FindResource searches these in order, skipping entries that are not VisualElements;
            /// when null, only application resources are searched.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var gapLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "...",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0)
                };

                var gapLayout = new StackLayout();
                // The gap marker is shown only while the row's HasGap is true.
                gapLayout.SetBinding(VisualElement.IsVisibleProperty, "HasGap");
                gapLayout.Children.Add(gapLabel);

                // The place text is the bound Place plus a literal ".", so a Place of 3 shows as
                // "3.".
                var placeSpan = new Span();
                placeSpan.SetBinding(Span.TextProperty, "Place");
                var placeText = new FormattedString();
                placeText.Spans.Add(placeSpan);
                placeText.Spans.Add(new Span { Text = "." });

                var placeLabel = new Label
                {
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    WidthRequest = 50
                };
                placeLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
                FlexLayout.SetAlignSelf(placeLabel, FlexAlignSelf.Center);
                placeLabel.FormattedText = placeText;

                var avatarImage = new Image
                {
                    WidthRequest = 30,
                    HeightRequest = 30
                };
                avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
                // The image and the user icon have opposite visibility: the image shows when
                // HasAvatar is true, and the icon shows when it is false, through
                // InverseBoolConverter.
                avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");

                var avatarIcon = new FontAwesomeIcon
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 18,
                    Text = FontAwesomeIcon.FAUser
                };
                avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: (IValueConverter)FindResource("InverseBoolConverter")));

                var avatarContent = new StackLayout
                {
                    BackgroundColor = Color.White
                };
                avatarContent.Children.Add(avatarImage);
                avatarContent.Children.Add(avatarIcon);

                var avatarView = new PancakeView
                {
                    HeightRequest = 30,
                    WidthRequest = 30,
                    CornerRadius = 15,
                    Padding = new Thickness(0)
                };
                // The markup extensions are called directly with a null service provider to get
                // the shadow and border values.
                avatarView.SetValue(PancakeView.ShadowProperty, ((IMarkupExtension)new ShadowMarkupExtension { BlurRadius = 5, Offset = new Point(3, 3) }).ProvideValue(null));
                avatarView.SetValue(PancakeView.BorderProperty, ((IMarkupExtension)new BorderMarkupExtension { Color = Color.FromRgb(176, 229, 102), Thickness = 1 }).ProvideValue(null));
                FlexLayout.SetAlignSelf(avatarView, FlexAlignSelf.Center);
                // With shrink set to 0 the avatar keeps its 30 by 30 size in a narrow row, and a
                // CornerRadius of 15, half of 30, makes it a circle.
                FlexLayout.SetShrink(avatarView, 0f);
                // The avatar and the name each get their own recognizer from
                // CreateProfileTapGesture, so both open the same profile.
                avatarView.GestureRecognizers.Add(CreateProfileTapGesture());
                avatarView.Content = avatarContent;

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0)
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                nameLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
                FlexLayout.SetAlignSelf(nameLabel, FlexAlignSelf.Center);
                // A grow of 1 lets the name take the spare width, which pushes the 50-wide value
                // label to the row's end.
                FlexLayout.SetGrow(nameLabel, 1f);
                nameLabel.GestureRecognizers.Add(CreateProfileTapGesture());

                var valueLabel = new Label
                {
                    WidthRequest = 50,
                    HorizontalTextAlignment = TextAlignment.End
                };
                valueLabel.SetBinding(Label.TextProperty, "Value");
                valueLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
                FlexLayout.SetAlignSelf(valueLabel, FlexAlignSelf.Center);

                var rowLayout = new FlexLayout
                {
                    Direction = FlexDirection.Row,
                    Margin = new Thickness(0, 3)
                };
                rowLayout.Children.Add(placeLabel);
                rowLayout.Children.Add(avatarView);
                rowLayout.Children.Add(nameLabel);
                rowLayout.Children.Add(valueLabel);

                // The gap marker sits above the row in the same item.
                var itemLayout = new StackLayout();
                itemLayout.Children.Add(gapLayout);
                itemLayout.Children.Add(rowLayout);

                return itemLayout;
            }

            private static TapGestureRecognizer CreateProfileTapGesture()
            {
                var tapGesture = new TapGestureRecognizer();
                // The relative source resolves to the nearest ancestor whose binding context is a
                // ChallengeDetailViewModel, so the command comes from the page view model instead
                // of from the row item.
                var ancestorSource = ((IMarkupExtension<RelativeBindingSource>)new RelativeSourceExtension { AncestorType = typeof(ChallengeDetailViewModel) }).ProvideValue(null);
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand", source: ancestorSource));
                // The parameter binds to the row's own ID, because the gesture's binding context
                // is still the row item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                return tapGesture;
            }

            /// <summary>
            /// Returns the first match: entries earlier in parentValues take precedence over later
            /// ones and over application resources, and the result is null when the key is found
            /// nowhere.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }

                // Application-level resources are checked only when no element in parentValues
                // holds the key.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}
