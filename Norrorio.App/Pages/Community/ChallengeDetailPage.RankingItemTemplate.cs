/*
 * Builds, in code, the visual tree for one ranking entry on the challenge detail page and returns
 * its root as an object. Every element binds by property name against the entry's own binding
 * context: the place, name, value, profile colour, avatar source and the gap and avatar flags. The
 * two profile taps are the exception: they take their command from an ancestor whose binding
 * context is a ChallengeDetailViewModel and pass the entry's ID as the parameter. The result is a
 * stack holding an ellipsis line, shown only when HasGap is true, above a horizontal flex row of
 * place, avatar, name and value.
 */
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace Norrorio.App.Pages.Community
{
    public partial class ChallengeDetailPage : ContentPage
    {
        private object LoadRankingItemTemplate()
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
            // The whole ellipsis line collapses when HasGap is false, so most entries show only
            // their row.
            gapLayout.SetBinding(VisualElement.IsVisibleProperty, "HasGap");
            gapLayout.Children.Add(gapLabel);

            var placeSpan = new Span();
            placeSpan.SetBinding(Span.TextProperty, "Place");
            // The bound place span is followed by a fixed ".", so a Place of 3 renders as "3.".
            var placeText = new FormattedString();
            placeText.Spans.Add(placeSpan);
            placeText.Spans.Add(new Span { Text = "." });

            // The fixed width of 50, matched by the value label, keeps the place and value columns
            // aligned across rows.
            var placeLabel = new Label
            {
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                WidthRequest = 50,
                FormattedText = placeText
            };
            placeLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
            FlexLayout.SetAlignSelf(placeLabel, FlexAlignSelf.Center);

            var avatarImage = new Image
            {
                WidthRequest = 30,
                HeightRequest = 30
            };
            avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
            avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");

            // The converter is looked up in the page's resources first, then the application's; if
            // neither has it, inverseBoolConverter stays null.
            object inverseBoolConverter;
            if (!Resources.TryGetValue("InverseBoolConverter", out inverseBoolConverter))
                Application.Current.Resources.TryGetValue("InverseBoolConverter", out inverseBoolConverter);

            var userIcon = new FontAwesomeIcon
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 18,
                Text = FontAwesomeIcon.FAUser
            };
            // Through the inverse converter the user icon shows exactly when the avatar image is
            // hidden, so each avatar slot shows an image or a fallback icon.
            userIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: inverseBoolConverter as IValueConverter));

            var avatarLayout = new StackLayout { BackgroundColor = Color.White };
            avatarLayout.Children.Add(avatarImage);
            avatarLayout.Children.Add(userIcon);

            var avatarTap = new TapGestureRecognizer();
            // The command comes from the nearest ancestor binding context of type
            // ChallengeDetailViewModel, while the ID parameter on the next line comes from the
            // entry's own context.
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeDetailViewModel))));
            avatarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");

            var avatarFrame = new PancakeView
            {
                Shadow = new DropShadow { BlurRadius = 5, Offset = new Point(3, 3) },
                Border = new Border { Color = Color.FromHex("#B0E566"), Thickness = 1 },
                HeightRequest = 30,
                WidthRequest = 30,
                CornerRadius = new CornerRadius(15),
                Padding = new Thickness(0),
                Content = avatarLayout
            };
            FlexLayout.SetAlignSelf(avatarFrame, FlexAlignSelf.Center);
            // Shrink 0 keeps the avatar at 30 wide when the row is short of space.
            FlexLayout.SetShrink(avatarFrame, 0);
            avatarFrame.GestureRecognizers.Add(avatarTap);

            // This recognizer binds the same command and parameter as the avatar's, so tapping the
            // name does the same as tapping the avatar.
            var nameTap = new TapGestureRecognizer();
            nameTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeDetailViewModel))));
            nameTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");

            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0)
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
            FlexLayout.SetAlignSelf(nameLabel, FlexAlignSelf.Center);
            // Grow 1 lets the name take all width left after the fixed-width place, avatar and
            // value.
            FlexLayout.SetGrow(nameLabel, 1);
            nameLabel.GestureRecognizers.Add(nameTap);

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
            rowLayout.Children.Add(avatarFrame);
            rowLayout.Children.Add(nameLabel);
            rowLayout.Children.Add(valueLabel);

            var root = new StackLayout();
            // The gap line is added before the row, so it appears above this entry.
            root.Children.Add(gapLayout);
            root.Children.Add(rowLayout);
            return root;
        }
    }
}
