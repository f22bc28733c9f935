/*
 * Builds the challenges page in code and keeps it in step with a ChallengeViewModel, which
 * InitializeComponent creates as the binding context and reloads through LoadChallenges on every
 * Appearing event. The overview lists available, accepted and past challenges, each in a bindable
 * stack whose template loader receives the chain of parent views, and an inverted HasChallenges
 * binding shows the empty state instead. Loading, error and claimed-badge overlays fill the whole
 * AbsoluteLayout and are shown by view-model flags. That layout shadows the grid field by name, so
 * "this.rootLayout" is needed to place it in row 1 of the grid that becomes the page content.
 */
using System;
using System.Linq;
using FFImageLoading.Svg.Forms;
using Norrorio.App.Code;
using Norrorio.App.Code.Converter;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChallengePage : ContentPage
    {
        // The page's grid: the constructor puts a header in row 0 and a footer in row 2,
        // InitializeComponent the overview in row 1. ChallengeCVW is the constructor's list of all
        // challenges; the page shows them in the overview's three sections, so it is not placed.
        private readonly Grid rootLayout = new Grid { RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition(), new RowDefinition { Height = GridLength.Auto } } };
        private readonly CollectionView ChallengeCVW = new CollectionView();

        /// <summary>
        /// Reads a localized string through the Localization markup extension, with no service
        /// provider.
        /// </summary>
        private static string Localize(string resource)
        {
            // Calls the localization markup extension directly with no service provider, so it
            // must not depend on one being supplied.
            return (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null);
        }

        /// <summary>
        /// Loads the challenges on every appearance, so they are current after the leaderboard.
        /// </summary>
        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            ((ChallengeViewModel)BindingContext).LoadChallenges();
        }

        /// <summary>
        /// Later root children draw on top, so the badge overlay covers the error and loading
        /// overlays and the list; keep this order.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "EmptyStringConverter", new EmptyStringConverter() },
                { "InverseBoolConverter", new InverseBoolConverter() },
                { "NullConverter", new NullConverter() }
            };
            Appearing += ContentPage_Appearing;
            BindingContext = new ChallengeViewModel();
            Title = Localize("LABEL_Menu_Challenges");

            var rootLayout = new AbsoluteLayout();

            // Challenge overview
            var overviewScroll = new ScrollView { AutomationId = "ChallengeOverview" };
            AbsoluteLayout.SetLayoutFlags(overviewScroll, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(overviewScroll, new Rectangle(0, 0, 1, 1));

            var contentStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var challengesStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(20)
            };
            challengesStack.SetBinding(VisualElement.IsVisibleProperty, "HasChallenges");

            var availableLabel = new Label
            {
                Text = Localize("LABEL_AvailableChallenges"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            };
            availableLabel.SetBinding(VisualElement.IsVisibleProperty, "HasAvailableChallenges");
            challengesStack.Children.Add(availableLabel);

            var availableList = new StackLayout();
            availableList.SetBinding(BindableLayout.ItemsSourceProperty, "AvailableChallenges");
            availableList.SetBinding(VisualElement.IsVisibleProperty, "HasAvailableChallenges");
            var availableTemplateLoader = new AvailableChallengeTemplate { root = this };
            var availableTemplate = new DataTemplate(availableTemplateLoader.LoadDataTemplate);
            availableTemplateLoader.parentValues = new object[] { availableTemplate, availableList, challengesStack, contentStack, overviewScroll, rootLayout, this };
            BindableLayout.SetItemTemplate(availableList, availableTemplate);
            challengesStack.Children.Add(availableList);

            var acceptedLabel = new Label
            {
                Text = Localize("LABEL_AcceptedChallenges"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            };
            acceptedLabel.SetBinding(VisualElement.IsVisibleProperty, "HasAcceptedChallenges");
            challengesStack.Children.Add(acceptedLabel);

            var acceptedList = new StackLayout();
            acceptedList.SetBinding(BindableLayout.ItemsSourceProperty, "AcceptedChallenges");
            acceptedList.SetBinding(VisualElement.IsVisibleProperty, "HasAcceptedChallenges");
            var acceptedTemplateLoader = new AcceptedChallengeTemplate { root = this };
            var acceptedTemplate = new DataTemplate(acceptedTemplateLoader.LoadDataTemplate);
            acceptedTemplateLoader.parentValues = new object[] { acceptedTemplate, acceptedList, challengesStack, contentStack, overviewScroll, rootLayout, this };
            BindableLayout.SetItemTemplate(acceptedList, acceptedTemplate);
            challengesStack.Children.Add(acceptedList);

            var pastLabel = new Label
            {
                Text = Localize("LABEL_PastChallenges"),
                FontAttributes = FontAttributes.Bold,
                TextTransform = TextTransform.Uppercase
            };
            pastLabel.SetBinding(VisualElement.IsVisibleProperty, "HasPastChallenges");
            challengesStack.Children.Add(pastLabel);

            var pastList = new StackLayout();
            pastList.SetBinding(BindableLayout.ItemsSourceProperty, "PastChallenges");
            pastList.SetBinding(VisualElement.IsVisibleProperty, "HasPastChallenges");
            var pastTemplateLoader = new PastChallengeTemplate { root = this };
            var pastTemplate = new DataTemplate(pastTemplateLoader.LoadDataTemplate);
            pastTemplateLoader.parentValues = new object[] { pastTemplate, pastList, challengesStack, contentStack, overviewScroll, rootLayout, this };
            BindableLayout.SetItemTemplate(pastList, pastTemplate);
            challengesStack.Children.Add(pastList);

            contentStack.Children.Add(challengesStack);

            // Empty state
            var noChallengesStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Padding = new Thickness(20)
            };
            noChallengesStack.SetBinding(VisualElement.IsVisibleProperty, "HasChallenges", converter: (IValueConverter)Resources["InverseBoolConverter"]);

            var trophyIcon = new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FATrophyAlt,
                TextColor = Color.FromHex("#00646E"),
                FontSize = 100,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 20)
            };
            noChallengesStack.Children.Add(trophyIcon);

            var noChallengeLabel = new Label
            {
                Text = Localize("TEXT_NoChallengeAvailable"),
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold
            };
            noChallengesStack.Children.Add(noChallengeLabel);

            contentStack.Children.Add(noChallengesStack);
            overviewScroll.Content = contentStack;
            rootLayout.Children.Add(overviewScroll);

            // Loading overlay
            var loadingLayout = new AbsoluteLayout { AutomationId = "LoadingContainer" };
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
                CornerRadius = 30f,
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

            rootLayout.Children.Add(loadingLayout);

            // Error overlay
            var errorLayout = new AbsoluteLayout();
            errorLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowError");
            AbsoluteLayout.SetLayoutFlags(errorLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorLayout, new Rectangle(0, 0, 1, 1));

            var errorBackground = new BoxView { BackgroundColor = Color.White };
            AbsoluteLayout.SetLayoutFlags(errorBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorBackground, new Rectangle(0, 0, 1, 1));
            errorLayout.Children.Add(errorBackground);

            var errorStack = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(errorStack, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(errorStack, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            var errorIcon = new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFrownO,
                Type = FontAwesomeType.Light,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 30),
                FontSize = 100,
                TextColor = Color.FromHex("#E64150")
            };
            errorStack.Children.Add(errorIcon);

            var errorLabel = new Label
            {
                Text = Localize("TEXT_AppError"),
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(20, 0),
                HorizontalTextAlignment = TextAlignment.Center
            };
            errorStack.Children.Add(errorLabel);

            errorLayout.Children.Add(errorStack);
            rootLayout.Children.Add(errorLayout);

            // Claimed badge overlay
            var badgeLayout = new AbsoluteLayout();
            badgeLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowClaimedBadge");
            AbsoluteLayout.SetLayoutFlags(badgeLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(badgeLayout, new Rectangle(0, 0, 1, 1));

            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseClaimedBadgeCommand");
            badgeLayout.GestureRecognizers.Add(closeTap);

            var badgeBackground = new BoxView
            {
                BackgroundColor = Color.FromHex("#CCCCCC"),
                Opacity = 0.6
            };
            AbsoluteLayout.SetLayoutFlags(badgeBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(badgeBackground, new Rectangle(0, 0, 1, 1));
            badgeLayout.Children.Add(badgeBackground);

            var badgeFrame = new Frame();
            AbsoluteLayout.SetLayoutFlags(badgeFrame, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(badgeFrame, new Rectangle(0.5, 0.5, 0.75, 0.75));

            var badgeScroll = new ScrollView();
            var badgeStack = new StackLayout();

            var congratulationsLabel = new Label
            {
                Text = Localize("LABEL_Congratulations"),
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                Margin = new Thickness(0, 20, 0, 0)
            };
            badgeStack.Children.Add(congratulationsLabel);

            var badgeImage = new SvgCachedImage
            {
                HeightRequest = 125,
                WidthRequest = 125,
                Margin = new Thickness(0, 40),
                HorizontalOptions = LayoutOptions.Center
            };
            badgeImage.SetBinding(SvgCachedImage.SourceProperty, "ClaimedBadge.Source");
            badgeStack.Children.Add(badgeImage);

            var badgeClaimedLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold
            };
            badgeClaimedLabel.SetBinding(Label.TextProperty, "TextChallengeBadgeClaimed");
            badgeStack.Children.Add(badgeClaimedLabel);

            var backButton = new ButtonFrame
            {
                BackgroundColor = Color.FromHex("#B0E566"),
                Padding = new Thickness(0),
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = true,
                CornerRadius = 0f
            };
            backButton.SetBinding(ButtonFrame.ClickedCommandProperty, "CloseClaimedBadgeCommand");

            var backStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10)
            };
            var backLabel = new Label
            {
                Text = Localize("LABEL_Back"),
                TextColor = Color.White,
                TextTransform = TextTransform.Uppercase,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center
            };
            backStack.Children.Add(backLabel);
            backButton.Content = backStack;
            badgeStack.Children.Add(backButton);

            badgeScroll.Content = badgeStack;
            badgeFrame.Content = badgeScroll;
            badgeLayout.Children.Add(badgeFrame);
            rootLayout.Children.Add(badgeLayout);

            Grid.SetRow(rootLayout, 1);
            this.rootLayout.Children.Add(rootLayout);
            Content = this.rootLayout;
        }
    }
}
