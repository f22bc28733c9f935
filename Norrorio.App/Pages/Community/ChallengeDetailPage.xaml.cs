/*
 * Builds, in code, a page listing one challenge's leaderboard. The constructor creates the view
 * model from the challenge ID, then InitializeComponent stacks a badge, a loading indicator, an
 * error label and a bindable list whose rows come from RankingRowTemplate. The template object is
 * given the page's element chain after the template is created, and uses it to resolve resources
 * by key. Taps on a row's avatar or name reach the view model's ProfileCommand by looking up the
 * ancestor binding context.
 */
using FFImageLoading.Svg.Forms;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Community;
using ResourcesApp;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Community {
	public partial class ChallengeDetailPage : ContentPage {
		public ChallengeDetailPage(int ChallengeID) {
			// Set first: the Appearing handler casts the context to ChallengeDetailViewModel, so
			// another context type would make it throw.
			BindingContext = new ChallengeDetailViewModel(ChallengeID);
			InitializeComponent();
		}

		/// <summary>
		/// The challenge's badge above its leaderboard rows (built by RankingRowTemplate), with the
		/// loading and error states; the title is the challenge's header. The rows load on every
		/// appearance.
		/// </summary>
		private void InitializeComponent() {
			Appearing += (sender, e) => ((ChallengeDetailViewModel)BindingContext).LoadRanking();
			this.SetBinding(TitleProperty, "Header");

			var badgeImage = new SvgCachedImage {
				WidthRequest = 60,
				HeightRequest = 60,
				HorizontalOptions = LayoutOptions.Center
			};
			badgeImage.SetBinding(Image.SourceProperty, "Badge.Source");
			var loadingIndicator = new ActivityIndicator { IsRunning = true };
			loadingIndicator.SetBinding(IsVisibleProperty, "ShowLoading");
			var errorLabel = new Label {
				Text = AppEntries.TEXT_AppError,
				HorizontalTextAlignment = TextAlignment.Center
			};
			errorLabel.SetBinding(IsVisibleProperty, "ShowError");

			var rankingList = new StackLayout();
			rankingList.SetBinding(BindableLayout.ItemsSourceProperty, "Ranking");
			var contentStack = new StackLayout {
				Padding = new Thickness(10, 20),
				Children = { badgeImage, loadingIndicator, errorLabel, rankingList }
			};
			var scrollView = new ScrollView { Content = contentStack };
			var rowLoader = new RankingRowTemplate();
			var rowTemplate = new DataTemplate(rowLoader.LoadDataTemplate);
			rowLoader.parentValues = new object[] { rowTemplate, rankingList, contentStack, scrollView, this };
			BindableLayout.SetItemTemplate(rankingList, rowTemplate);
			Content = scrollView;
		}

		/// <summary>
		/// parentValues must be set before the first row is built, because FindResource loops over
		/// it.
		/// </summary>
		private sealed class RankingRowTemplate {
			/// <summary>
			/// Lookup order for resources: template, row list, content stack, scroll view, page;
			/// entries that are not visual elements are skipped.
			/// </summary>
			internal object[] parentValues;

			internal object LoadDataTemplate() {
				var gapLabel = new Label {
					HorizontalTextAlignment = TextAlignment.Center,
					Text = "...",
					HorizontalOptions = LayoutOptions.FillAndExpand,
					FontAttributes = FontAttributes.Bold,
					Margin = new Thickness(10, 0)
				};
				// Shown only when the item's HasGap is true, adding a bold "..." line above the
				// row.
				var gapLayout = new StackLayout();
				gapLayout.SetBinding(VisualElement.IsVisibleProperty, "HasGap");
				gapLayout.Children.Add(gapLabel);

				var placeSpan = new Span();
				placeSpan.SetBinding(Span.TextProperty, "Place");
				var placeText = new FormattedString();
				placeText.Spans.Add(placeSpan);
				// Appends a literal period to the place, so Place 3 renders as "3.".
				placeText.Spans.Add(new Span { Text = "." });
				var placeLabel = new Label {
					FontSize = 16,
					FontAttributes = FontAttributes.Bold,
					Margin = new Thickness(10, 0),
					HorizontalTextAlignment = TextAlignment.Center,
					WidthRequest = 50,
					FormattedText = placeText
				};
				placeLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
				FlexLayout.SetAlignSelf(placeLabel, FlexAlignSelf.Center);

				var avatarImage = new Image {
					WidthRequest = 30,
					HeightRequest = 30
				};
				avatarImage.SetBinding(Image.SourceProperty, "AvatarImageSource");
				avatarImage.SetBinding(VisualElement.IsVisibleProperty, "HasAvatar");

				var avatarIcon = new FontAwesomeIcon {
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					FontSize = 18,
					Text = FontAwesomeIcon.FAUser
				};
				// Icon and image are exclusive: the converter inverts HasAvatar, so the icon shows
				// only when there is no avatar.
				avatarIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasAvatar", converter: (IValueConverter)FindResource("InverseBoolConverter")));

				var avatarLayout = new StackLayout {
					BackgroundColor = Color.White
				};
				avatarLayout.Children.Add(avatarImage);
				avatarLayout.Children.Add(avatarIcon);

				var shadow = new ShadowMarkupExtension {
					BlurRadius = 5f,
					Offset = new Point(3, 3)
				};
				var border = new BorderMarkupExtension {
					Color = Color.FromRgb(176, 229, 102),
					Thickness = 1
				};
				// A 30 by 30 frame with corner radius 15 makes the avatar circular; the markup
				// extensions are evaluated directly with no service provider.
				var avatarFrame = new PancakeView {
					Shadow = ((IMarkupExtension<DropShadow>)shadow).ProvideValue(null),
					Border = ((IMarkupExtension<Border>)border).ProvideValue(null),
					HeightRequest = 30,
					WidthRequest = 30,
					CornerRadius = new CornerRadius(15),
					Padding = new Thickness(0),
					Content = avatarLayout
				};
				FlexLayout.SetAlignSelf(avatarFrame, FlexAlignSelf.Center);
				// Shrink 0 keeps the avatar at full size when the row is narrow.
				FlexLayout.SetShrink(avatarFrame, 0f);

				var avatarTap = new TapGestureRecognizer();
				// Binds to the ProfileCommand of the nearest ancestor whose binding context is a
				// ChallengeDetailViewModel, passing the row item's ID.
				avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeDetailViewModel))));
				avatarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
				avatarFrame.GestureRecognizers.Add(avatarTap);

				var nameLabel = new Label {
					FontAttributes = FontAttributes.Bold,
					Margin = new Thickness(10, 0)
				};
				nameLabel.SetBinding(Label.TextProperty, "Name");
				nameLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
				FlexLayout.SetAlignSelf(nameLabel, FlexAlignSelf.Center);
				// Grow 1 gives the name the leftover width, pushing the value label to the row's
				// end.
				FlexLayout.SetGrow(nameLabel, 1f);

				var nameTap = new TapGestureRecognizer();
				nameTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ProfileCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ChallengeDetailViewModel))));
				nameTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
				nameLabel.GestureRecognizers.Add(nameTap);

				var valueLabel = new Label {
					WidthRequest = 50,
					HorizontalTextAlignment = TextAlignment.End
				};
				valueLabel.SetBinding(Label.TextProperty, "Value");
				valueLabel.SetBinding(Label.TextColorProperty, "ProfileColor");
				FlexLayout.SetAlignSelf(valueLabel, FlexAlignSelf.Center);

				// Wrapping lets children move to a new line when the row is too narrow.
				var rowLayout = new FlexLayout {
					Direction = FlexDirection.Row,
					Margin = new Thickness(0, 3),
					Wrap = FlexWrap.Wrap
				};
				rowLayout.Children.Add(placeLabel);
				rowLayout.Children.Add(avatarFrame);
				rowLayout.Children.Add(nameLabel);
				rowLayout.Children.Add(valueLabel);

				var rootLayout = new StackLayout {
					Orientation = StackOrientation.Vertical
				};
				rootLayout.Children.Add(gapLayout);
				rootLayout.Children.Add(rowLayout);
				return rootLayout;
			}

			/// <summary>
			/// Returns the first match from each element's own resources in parentValues order;
			/// otherwise it indexes the application resources, which throws if the key is absent
			/// there too.
			/// </summary>
			private object FindResource(string key) {
				foreach (object parent in parentValues) {
					if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
						return value;
				}
				return Application.Current.Resources[key];
			}
		}
	}
}
