/*
 * Builds the card shown for each challenge in ChallengePage entirely in code rather than XAML.
 * Each instantiation creates a tappable Frame holding a badge image, a title, a deadline row, a
 * subheader, a status section and two action buttons. Display values bind to properties of the
 * item that is the card's binding context. The three commands are found on the nearest ancestor
 * whose binding context is a ChallengeViewModel, and each receives the item's ID. Boolean flags on
 * the item decide which status block and which button are visible.
 */
using System;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community
{
	public partial class ChallengePage : ContentPage
	{
		/// <summary>
		/// The lambda passed to DataTemplate runs once per realized item, so every card gets its
		/// own new view tree; none of the views are shared between cards.
		/// </summary>
		DataTemplate LoadDataTemplate()
		{
			return new DataTemplate(() =>
			{
				// Calls the Localization markup extension directly with a null service provider
				// and casts the result to string, so these texts are looked up once when the card
				// is built and are not bound.
				string Translate(string resource) => (string)((IMarkupExtension)new Code.Localization { Resource = resource }).ProvideValue(null);

				// One color shared by the progress text, the progress bar and both button
				// backgrounds.
				var highlightColor = Color.FromRgb(176, 229, 102);

				var tapGesture = new TapGestureRecognizer();
				// The item is the card's binding context, so the command cannot bind by plain
				// path; FindAncestorBindingContext walks up to the first ancestor whose binding
				// context is a ChallengeViewModel and reads the command there.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenChallengeDetailCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeViewModel))));
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");

				var frame = new Frame
				{
					Margin = new Thickness(0, 7),
					GestureRecognizers =
						{
							tapGesture
						}
				};

				var stackLayoutMain = new StackLayout();

				var cachedImage = new FFImageLoading.Svg.Forms.SvgCachedImage
				{
					WidthRequest = 60,
					HeightRequest = 60,
					HorizontalOptions = LayoutOptions.Center,
				};
				// The nested path Badge.Source is read from the item, and the binding targets the
				// CachedImage source property that SvgCachedImage inherits.
				cachedImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "Badge.Source");

				var lbl = new Label
				{
					FontAttributes = FontAttributes.Bold,
					TextTransform = TextTransform.Uppercase,
					HorizontalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					Margin = new Thickness(0, 5)
				};
				lbl.SetBinding(Label.TextProperty, "Header");

				var stackDescription = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Center,
				};

				stackDescription.Children.Add(new Controls.FontAwesomeIcon
				{
					Text = Controls.FontAwesomeIcon.FACalendar,
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Controls.FontAwesomeIcon)),
				});

				stackDescription.Children.Add(new Label
				{
					VerticalOptions = LayoutOptions.Center,
					Text = Translate("LABEL_PollEmailDeadline"),
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					FontAttributes = FontAttributes.Bold
				});

				var lblEnddate = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					FontAttributes = FontAttributes.Bold
				};
				// The "d" format gives the current culture's short date, so the deadline shows as
				// a date with no time part.
				lblEnddate.SetBinding(Label.TextProperty, new Binding("Enddate", stringFormat: "{0:d}"));

				stackDescription.Children.Add(lblEnddate);

				var lblSubheader = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center,
				};
				lblSubheader.SetBinding(Label.TextProperty, "Subheader");

				var statusStack = new StackLayout
				{
					Margin = new Thickness(0, 10, 0, 0)
				};
				// The whole status area stays hidden unless IsRegistered is true; the progress and
				// ranking blocks inside it each also need their own flag.
				statusStack.SetBinding(VisualElement.IsVisibleProperty, "IsRegistered");

				var progressStack = new StackLayout();
				progressStack.SetBinding(VisualElement.IsVisibleProperty, "IsProgressType");

				var lblInfoStack = new StackLayout{
					Orientation = StackOrientation.Horizontal
				};

				var spanProgressValue = new Span();
				spanProgressValue.SetBinding(Span.TextProperty, "CurrentValue");

				var spanProgressTarget = new Span();
				spanProgressTarget.SetBinding(Span.TextProperty, "Target");

				// The spans combine into a single line, so CurrentValue 3 and Target 10 render as
				// "3 / 10".
				var lblProgress = new Label
				{
					TextColor = highlightColor,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					FormattedText = new FormattedString
					{
						Spans =
							{
								spanProgressValue,
								new Span{ Text=" / " },
								spanProgressTarget
							}
					}
				};

				lblInfoStack.Children.Add(lblProgress);

				var lblComplete = new Label
				{
					Text = Translate("LABEL_ChallengeCompleted")
				};
				// The completed label sits in the same horizontal row as the progress text and
				// appears only when IsCompleted is true.
				lblComplete.SetBinding(VisualElement.IsVisibleProperty, "IsCompleted");

				lblInfoStack.Children.Add(lblComplete);

				progressStack.Children.Add(lblInfoStack);

				var progressBar = new ProgressBar
				{
					ProgressColor = highlightColor,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				// ProgressBar clamps Progress to the range 0 to 1, so the bound value must be a
				// fraction, for example 0.3 for 3 of 10.
				progressBar.SetBinding(ProgressBar.ProgressProperty, "Progress");

				progressStack.Children.Add(progressBar);

				statusStack.Children.Add(progressStack);

				var rankingStack = new StackLayout();
				rankingStack.SetBinding(VisualElement.IsVisibleProperty, "IsRankingType");

				var lblRanking = new Label
				{
					FontSize = 24,
					FontAttributes = FontAttributes.Bold,
					HorizontalTextAlignment = TextAlignment.Center
				};

				var spanRankingValue = new Span();
				spanRankingValue.SetBinding(Span.TextProperty, "CurrentValue");

				// CurrentValue is reused here as a placing, so a value of 2 renders as "2." above
				// the translated place label.
				lblRanking.FormattedText = new FormattedString
				{
					Spans =
						{
							spanRankingValue,
							new Span{ Text="." }
						}
				};

				rankingStack.Children.Add(lblRanking);

				rankingStack.Children.Add(new Label
				{
					Text = Translate("LABEL_ChallengePlace"),
					FontAttributes = FontAttributes.Bold,
					HorizontalTextAlignment = TextAlignment.Center
				});

				statusStack.Children.Add(rankingStack);

				var btnRegisterFrame = new Controls.ButtonFrame
				{
					BackgroundColor = highlightColor,
					Padding = new Thickness(0),
					Margin = new Thickness(0, 10, 0, 0),
					HasShadow = true,
					CornerRadius = 0,
					Content = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = 10,
						Children =
						{
							new Label
							{
								Text=Translate("LABEL_Participatenow"),
								TextColor=Color.White,
								TextTransform=TextTransform.Uppercase,
								FontAttributes=FontAttributes.Bold,
								HorizontalOptions=LayoutOptions.Center
							}
						}
					}
				};
				// Shown only while IsAvailable is true; a click sends the item's ID to
				// AcceptChallengeCommand on the ancestor view model.
				btnRegisterFrame.SetBinding(VisualElement.IsVisibleProperty, "IsAvailable");
				btnRegisterFrame.SetBinding(Controls.ButtonFrame.ClickedCommandProperty, new Binding("AcceptChallengeCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeViewModel))));
				btnRegisterFrame.SetBinding(Controls.ButtonFrame.ClickedCommandParameterProperty, "ID");

				var btnClaimBadgeFrame = new Controls.ButtonFrame
				{
					BackgroundColor = highlightColor,
					Padding = new Thickness(0),
					Margin = new Thickness(0, 10, 0, 0),
					HasShadow = true,
					CornerRadius = 0,
					Content = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Padding = 10,
						Children =
						{
							new Label
							{
								Text=Translate("LABEL_ClaimBadge"),
								TextColor=Color.White,
								TextTransform=TextTransform.Uppercase,
								FontAttributes=FontAttributes.Bold,
								HorizontalOptions=LayoutOptions.Center
							}
						}
					}
				};
				// Shown only while IsClaimable is true; a click passes the item's ID to
				// ClaimBadgeCommand.
				btnClaimBadgeFrame.SetBinding(VisualElement.IsVisibleProperty, "IsClaimable");
				btnClaimBadgeFrame.SetBinding(Controls.ButtonFrame.ClickedCommandProperty, new Binding("ClaimBadgeCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeViewModel))));
				btnClaimBadgeFrame.SetBinding(Controls.ButtonFrame.ClickedCommandParameterProperty, "ID");

				// The order of the Add calls below sets the top-to-bottom order of the card, with
				// both buttons last.
				frame.Content = stackLayoutMain;

				stackLayoutMain.Children.Add(cachedImage);
				stackLayoutMain.Children.Add(lbl);
				stackLayoutMain.Children.Add(stackDescription);
				stackLayoutMain.Children.Add(lblSubheader);
				stackLayoutMain.Children.Add(statusStack);
				stackLayoutMain.Children.Add(btnRegisterFrame);
				stackLayoutMain.Children.Add(btnClaimBadgeFrame);

				// The Frame returned here is the root view of the card.
				return frame;
			});
		}
	}
}
