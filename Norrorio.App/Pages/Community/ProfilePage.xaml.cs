/*
 * Builds the member profile page in code: InitializeComponent sets a new ProfileViewModel as
 * binding context and binds the toolbar, header, lists and overlays to it. The constructor then
 * sets the profile ID, and every appearance calls Refresh.
 */
using System;
using System.Linq;
using Norrorio.App.Code;
using Norrorio.App.Code.Converter;
using Norrorio.App.Controls;
using Norrorio.App.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Norrorio.App.Models.ViewModels.Community;
using PC = Xamarin.Forms.PancakeView;
using MenuItem = Xamarin.Forms.MenuItem;
using ToolbarItem = Xamarin.Forms.ToolbarItem;

namespace Norrorio.App.Pages.Community
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ProfilePage : ContentPage
    {
        /// <summary>
        /// Page for one member's profile; UserID may be null and is passed to the view model
        /// unchanged.
        /// </summary>
        public ProfilePage(int? UserID)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the ProfileViewModel that ViewModel
            // reads.
            this.ViewModel.ProfileID = UserID;
        }

        /// <summary>
        /// Reloads on every appearance, so returning from another page refetches the data.
        /// </summary>
        private void ContentPage_Appearing(object sender, EventArgs e) => this.ViewModel.Refresh();

        /// <summary>
        /// Resolves the resource key once through the Localization markup extension, so the text is
        /// fixed when the page is built and is not bound.
        /// </summary>
        private static string Localize(string resource)
            => (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null);

        /// <summary>
        /// The loading and error overlays are added after the scroll view, so they draw above it
        /// when shown.
        /// </summary>
        private void InitializeComponent()
        {
            var primaryColor = Color.FromHex("#B0E566");
            var accentColor = Color.FromHex("#E64150");

            var emptyStringConverter = new EmptyStringConverter();
            var inverseBoolConverter = new InverseBoolConverter();
            var nullConverter = new NullConverter();

            this.Resources = new ResourceDictionary();
            this.Resources.Add("EmptyStringConverter", emptyStringConverter);
            this.Resources.Add("InverseBoolConverter", inverseBoolConverter);
            this.Resources.Add("NullConverter", nullConverter);

            this.Appearing += this.ContentPage_Appearing;
            this.BackgroundColor = primaryColor;
            this.Padding = new Thickness(0);
            this.BindingContext = new ProfileViewModel();

            // Toolbar
            var homeItem = new ToolbarItem
            {
                Text = "Home",
                IconImageSource = new FontImageSource
                {
                    FontFamily = "FontAwesomeSolid",
                    Size = 25,
                    Glyph = FontAwesomeIcon.FAHome
                }
            };
            homeItem.SetBinding(MenuItem.CommandProperty, "HomeCommand");
            this.ToolbarItems.Add(homeItem);

            var reportItem = new ToolbarItem
            {
                Text = Localize("LABEL_ReportUser"),
                IconImageSource = new FontImageSource
                {
                    FontFamily = "FontAwesomeSolid",
                    Size = 25,
                    Glyph = FontAwesomeIcon.FAMegaphone
                }
            };
            reportItem.SetBinding(MenuItem.CommandProperty, "ReportCommand");
            this.ToolbarItems.Add(reportItem);

            // Header
            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(20)
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var avatarBorder = new PC.Border { Thickness = 5 };
            avatarBorder.SetBinding(PC.Border.ColorProperty, "RankColor");

            var avatarFrame = new PC.PancakeView
            {
                Shadow = ((IMarkupExtension<PC.DropShadow>)new PC.ShadowMarkupExtension()).ProvideValue(null),
                HeightRequest = 120,
                WidthRequest = 120,
                CornerRadius = new CornerRadius(60),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                Border = avatarBorder
            };

            var avatarContent = new StackLayout { BackgroundColor = Color.White };

            var avatarImage = new Image { WidthRequest = 120, HeightRequest = 120 };
            avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
            avatarImage.SetBinding(VisualElement.IsVisibleProperty, "ShowAvatar");
            avatarContent.Children.Add(avatarImage);

            var avatarIcon = new FontAwesomeIcon
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 80,
                Text = FontAwesomeIcon.FAUser
            };
            avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAvatar", converter: inverseBoolConverter));
            avatarContent.Children.Add(avatarIcon);

            avatarFrame.Content = avatarContent;
            Grid.SetColumn(avatarFrame, 0);
            Grid.SetRow(avatarFrame, 0);
            Grid.SetColumnSpan(avatarFrame, 3);
            headerGrid.Children.Add(avatarFrame);

            var nameLayout = new StackLayout { Margin = new Thickness(0, 10, 0, 0) };

            var nameLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 22,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLayout.Children.Add(nameLabel);

            var rankLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Center
            };
            rankLabel.SetBinding(Label.TextProperty, "Rank");
            nameLayout.Children.Add(rankLabel);

            Grid.SetColumn(nameLayout, 0);
            Grid.SetRow(nameLayout, 1);
            Grid.SetColumnSpan(nameLayout, 3);
            headerGrid.Children.Add(nameLayout);

            var followLayout = new StackLayout { Margin = new Thickness(0, 10, 0, 10) };
            followLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: nullConverter));

            var followFrame = new Frame
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 30,
                CornerRadius = 15,
                HasShadow = false,
                BackgroundColor = accentColor,
                BorderColor = accentColor
            };

            var followButtons = new StackLayout();

            var followLabel = new Label
            {
                TextTransform = TextTransform.Uppercase,
                Text = Localize("LABEL_Follow"),
                TextColor = Color.White,
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            followLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Follow", converter: inverseBoolConverter));
            var followTap = new TapGestureRecognizer();
            followTap.SetBinding(TapGestureRecognizer.CommandProperty, "FollowCommand");
            followTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ProfileID");
            followLabel.GestureRecognizers.Add(followTap);
            followButtons.Children.Add(followLabel);

            var unfollowLabel = new Label
            {
                Text = Localize("LABEL_Unfollow"),
                TextTransform = TextTransform.Uppercase,
                TextColor = Color.White,
                Padding = new Thickness(10, 5),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            unfollowLabel.SetBinding(VisualElement.IsVisibleProperty, "Follow");
            var unfollowTap = new TapGestureRecognizer();
            unfollowTap.SetBinding(TapGestureRecognizer.CommandProperty, "UnfollowCommand");
            unfollowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ProfileID");
            unfollowLabel.GestureRecognizers.Add(unfollowTap);
            followButtons.Children.Add(unfollowLabel);

            followFrame.Content = followButtons;
            followLayout.Children.Add(followFrame);

            Grid.SetColumn(followLayout, 0);
            Grid.SetRow(followLayout, 2);
            Grid.SetColumnSpan(followLayout, 3);
            headerGrid.Children.Add(followLayout);

            var joinCommunityLayout = new StackLayout { Margin = new Thickness(0, 10, 0, 10) };
            joinCommunityLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowEnterCommunityText");
            joinCommunityLayout.Children.Add(new Label
            {
                Text = Localize("TEXT_JoinCommunity"),
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            });

            Grid.SetColumn(joinCommunityLayout, 0);
            Grid.SetRow(joinCommunityLayout, 2);
            Grid.SetColumnSpan(joinCommunityLayout, 3);
            headerGrid.Children.Add(joinCommunityLayout);

            // Body
            var bodyLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(20, 0, 20, 20)
            };

            var miniSurveyLayout = new StackLayout { Margin = new Thickness(0, 0, 0, 25) };
            miniSurveyLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_LastMiniSurveys"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            });
            var miniSurveyList = new StackLayout();
            miniSurveyList.SetBinding(BindableLayout.ItemsSourceProperty, "UserMiniSurvey");
            BindableLayout.SetItemTemplate(miniSurveyList, new DataTemplate(LoadMiniSurveyTemplate));
            miniSurveyLayout.Children.Add(miniSurveyList);
            bodyLayout.Children.Add(miniSurveyLayout);

            var followerLayout = new StackLayout { Margin = new Thickness(0, 0, 0, 25) };
            followerLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_Follower"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            });
            var followerList = new StackLayout();
            followerList.SetBinding(BindableLayout.ItemsSourceProperty, "UserFollower");
            BindableLayout.SetItemTemplate(followerList, new DataTemplate(LoadFollowerTemplate));
            followerLayout.Children.Add(followerList);

            var moreFollowerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End
            };
            moreFollowerLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowMoreFollowerOption");
            var moreFollowerTap = new TapGestureRecognizer();
            moreFollowerTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowMoreFollowerCommand");
            moreFollowerLayout.GestureRecognizers.Add(moreFollowerTap);
            moreFollowerLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_More"),
                TextTransform = TextTransform.Uppercase,
                TextColor = primaryColor,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            });
            moreFollowerLayout.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAChevronRight,
                TextColor = primaryColor,
                VerticalOptions = LayoutOptions.Center
            });
            followerLayout.Children.Add(moreFollowerLayout);
            bodyLayout.Children.Add(followerLayout);

            var followsLayout = new StackLayout { Margin = new Thickness(0, 0, 0, 25) };
            followsLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_Following"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            });
            var followsList = new StackLayout();
            followsList.SetBinding(BindableLayout.ItemsSourceProperty, "UserFollows");
            BindableLayout.SetItemTemplate(followsList, new DataTemplate(LoadFollowsTemplate));
            followsLayout.Children.Add(followsList);

            var moreFollowsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End
            };
            moreFollowsLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowMoreFollowsOption");
            var moreFollowsTap = new TapGestureRecognizer();
            moreFollowsTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowMoreFollowsCommand");
            moreFollowsLayout.GestureRecognizers.Add(moreFollowsTap);
            moreFollowsLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_More"),
                TextTransform = TextTransform.Uppercase,
                TextColor = primaryColor,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            });
            moreFollowsLayout.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAChevronRight,
                TextColor = primaryColor,
                VerticalOptions = LayoutOptions.Center
            });
            followsLayout.Children.Add(moreFollowsLayout);
            bodyLayout.Children.Add(followsLayout);

            var badgesLayout = new StackLayout { Margin = new Thickness(0, 0, 0, 25) };
            badgesLayout.SetBinding(VisualElement.IsVisibleProperty, "HasBadges");
            badgesLayout.Children.Add(new Label
            {
                Text = Localize("LABEL_Badges"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            });
            var badgesList = new FlexLayout
            {
                Direction = FlexDirection.Row,
                Wrap = FlexWrap.Wrap,
                AlignItems = FlexAlignItems.Center,
                JustifyContent = FlexJustify.Start,
                Padding = new Thickness(5)
            };
            badgesList.SetBinding(BindableLayout.ItemsSourceProperty, "Badges");
            BindableLayout.SetItemTemplate(badgesList, new DataTemplate(LoadBadgeTemplate));
            badgesLayout.Children.Add(badgesList);
            bodyLayout.Children.Add(badgesLayout);

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            contentLayout.Children.Add(headerGrid);
            contentLayout.Children.Add(new BoxView
            {
                BackgroundColor = Color.White,
                CornerRadius = new CornerRadius(25, 25, 0, 0),
                HeightRequest = 25
            });
            contentLayout.Children.Add(bodyLayout);

            var scrollView = new ScrollView { Content = contentLayout };
            AbsoluteLayout.SetLayoutFlags(scrollView, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(scrollView, new Rectangle(0, 0, 1, 1));

            // Loading overlay
            var loadingLayout = new AbsoluteLayout();
            loadingLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowLoading");
            AbsoluteLayout.SetLayoutFlags(loadingLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingLayout, new Rectangle(0, 0, 1, 1));

            var loadingBackground = new BoxView
            {
                BackgroundColor = Color.FromHex("#CCCCCC"),
                Opacity = 0.3
            };
            AbsoluteLayout.SetLayoutFlags(loadingBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingBackground, new Rectangle(0, 0, 1, 1));
            loadingLayout.Children.Add(loadingBackground);

            var loadingFrame = new Frame
            {
                CornerRadius = 30,
                Padding = new Thickness(10),
                HeightRequest = 40,
                WidthRequest = 40,
                Content = new ActivityIndicator
                {
                    IsRunning = true,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                }
            };
            AbsoluteLayout.SetLayoutFlags(loadingFrame, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(loadingFrame, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            loadingLayout.Children.Add(loadingFrame);

            // Error overlay
            var errorLayout = new AbsoluteLayout();
            errorLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowError");
            AbsoluteLayout.SetLayoutFlags(errorLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorLayout, new Rectangle(0, 0, 1, 1));

            var errorBackground = new BoxView { BackgroundColor = Color.White };
            AbsoluteLayout.SetLayoutFlags(errorBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorBackground, new Rectangle(0, 0, 1, 1));
            errorLayout.Children.Add(errorBackground);

            var errorContent = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(errorContent, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(errorContent, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            errorContent.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFrownO,
                Type = FontAwesomeType.Light,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 30),
                FontSize = 100,
                TextColor = accentColor
            });
            errorContent.Children.Add(new Label
            {
                Text = Localize("TEXT_AppError"),
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(20, 0),
                HorizontalTextAlignment = TextAlignment.Center
            });
            errorLayout.Children.Add(errorContent);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(scrollView);
            rootLayout.Children.Add(loadingLayout);
            rootLayout.Children.Add(errorLayout);

            this.Content = rootLayout;
        }
    }
}
