namespace Norrorio.App.Pages.User {
    using Norrorio.App.Code;
    using Norrorio.App.Controls;
    using Norrorio.App.Models.ViewModels.User;
    using Xamarin.Forms;
    using Xamarin.Forms.PancakeView;
    using Xamarin.Forms.Xaml;
    
    public partial class AccountPage : Xamarin.Forms.TabbedPage {
        
        /// <summary>
        /// Builds one follower row in code: an avatar and a name that both open the profile, and a
        /// follow or unfollow button.
        /// </summary>
        private sealed class FollowerItemTemplate {
            
            /// <summary>
            /// Same green as the registration background #B0E566: B0, E5 and 66 are 176, 229 and
            /// 102.
            /// </summary>
            private static readonly Color AvatarBorderColor = Color.FromRgb(176, 229, 102);
            
            private static readonly Color FollowColor = Color.FromRgb(230, 65, 80);
            
            /// <summary>
            /// May be null; FindResource then falls back to the application resources.
            /// </summary>
            private readonly AccountPage page;
            
            internal FollowerItemTemplate(AccountPage page) {
                this.page = page;
            }
            
            internal object LoadDataTemplate() {
                var root = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 2)
                };
                
                // A corner radius of 20 on a 40 x 40 frame makes the avatar a circle.
                var avatarFrame = new Xamarin.Forms.PancakeView.PancakeView {
                    Shadow = ((IMarkupExtension<DropShadow>)new ShadowMarkupExtension {
                        BlurRadius = 5f,
                        Offset = new Point(3, 3)
                    }).ProvideValue(null),
                    Border = ((IMarkupExtension<Border>)new BorderMarkupExtension {
                        Color = AvatarBorderColor,
                        Thickness = 2
                    }).ProvideValue(null),
                    HeightRequest = 40,
                    WidthRequest = 40,
                    CornerRadius = new CornerRadius(20),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                // The avatar and the name each get their own recognizer for the same profile
                // command.
                avatarFrame.GestureRecognizers.Add(CreateTap("ProfileCommand"));
                
                var avatarContainer = new StackLayout {
                    BackgroundColor = Color.White
                };
                
                var avatarImage = new Image {
                    WidthRequest = 40,
                    HeightRequest = 40
                };
                avatarImage.SetBinding(Image.SourceProperty, new Binding("AvatarImageSource"));
                // The image and the default icon switch on HasAvatar and its inverse, so exactly
                // one shows.
                avatarImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar"));
                avatarContainer.Children.Add(avatarImage);
                
                var defaultAvatar = new FontAwesomeIcon {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 20,
                    Text = FontAwesomeIcon.FAUser
                };
                // If the converter key is found nowhere, the cast yields null and the icon follows
                // HasAvatar unconverted.
                defaultAvatar.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: (IValueConverter)FindResource("InverseBoolConverter")));
                avatarContainer.Children.Add(defaultAvatar);
                
                avatarFrame.Content = avatarContainer;
                root.Children.Add(avatarFrame);
                
                var nameLabel = new Label {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(10, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                nameLabel.GestureRecognizers.Add(CreateTap("ProfileCommand"));
                root.Children.Add(nameLabel);
                
                // A height of 22 with a radius of 11 gives the button fully rounded ends.
                var followFrame = new Frame {
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 22,
                    CornerRadius = 11f,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = FollowColor
                };
                followFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: (IValueConverter)FindResource("NullConverter")));
                
                var followContainer = new StackLayout();
                
                var followLabel = CreateFollowLabel("LABEL_Follow", "FollowCommand");
                // Follow shows when Follow is false and Unfollow when it is true; both share one
                // container, so only one is visible at a time.
                followLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: (IValueConverter)FindResource("InverseBoolConverter")));
                followContainer.Children.Add(followLabel);
                
                var unfollowLabel = CreateFollowLabel("LABEL_Unfollow", "UnfollowCommand");
                unfollowLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow"));
                followContainer.Children.Add(unfollowLabel);
                
                followFrame.Content = followContainer;
                root.Children.Add(followFrame);
                
                return root;
            }
            
            private Label CreateFollowLabel(string resource, string commandPath) {
                var label = new Label {
                    Text = (string)((IMarkupExtension)new Localization {
                        Resource = resource
                    }).ProvideValue(null),
                    TextTransform = TextTransform.Uppercase,
                    FontSize = 12,
                    TextColor = FollowColor,
                    Padding = new Thickness(10, 2),
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                label.GestureRecognizers.Add(CreateTap(commandPath));
                return label;
            }
            
            private static TapGestureRecognizer CreateTap(string commandPath) {
                var tap = new TapGestureRecognizer();
                // The command comes from the ancestor whose BindingContext is an
                // AccountFollowerViewModel, not from the row, so one command serves every row, and
                // the row passes its ID as the parameter.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AccountFollowerViewModel))));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("ID"));
                return tap;
            }
            
            /// <summary>
            /// Page resources win over application resources; the result is null when the key is in
            /// neither.
            /// </summary>
            private object FindResource(string key) {
                object value;
                if (page != null && page.Resources != null && page.Resources.TryGetValue(key, out value)) {
                    return value;
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value)) {
                    return value;
                }
                return null;
            }
        }
    }
}
