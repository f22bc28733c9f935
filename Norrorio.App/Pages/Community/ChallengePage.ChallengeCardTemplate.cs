/*
 * Builds the visual card for one challenge in a templated list, as a tree of views created in
 * code. LoadDataTemplate makes a new Frame on each call and binds its children to the item's own
 * properties, such as header, badge, end date, progress or rank. The two commands are bound
 * instead to the ancestor ChallengeViewModel, reached through ViewModelSource, and each receives
 * the item's ID as its parameter. CreateActionButton, ViewModelSource and Localize are shared
 * helpers, so all cards built from this template look and behave the same.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

using Norrorio.App.Models.ViewModels.Community;

using Norrorio.App.Code;
using Norrorio.App.Controls;

namespace Norrorio.App.Pages.Community
{
    public partial class ChallengePage : ContentPage
    {
        /// <summary>
        /// Not sealed, because the per-section template classes below derive from it and inherit
        /// LoadDataTemplate unchanged.
        /// </summary>
        private class ChallengeCardTemplate
        {
            internal ChallengePage root;
            internal object[] parentValues;

            /// <summary>
            /// Returns a detached Frame whose bindings resolve once the list assigns a challenge
            /// item as its BindingContext, so each card gets its own view tree.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // One accent color is shared by the progress text, the progress bar and both
                // action buttons, so changing it here recolors all of them together.
                Color accentColor = Color.FromHex("#B0E566");

                Frame frame = new Frame
                {
                    Margin = new Thickness(0, 7)
                };

                TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                // The command lives on the page-level ChallengeViewModel, not on the item.
                // FindAncestorBindingContext walks up the visual tree to the first ancestor whose
                // BindingContext is of that type, while the "ID" parameter below still resolves
                // against the tapped item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenChallengeDetailCommand", source: ViewModelSource()));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                frame.GestureRecognizers.Add(tapGesture);

                StackLayout content = new StackLayout();

                SvgCachedImage badgeImage = new SvgCachedImage
                {
                    WidthRequest = 60d,
                    HeightRequest = 60d,
                    HorizontalOptions = LayoutOptions.Center
                };
                // Nested path: the image source is read from the Source of the item's Badge
                // object, not from the item itself.
                badgeImage.SetBinding(CachedImage.SourceProperty, "Badge.Source");
                content.Children.Add(badgeImage);

                Label headerLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    TextTransform = TextTransform.Uppercase,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 5)
                };
                headerLabel.SetBinding(Label.TextProperty, "Header");
                content.Children.Add(headerLabel);

                StackLayout deadlineLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Center
                };

                FontAwesomeIcon calendarIcon = new FontAwesomeIcon
                {
                    Text = FontAwesomeIcon.FACalendar,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(FontAwesomeIcon))
                };
                deadlineLayout.Children.Add(calendarIcon);

                // The text is a fixed localized string resolved when the card is built. Only the
                // date beside it is bound.
                Label deadlineLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    Text = Localize("LABEL_PollEmailDeadline"),
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                deadlineLayout.Children.Add(deadlineLabel);

                Label enddateLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                // "{0:d}" formats Enddate with the current culture's short date pattern, so the
                // time part is never shown.
                enddateLabel.SetBinding(Label.TextProperty, new Binding("Enddate", stringFormat: "{0:d}"));
                deadlineLayout.Children.Add(enddateLabel);

                content.Children.Add(deadlineLayout);

                Label subheaderLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                subheaderLabel.SetBinding(Label.TextProperty, "Subheader");
                content.Children.Add(subheaderLabel);

                StackLayout registeredLayout = new StackLayout
                {
                    Margin = new Thickness(0, 10, 0, 0)
                };
                // The whole progress or ranking area is hidden unless IsRegistered is true. Inside
                // it, IsProgressType and IsRankingType each toggle one sub-layout independently.
                registeredLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRegistered");

                StackLayout progressLayout = new StackLayout();
                progressLayout.SetBinding(VisualElement.IsVisibleProperty, "IsProgressType");

                StackLayout progressHeaderLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                Label progressValueLabel = new Label
                {
                    TextColor = accentColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Three spans build the text "current / target". For example, CurrentValue 3 and
                // Target 10 read "3 / 10". Only the two outer spans are bound.
                FormattedString progressText = new FormattedString();
                Span currentValueSpan = new Span();
                currentValueSpan.SetBinding(Span.TextProperty, "CurrentValue");
                progressText.Spans.Add(currentValueSpan);
                progressText.Spans.Add(new Span { Text = " / " });
                Span targetSpan = new Span();
                targetSpan.SetBinding(Span.TextProperty, "Target");
                progressText.Spans.Add(targetSpan);
                progressValueLabel.FormattedText = progressText;
                progressHeaderLayout.Children.Add(progressValueLabel);

                Label completedLabel = new Label
                {
                    Text = Localize("LABEL_ChallengeCompleted")
                };
                // Shares the header row with the value text, which fills and expands, so this
                // label sits at the right end when it is visible.
                completedLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCompleted");
                progressHeaderLayout.Children.Add(completedLabel);

                progressLayout.Children.Add(progressHeaderLayout);

                ProgressBar progressBar = new ProgressBar
                {
                    ProgressColor = accentColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // ProgressBar expects a fraction between 0 and 1, and Xamarin.Forms clamps values
                // outside that range. A Progress of 0.3 fills 30% of the bar.
                progressBar.SetBinding(ProgressBar.ProgressProperty, "Progress");
                progressLayout.Children.Add(progressBar);

                registeredLayout.Children.Add(progressLayout);

                StackLayout rankingLayout = new StackLayout();
                rankingLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRankingType");

                Label rankingValueLabel = new Label
                {
                    FontSize = 24d,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                // Reuses CurrentValue as the rank, with a trailing period. A value of 2 shows "2."
                // above the localized place label.
                FormattedString rankingText = new FormattedString();
                Span rankingSpan = new Span();
                rankingSpan.SetBinding(Span.TextProperty, "CurrentValue");
                rankingText.Spans.Add(rankingSpan);
                rankingText.Spans.Add(new Span { Text = "." });
                rankingValueLabel.FormattedText = rankingText;
                rankingLayout.Children.Add(rankingValueLabel);

                Label placeLabel = new Label
                {
                    Text = Localize("LABEL_ChallengePlace"),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                rankingLayout.Children.Add(placeLabel);

                registeredLayout.Children.Add(rankingLayout);

                content.Children.Add(registeredLayout);

                // Each button's visibility is tied to its own item flag, so IsAvailable shows the
                // participate button and IsClaimable shows the claim button. Both are added to
                // every card.
                content.Children.Add(CreateActionButton(accentColor, "IsAvailable", "AcceptChallengeCommand", "LABEL_Participatenow"));
                content.Children.Add(CreateActionButton(accentColor, "IsClaimable", "ClaimBadgeCommand", "LABEL_ClaimBadge"));

                frame.Content = content;
                return frame;
            }

            /// <summary>
            /// Builds a colored, shadowed ButtonFrame whose visibility comes from the item flag
            /// named by visibilityPath. Its command is looked up by commandPath on the ancestor
            /// ChallengeViewModel, and the item's ID is passed as its parameter.
            /// </summary>
            private static ButtonFrame CreateActionButton(Color backgroundColor, string visibilityPath, string commandPath, string textResource)
            {
                ButtonFrame button = new ButtonFrame
                {
                    BackgroundColor = backgroundColor,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 10, 0, 0),
                    HasShadow = true,
                    CornerRadius = 0f
                };
                // visibilityPath and "ID" have no source, so they bind to the item context that
                // the button inherits from the card.
                button.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                button.SetBinding(ButtonFrame.ClickedCommandProperty, new Binding(commandPath, source: ViewModelSource()));
                button.SetBinding(ButtonFrame.ClickedCommandParameterProperty, "ID");

                StackLayout buttonContent = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10)
                };

                // The caption is localized once when the button is created and uppercased for
                // display by TextTransform.
                Label buttonLabel = new Label
                {
                    Text = Localize(textResource),
                    TextColor = Color.White,
                    TextTransform = TextTransform.Uppercase,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Center
                };
                buttonContent.Children.Add(buttonLabel);

                button.Content = buttonContent;
                return button;
            }

            /// <summary>
            /// Returns a new relative source on each call, so every binding that uses it does its
            /// own ancestor search for a ChallengeViewModel context.
            /// </summary>
            private static RelativeBindingSource ViewModelSource()
            {
                return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeViewModel));
            }

            private static string Localize(string resource)
            {
                // Calls the Localization markup extension directly, with no service provider, and
                // casts its result to string. The text is therefore fixed at card creation and is
                // not refreshed by any binding.
                return (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null);
            }
        }

        // InitializeComponent builds each section's cards through a loader of its own; all three
        // are ChallengeCardTemplate.
        private sealed class AvailableChallengeTemplate : ChallengeCardTemplate
        {
        }

        private sealed class AcceptedChallengeTemplate : ChallengeCardTemplate
        {
        }

        private sealed class PastChallengeTemplate : ChallengeCardTemplate
        {
        }
    }
}
