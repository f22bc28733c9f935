/*
 * Builds the row template for a member list on the profile page. Each row is a horizontal flex
 * layout holding a round avatar, the member name and a follow/unfollow pill. Display values bind
 * to the row's own binding context (AvatarImageSource, HasAvatar, Name, Follow, ID). Taps go
 * through CommandTap to commands on the nearest ancestor context that is a ProfileViewModel, with
 * the row's ID as the parameter. The factory lambda builds a fresh set of controls each time the
 * template is instantiated.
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
        DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                FlexLayout flex = new FlexLayout { Direction = FlexDirection.Row, Margin= new Thickness(0, 2) };

                Image avatarImage = new Image
                {
                    WidthRequest = 40,
                    HeightRequest = 40,
                };
                avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
                // The image shows only when HasAvatar is true. The icon below binds the same flag
                // through a converter so it can stand in when the image is hidden.
                avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");

                FontAwesomeIcon avatarIcon = new FontAwesomeIcon
                {
                    Text = FontAwesomeIcon.FAUser,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 20
                };
                // The resource is read with the dictionary indexer, so a missing
                // InverseBoolConverter key throws when a row is built. A resource that is not an
                // IValueConverter becomes a null converter, and the icon then follows HasAvatar
                // directly.
                avatarIcon.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar", converter: Application.Current.Resources["InverseBoolConverter"] as IValueConverter);

                // CornerRadius 20 on a 40 by 40 view is half the side, so the avatar is clipped to
                // a circle.
                PancakeView pancakeGroup = new PancakeView
                {
                    Shadow = new DropShadow
                    {
                        BlurRadius = 5f,
                        Offset = new Point(3, 3),
                    },
                    Border = new Border { Color = Color.FromHex("B0E566"), Thickness = 2 },
                    HeightRequest = 40,
                    WidthRequest = 40,
                    CornerRadius = new CornerRadius(20),
                    Padding = new Thickness(0),
                    Content = new StackLayout { BackgroundColor = Color.White, Children = 
                    {
                        avatarImage,
                        avatarIcon
                    }
                    },
                };
                FlexLayout.SetAlignSelf(pancakeGroup, FlexAlignSelf.Center);
                // Shrink 0 keeps the avatar at 40 wide when a long name competes for the row's
                // width.
                FlexLayout.SetShrink(pancakeGroup, 0);

                // The avatar and the name each get their own recognizer, so tapping either runs
                // ProfileCommand with the member's ID.
                pancakeGroup.GestureRecognizers.Add(CommandTap("ProfileCommand"));

                flex.Children.Add(pancakeGroup);

                Label labelName = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0),
                };
                labelName.SetBinding(Label.TextProperty, "Name");
                FlexLayout.SetAlignSelf(labelName, FlexAlignSelf.Center);
                // Grow 1 lets the name take all leftover width, which pushes the status pill to
                // the right edge.
                FlexLayout.SetGrow(labelName, 1);

                labelName.GestureRecognizers.Add(CommandTap("ProfileCommand"));

                flex.Children.Add(labelName);

                //Status
                Label labelFollow = new Label
                {
                    Text = ((IMarkupExtension)new Localization { Resource = "LABEL_Follow" }).ProvideValue(null) as string,
                    TextTransform = TextTransform.Uppercase,
                    FontSize = 12,
                    TextColor = Color.FromHex("#E6414F"),
                    Padding = new Thickness(10,2),
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                // The follow label is shown when Follow is false. The unfollow label below is
                // shown when it is true, so normally one of them is visible.
                labelFollow.SetBinding(VisualElement.IsVisibleProperty, "Follow", converter: Application.Current.Resources["InverseBoolConverter"] as IValueConverter);
                labelFollow.GestureRecognizers.Add(CommandTap("FollowCommand"));

                Label labelUnfollow = new Label
                {
                    Text = ((IMarkupExtension)new Localization { Resource = "LABEL_Unfollow" }).ProvideValue(null) as string,
                    TextTransform = TextTransform.Uppercase,
                    FontSize = 12,
                    TextColor = Color.FromHex("#E6414F"),
                    Padding = new Thickness(10,2),
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                labelUnfollow.SetBinding(VisualElement.IsVisibleProperty, "Follow");
                labelUnfollow.GestureRecognizers.Add(CommandTap("UnfollowCommand"));

                var statusSecond = new Frame()
                {
                    Padding = 0,
                    HeightRequest = 22,
                    CornerRadius = 11,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = Color.FromHex("#E6414F"),
                    Content = new StackLayout()
                    {
                        Children = {
                        labelFollow,
                        labelUnfollow
                    }
                    }
                };
                // The whole pill's visibility also depends on Follow, through the NullConverter
                // resource, separately from the labels' own bindings.
                statusSecond.SetBinding(VisualElement.IsVisibleProperty, "Follow", converter: Application.Current.Resources["NullConverter"] as IValueConverter);
                FlexLayout.SetAlignSelf(statusSecond, FlexAlignSelf.Center);
                FlexLayout.SetShrink(statusSecond, 0);

                flex.Children.Add(statusSecond);

                return flex;

            });
        }

        static TapGestureRecognizer CommandTap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // The command is looked up by walking up to the first ancestor whose BindingContext is
            // a ProfileViewModel, because the row's own context is the member item. The command
            // parameter still comes from the row's ID.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ProfileViewModel))));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
            return tap;
        }
    }
}
