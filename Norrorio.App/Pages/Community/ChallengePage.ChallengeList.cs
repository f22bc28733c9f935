/*
 * Builds the challenge list screen. The constructor loads the XAML, gives ChallengeCVW an item
 * template built in code, places the shared header and footer into rows 0 and 2 of rootLayout, and
 * listens for a progress message that reloads the list. Each item's views bind to that item's own
 * properties (Header, Badge.Source, Enddate, the progress and ranking fields, ID), while its tap
 * and button commands bind through ViewModelBinding to the nearest ancestor ChallengeViewModel.
 * Registered items show either a progress bar or a rank. Participate and claim buttons appear
 * according to the item's flags. On tablets the list height is recalculated each time the page
 * appears.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Norrorio.App.Code;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
    public partial class ChallengePage
    {
        #region Constructors

        public ChallengePage()
        {
            // Must run first, because ChallengeCVW and rootLayout come from the XAML and stay null
            // until it is loaded.
            InitializeComponent();

            ChallengeCVW.ItemTemplate = CreateChallengeTemplate();

            // The callback receives header and footer views and puts them in the first and third
            // grid rows. What the four boolean flags select is decided by AppSettingsHelper.
            AppSettingsHelper.RunWithHeader((header, footer) =>
            {
                // Header
                Grid.SetRow(header, 0);
                rootLayout.Children.Add(header);

                // Footer
                Grid.SetRow(footer, 2);
                rootLayout.Children.Add(footer);
            }, true, true, false, true);

            // The subscription filters on sender type ChallengeViewModel and this exact message
            // name. A message sent under another name or by another sender type does not reach
            // this handler.
            MessagingCenter.Subscribe<ChallengeViewModel>(this, "CHALLENGE_ProgressChange", model =>
            {
                // Clearing the source first makes the second assignment a real change.
                // Re-assigning the same collection instance alone would not raise a property
                // change, so the items would not be rebuilt with the new progress values.
                ChallengeCVW.ItemsSource = null;
                ChallengeCVW.ItemsSource = model.Challenges;
            });
        }

        #endregion

        #region Methods

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Only tablets get a fixed list height; other idioms keep the height from the layout.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // MainDisplayInfo reports pixels, so dividing by density gives device-independent
                // units. For example, 1600 px at density 2 is 800 units, and half of that gives a
                // height of 400. The width is read at the current orientation.
                var height = (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) / 2;
                ChallengeCVW.HeightRequest = height;
            }
        }

        /// <summary>
        /// The factory lambda runs once for each realized item, so every item gets its own view
        /// tree. The method is static and holds no page state.
        /// </summary>
        private static DataTemplate CreateChallengeTemplate()
        {
            return new DataTemplate(() =>
            {
                var accentColor = Color.FromRgb(176, 229, 102);

                var content = new StackLayout();

                var frame = new Frame
                {
                    Margin = new Thickness(0, 7)
                };

                var tap = new TapGestureRecognizer();
                // The command comes from the ancestor view model, but the parameter is the tapped
                // item's ID, because the item itself is the binding context inside the template.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, ViewModelBinding("OpenChallengeDetailCommand"));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                frame.GestureRecognizers.Add(tap);

                // Badge
                var badge = new SvgCachedImage
                {
                    WidthRequest = 60,
                    HeightRequest = 60,
                    HorizontalOptions = LayoutOptions.Center
                };
                // This is a nested path: the image source is read from the Source property of the
                // item's Badge.
                badge.SetBinding(CachedImage.SourceProperty, "Badge.Source");
                content.Children.Add(badge);

                // Header
                var headerLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    TextTransform = TextTransform.Uppercase,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 5)
                };
                headerLabel.SetBinding(Label.TextProperty, "Header");
                content.Children.Add(headerLabel);

                // Deadline
                var deadlineLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Center
                };

                var calendarIcon = new FontAwesomeIcon { Text = FontAwesomeIcon.FACalendar };
                // The named size is resolved against the element passed in, so each control is
                // sized for its own type.
                calendarIcon.FontSize = Device.GetNamedSize(NamedSize.Micro, calendarIcon);
                deadlineLayout.Children.Add(calendarIcon);

                var deadlineLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    Text = Localize("LABEL_PollEmailDeadline"),
                    FontAttributes = FontAttributes.Bold
                };
                deadlineLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, deadlineLabel);
                deadlineLayout.Children.Add(deadlineLabel);

                var endDateLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold
                };
                // "{0:d}" formats Enddate with the short date pattern of the current culture.
                endDateLabel.SetBinding(Label.TextProperty, "Enddate", stringFormat: "{0:d}");
                endDateLabel.FontSize = Device.GetNamedSize(NamedSize.Micro, endDateLabel);
                deadlineLayout.Children.Add(endDateLabel);

                content.Children.Add(deadlineLayout);

                // Subheader
                var subheaderLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                subheaderLabel.SetBinding(Label.TextProperty, "Subheader");
                content.Children.Add(subheaderLabel);

                // Registered state
                var registeredLayout = new StackLayout
                {
                    Margin = new Thickness(0, 10, 0, 0)
                };
                // When IsRegistered is false, this whole block is hidden, whatever IsProgressType
                // or IsRankingType say. If both inner flags are true, both sections show.
                registeredLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRegistered");

                var progressLayout = new StackLayout();
                progressLayout.SetBinding(VisualElement.IsVisibleProperty, "IsProgressType");

                var progressInfoLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var currentValueSpan = new Span();
                currentValueSpan.SetBinding(Span.TextProperty, "CurrentValue");
                var targetSpan = new Span();
                targetSpan.SetBinding(Span.TextProperty, "Target");

                // The three spans form "CurrentValue / Target". For example, 3 and 10 display as
                // "3 / 10".
                var progressValueLabel = new Label
                {
                    TextColor = accentColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            currentValueSpan,
                            new Span { Text = " / " },
                            targetSpan
                        }
                    }
                };
                progressInfoLayout.Children.Add(progressValueLabel);

                var completedLabel = new Label
                {
                    Text = Localize("LABEL_ChallengeCompleted")
                };
                // The completed text sits beside the value label and appears only while
                // IsCompleted is true.
                completedLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCompleted");
                progressInfoLayout.Children.Add(completedLabel);

                progressLayout.Children.Add(progressInfoLayout);

                var progressBar = new ProgressBar
                {
                    ProgressColor = accentColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // ProgressBar coerces Progress into the 0 to 1 range, so the bound value should
                // already be a fraction. For example, 3 of 10 should arrive as 0.3.
                progressBar.SetBinding(ProgressBar.ProgressProperty, "Progress");
                progressLayout.Children.Add(progressBar);

                registeredLayout.Children.Add(progressLayout);

                var rankingLayout = new StackLayout();
                rankingLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRankingType");

                var rankSpan = new Span();
                // Ranking items reuse CurrentValue as the rank, so a value of 4 displays as "4."
                // above the place label.
                rankSpan.SetBinding(Span.TextProperty, "CurrentValue");

                var rankLabel = new Label
                {
                    FontSize = 24,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            rankSpan,
                            new Span { Text = "." }
                        }
                    }
                };
                rankingLayout.Children.Add(rankLabel);

                var placeLabel = new Label
                {
                    Text = Localize("LABEL_ChallengePlace"),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                rankingLayout.Children.Add(placeLabel);

                registeredLayout.Children.Add(rankingLayout);

                content.Children.Add(registeredLayout);

                // Buttons
                content.Children.Add(CreateActionButton("IsAvailable", "AcceptChallengeCommand", "LABEL_Participatenow", accentColor));
                // Both buttons are always added to the layout. Each one is visible only while its
                // own flag is true, so an item with both IsAvailable and IsClaimable set shows
                // both buttons.
                content.Children.Add(CreateActionButton("IsClaimable", "ClaimBadgeCommand", "LABEL_ClaimBadge", accentColor));

                frame.Content = content;
                return frame;
            });
        }

        /// <summary>
        /// Builds a full-width coloured button. Visibility follows visibilityPath on the item, the
        /// command comes from the ancestor view model, and the item's ID is the command parameter.
        /// </summary>
        private static ButtonFrame CreateActionButton(string visibilityPath, string commandPath, string textResource, Color backgroundColor)
        {
            var button = new ButtonFrame
            {
                BackgroundColor = backgroundColor,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 10, 0, 0),
                HasShadow = true,
                CornerRadius = 0
            };
            // These paths are resolved against the item, because the button inherits the
            // template's binding context.
            button.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            button.SetBinding(ButtonFrame.ClickedCommandProperty, ViewModelBinding(commandPath));
            button.SetBinding(ButtonFrame.ClickedCommandParameterProperty, "ID");

            var buttonLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10)
            };

            // The text is fixed when the template is built, by passing textResource to Localize.
            buttonLayout.Children.Add(new Label
            {
                Text = Localize(textResource),
                TextColor = Color.White,
                TextTransform = TextTransform.Uppercase,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center
            });

            button.Content = buttonLayout;
            return button;
        }

        private static Binding ViewModelBinding(string path)
        {
            // FindAncestorBindingContext walks up the visual tree to the first ancestor whose
            // BindingContext is a ChallengeViewModel. This lets views inside an item reach
            // page-level commands while their other bindings still read the item.
            return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeViewModel)));
        }

        #endregion
    }
}
