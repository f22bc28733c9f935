/*
 * Runs a two-stage slogan survey: first every slogan is swiped right (yes) or left (no), then each
 * slogan is rated on a set of dimensions. All sections are built hidden in code, and the handlers
 * move through them by switching visibility: introduction, loading, swipe cards, dimensions
 * introduction, rating, sending, and an info section for an empty list, an error or thanks. Votes
 * gets one entry per swipe; the rating stage pairs Votes[i] with ViewModel.Slogans[i], so it
 * relies on the cards being swiped in list order. The flyout menu gesture is off while the page is
 * shown.
 */
using LabelHtml.Forms.Plugin.Abstractions;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Controls;
using Norrorio.App.Models;
using MLToolkit.Forms.SwipeCardView.Core;
using ResourcesApp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
    public partial class SloganCheckPage : ContentPage
    {
        private ScrollView svSwipeIntroduction;
        private Button btnCloseIntroduction;
        private StackLayout slLoading;
        private Label lblLoadingSlogans;
        private Label lblSendVotes;
        private StackLayout slInfo;
        private FontAwesomeIcon icoNoSlogans;
        private HtmlLabel lblNoSlogans;
        private Label lblSaveError;
        private FontAwesomeIcon icoThxVote;
        private HtmlLabel lblThxVote;
        private Button btnBackToOverview;
        /// <summary>
        /// Named like its type, so inside this class the bare name SwipeCardView means this field;
        /// the type is always written fully qualified for that reason.
        /// </summary>
        private MLToolkit.Forms.SwipeCardView.SwipeCardView SwipeCardView;
        private Grid svIntroductionSCD;
        private Label lblSCDWelcomeText1;
        private Label lblSCDWelcomeText2;
        private BRANDPulseNXT nxtSCIntro;
        private Button btnCloseIntroductionSCD;
        private StackLayout slSCDimensions;
        private Frame frmSCDimensionsSlogan;
        private Label lblSCDimensionsSlogan;
        private Label lblSCDimensionsProgress;
        private BRANDPulseNXT nxtSC;
        private Button btnSCD_NextSlogan;
        private Label lblSCDErrorMessage;

        private readonly SloganCheckViewModel ViewModel;
        /// <summary>
        /// Filled one entry per swipe in SwipeCardView_Swiped; the rating stage later adds each
        /// entry's DimensionValues and the whole list is sent at the end.
        /// </summary>
        private readonly List<SloganCheckDimensionVote> Votes = new List<SloganCheckDimensionVote>();
        /// <summary>
        /// Taken from the loaded list and handed to nxtSC for every slogan in the rating stage.
        /// </summary>
        private List<Dimension> Dimensions;
        /// <summary>
        /// Index of the slogan being rated, used for both Votes and ViewModel.Slogans.
        /// </summary>
        private int CurrentSlogan;
        /// <summary>
        /// Appearing fires again whenever the page comes back into view, so this flag keeps the
        /// introduction from being shown a second time.
        /// </summary>
        private bool Started;

        public SloganCheckPage(SloganCheckViewModel ViewModel)
        {
            InitializeComponent();
            // The view model becomes the binding context, so the card view's "Slogans" binding
            // resolves against it.
            BindingContext = this.ViewModel = ViewModel;
        }

        /// <summary>
        /// Runs the Localization markup extension outside XAML, so no service provider is given and
        /// ProvideValue receives null.
        /// </summary>
        private static string Localize(string resource)
        {
            return (string)((IMarkupExtension)new Localization { Resource = resource }).ProvideValue(null);
        }

        /// <summary>
        /// Builds every section hidden (IsVisible = false); the page shows one section at a time by
        /// switching visibility.
        /// </summary>
        private void InitializeComponent()
        {
            Color accentColor = Color.FromHex("#B0E566");

            Title = "Slogan Check";
            Appearing += ContentPage_Appearing;
            Disappearing += ContentPage_Disappearing;

            // Swipe introduction
            var introductionLayout = new StackLayout();
            introductionLayout.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FABullhorn,
                FontSize = 150,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = accentColor,
                Margin = new Thickness(0, 50, 0, 25)
            });

            var welcomeText1 = new Label
            {
                Text = Localize("LABEL_SloganCheck_Welcome_Text_1"),
                Margin = new Thickness(0, 2),
                HorizontalTextAlignment = TextAlignment.Center
            };
            welcomeText1.FontSize = Device.GetNamedSize(NamedSize.Body, welcomeText1);
            introductionLayout.Children.Add(welcomeText1);

            var welcomeText2 = new Label
            {
                Text = Localize("LABEL_SloganCheck_Welcome_Text_2"),
                Margin = new Thickness(0, 2),
                HorizontalTextAlignment = TextAlignment.Center
            };
            welcomeText2.FontSize = Device.GetNamedSize(NamedSize.Body, welcomeText2);
            introductionLayout.Children.Add(welcomeText2);

            btnCloseIntroduction = new Button
            {
                StyleClass = new List<string> { "Green" },
                Text = Localize("LABEL_HereWeGo"),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(5, 50, 5, 5)
            };
            btnCloseIntroduction.Clicked += btnCloseIntroduction_Clicked;
            introductionLayout.Children.Add(btnCloseIntroduction);

            svSwipeIntroduction = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(20),
                IsVisible = false,
                Content = introductionLayout
            };

            // Loading / sending
            lblLoadingSlogans = new Label
            {
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                Text = Localize("LABEL_SloganCheck_LoadingSlogans")
            };
            lblSendVotes = new Label
            {
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                Text = Localize("LABEL_BRANDPulse_SendAnswers")
            };
            slLoading = new StackLayout
            {
                IsVisible = false,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(20),
                Children =
                {
                    new ActivityIndicator { IsRunning = true, VerticalOptions = LayoutOptions.Center },
                    lblLoadingSlogans,
                    lblSendVotes
                }
            };

            // Info
            icoNoSlogans = new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFrownO,
                IsVisible = false,
                FontSize = 150,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 50, 0, 0)
            };
            lblNoSlogans = new HtmlLabel
            {
                Text = Localize("LABEL_SloganCheck_NoSlogansAvailable"),
                IsVisible = false,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(20)
            };
            lblNoSlogans.FontSize = Device.GetNamedSize(NamedSize.Body, lblNoSlogans);
            lblSaveError = new Label
            {
                Text = "",
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Red,
                IsVisible = false
            };
            icoThxVote = new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFlagCheckered,
                IsVisible = false,
                FontSize = 150,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = accentColor,
                Margin = new Thickness(0, 75, 0, 0)
            };
            lblThxVote = new HtmlLabel
            {
                Text = Localize("LABEL_SloganCheck_THX"),
                IsVisible = false,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 50, 0, 0)
            };
            lblThxVote.FontSize = Device.GetNamedSize(NamedSize.Body, lblThxVote);
            btnBackToOverview = new Button
            {
                StyleClass = new List<string> { "Green" },
                Text = Localize("LABEL_BackToOverview"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(5, 50, 5, 5)
            };
            btnBackToOverview.Clicked += btnBackToOverview_Clicked;
            slInfo = new StackLayout
            {
                IsVisible = false,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(20),
                Children =
                {
                    icoNoSlogans,
                    lblNoSlogans,
                    lblSaveError,
                    icoThxVote,
                    lblThxVote,
                    btnBackToOverview
                }
            };

            // Slogan cards
            SwipeCardView = new MLToolkit.Forms.SwipeCardView.SwipeCardView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Threshold = new OnIdiom<uint> { Phone = 125, Tablet = 250 },
                Padding = new OnIdiom<Thickness> { Tablet = 20 },
                Margin = new Thickness(20),
                IsVisible = false
            };
            SwipeCardView.SetBinding(MLToolkit.Forms.SwipeCardView.SwipeCardView.ItemsSourceProperty, "Slogans");
            SwipeCardView.SetValue(MLToolkit.Forms.SwipeCardView.SwipeCardView.SupportedSwipeDirectionsProperty, SwipeCardDirection.Left | SwipeCardDirection.Right);
            SwipeCardView.SetValue(MLToolkit.Forms.SwipeCardView.SwipeCardView.SupportedDraggingDirectionsProperty, SwipeCardDirection.Left | SwipeCardDirection.Right);
            SwipeCardView.Swiped += SwipeCardView_Swiped;
            SwipeCardView.Dragging += SwipeCardView_Dragging;
            SwipeCardView.SetValue(MLToolkit.Forms.SwipeCardView.SwipeCardView.ItemTemplateProperty, new DataTemplate(new SloganCardTemplate { root = this }.LoadDataTemplate));

            // Dimensions introduction
            lblSCDWelcomeText1 = new Label
            {
                Text = Localize("LABEL_SloganCheck_Dimensions_Welcome_Text_1"),
                Margin = new Thickness(0, 2)
            };
            lblSCDWelcomeText2 = new Label
            {
                Text = Localize("LABEL_SloganCheck_Dimensions_Welcome_Text_2"),
                Margin = new Thickness(0, 2)
            };
            nxtSCIntro = new BRANDPulseNXT
            {
                ShowIntroduction = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new OnIdiom<Thickness> { Phone = 0, Tablet = 20 }
            };
            btnCloseIntroductionSCD = new Button
            {
                StyleClass = new List<string> { "Green" },
                Text = Localize("LABEL_Next"),
                Margin = new Thickness(0, 25, 0, 0)
            };
            btnCloseIntroductionSCD.Clicked += btnCloseIntroductionSCD_Clicked;

            svIntroductionSCD = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20),
                IsVisible = false,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            svIntroductionSCD.Children.Add(lblSCDWelcomeText1, 0, 0);
            svIntroductionSCD.Children.Add(lblSCDWelcomeText2, 0, 1);
            svIntroductionSCD.Children.Add(nxtSCIntro, 0, 2);
            svIntroductionSCD.Children.Add(btnCloseIntroductionSCD, 0, 3);

            // Dimensions rating
            lblSCDimensionsSlogan = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = new OnIdiom<double> { Phone = 25, Tablet = 35 },
                FontAttributes = FontAttributes.Bold
            };
            frmSCDimensionsSlogan = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new OnIdiom<Thickness> { Phone = 5, Tablet = 15 },
                Visual = Device.RuntimePlatform == Device.iOS ? VisualMarker.Default : VisualMarker.Material,
                HasShadow = true,
                HeightRequest = new OnIdiom<double> { Phone = 100, Tablet = 200 },
                Content = lblSCDimensionsSlogan
            };
            lblSCDimensionsProgress = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(10, 0)
            };
            lblSCDimensionsProgress.FontSize = Device.GetNamedSize(NamedSize.Micro, lblSCDimensionsProgress);
            nxtSC = new BRANDPulseNXT
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new OnIdiom<Thickness> { Phone = 0, Tablet = 20 }
            };
            btnSCD_NextSlogan = new Button
            {
                StyleClass = new List<string> { "Green" },
                Text = Localize("LABEL_Next"),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.End
            };
            btnSCD_NextSlogan.Clicked += btnSCD_NextSlogan_Clicked;
            lblSCDErrorMessage = new Label
            {
                Text = "",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                IsVisible = false,
                StyleClass = new List<string> { "Error" }
            };
            slSCDimensions = new StackLayout
            {
                IsVisible = false,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(20),
                Children =
                {
                    frmSCDimensionsSlogan,
                    lblSCDimensionsProgress,
                    nxtSC,
                    btnSCD_NextSlogan,
                    lblSCDErrorMessage
                }
            };

            var mainLayout = new StackLayout
            {
                Children =
                {
                    svSwipeIntroduction,
                    slLoading,
                    slInfo,
                    SwipeCardView,
                    svIntroductionSCD,
                    slSCDimensions
                }
            };
            AbsoluteLayout.SetLayoutBounds(mainLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainLayout, AbsoluteLayoutFlags.All);

            Content = new AbsoluteLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { mainLayout }
            };
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // A sideways swipe moves the card, it must not open the menu.
            if (Application.Current.MainPage is FlyoutPage Flyout)
                Flyout.IsGestureEnabled = false;
            // Only the first appearance starts the flow; later ones only turn the gesture off
            // again.
            if (Started)
                return;
            Started = true;
            svSwipeIntroduction.IsVisible = true;
        }

        private void ContentPage_Disappearing(object sender, EventArgs e)
        {
            if (Application.Current.MainPage is FlyoutPage Flyout)
                Flyout.IsGestureEnabled = true;
        }

        private async void btnCloseIntroduction_Clicked(object sender, EventArgs e)
        {
            svSwipeIntroduction.IsVisible = false;
            // The chained assignment makes both the loading row and its "loading slogans" text
            // visible.
            slLoading.IsVisible = lblLoadingSlogans.IsVisible = true;
            var List = await SloganCheckController.GetSloganCheckList();
            slLoading.IsVisible = lblLoadingSlogans.IsVisible = false;
            if (!List.Success)
            {
                ShowError();
                return;
            }
            // An empty list ends the flow on the "no slogans" info; Dimensions stays unset, which
            // is fine because the rating stage is never reached.
            if (List.Data.Slogans.Count == 0)
            {
                slInfo.IsVisible = icoNoSlogans.IsVisible = lblNoSlogans.IsVisible = true;
                return;
            }
            Dimensions = List.Data.Dimensions;
            // Positions are 1-based and every slogan gets the total, e.g. three slogans show "1 /
            // 3", "2 / 3" and "3 / 3" on their cards.
            for (int i = 0; i < List.Data.Slogans.Count; i++)
            {
                List.Data.Slogans[i].Position = i + 1;
                List.Data.Slogans[i].MaxPosition = List.Data.Slogans.Count;
            }
            ViewModel.Slogans = new ObservableCollection<SloganCheck>(List.Data.Slogans);
            SwipeCardView.IsVisible = true;
        }

        /// <summary>
        /// Tints the cards while one is dragged past the threshold: green to the right (yes), red to the left.
        /// </summary>
        private void SwipeCardView_Dragging(object sender, DraggingCardEventArgs e)
        {
            // Below the threshold (125 on phone, 250 on tablet) the background stays transparent,
            // so the color only signals a drag that will count as a swipe.
            SwipeCardView.BackgroundColor = e.Position != DraggingCardPosition.OverThreshold ? Color.Transparent
                : e.Direction == SwipeCardDirection.Right ? Color.FromHex("#B0E566") : Color.Red;
        }

        /// <summary>
        /// Right is a yes, left a no. After the last card the dimensions introduction follows.
        /// </summary>
        private void SwipeCardView_Swiped(object sender, SwipedCardEventArgs e)
        {
            var Slogan = (SloganCheck)e.Item;
            // SwipeValue is true only for a right swipe; IsTest is carried over from the slogan
            // unchanged.
            Votes.Add(new SloganCheckDimensionVote { SloganCheckID = Slogan.ID, SwipeValue = e.Direction == SwipeCardDirection.Right, IsTest = Slogan.IsTest });
            // The swipe stage ends when the vote count reaches the slogan count, e.g. the fifth
            // swipe of five slogans opens the dimensions introduction.
            if (Votes.Count < ViewModel.Slogans.Count)
                return;
            SwipeCardView.IsVisible = false;
            svIntroductionSCD.IsVisible = true;
        }

        private void btnCloseIntroductionSCD_Clicked(object sender, EventArgs e)
        {
            svIntroductionSCD.IsVisible = false;
            slSCDimensions.IsVisible = true;
            ShowSlogan(0);
        }

        /// <summary>
        /// Keeps the ratings of the shown slogan and shows the next one; after the last one the votes are sent.
        /// </summary>
        private async void btnSCD_NextSlogan_Clicked(object sender, EventArgs e)
        {
            // The current slogan is not stored until every dimension is rated; the error stays
            // shown until ShowSlogan hides it.
            if (!nxtSC.AllRated)
            {
                lblSCDErrorMessage.Text = AppEntries.ERROR_BRANDPulse_NXT_NotRated;
                lblSCDErrorMessage.IsVisible = true;
                return;
            }
            // A new dictionary is built from the control's values, so the stored ratings are a
            // separate dictionary from the one nxtSC exposes.
            Votes[CurrentSlogan].DimensionValues = new Dictionary<int, byte>(nxtSC.Values);
            // With three votes, index 2 gives 3 < 3, which is false, so the third click sends
            // instead of moving on.
            if (CurrentSlogan + 1 < Votes.Count)
            {
                ShowSlogan(CurrentSlogan + 1);
                return;
            }

            slSCDimensions.IsVisible = false;
            slLoading.IsVisible = lblSendVotes.IsVisible = true;
            var Result = await SloganCheckController.SaveVotes(Votes);
            slLoading.IsVisible = lblSendVotes.IsVisible = false;
            // On failure the rating section stays hidden and only the error is shown; the page
            // offers no retry.
            if (!Result.Success)
            {
                ShowError();
                return;
            }
            slInfo.IsVisible = icoThxVote.IsVisible = lblThxVote.IsVisible = true;
        }

        private async void btnBackToOverview_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Shows the slogan at Index and its progress, e.g. Index 0 of three reads "1 / 3", then
        /// clears any earlier rating error.
        /// </summary>
        private void ShowSlogan(int Index)
        {
            CurrentSlogan = Index;
            lblSCDimensionsSlogan.Text = ViewModel.Slogans[Index].Slogan;
            lblSCDimensionsProgress.Text = (Index + 1) + " / " + Votes.Count;
            lblSCDErrorMessage.IsVisible = false;
            // Every slogan is rated on the same dimension list.
            nxtSC.Dimensions = Dimensions;
        }

        /// <summary>
        /// Shared by load and save failures, both of which show the same generic text in the info
        /// section.
        /// </summary>
        private void ShowError()
        {
            lblSaveError.Text = AppEntries.TEXT_AppError;
            slInfo.IsVisible = lblSaveError.IsVisible = true;
        }

        /// <summary>
        /// The swipe card of one slogan: its place in the row ("2 / 5") and the slogan.
        /// </summary>
        private class SloganCardTemplate
        {
            public SloganCheckPage root;

            /// <summary>
            /// Passed to DataTemplate as its factory, so it builds a fresh card for each item; the
            /// bindings resolve against that card's SloganCheck.
            /// </summary>
            public object LoadDataTemplate()
            {
                var Progress = new Label { FontSize = 12, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.End };
                Progress.SetBinding(Label.TextProperty, new MultiBinding
                {
                    Bindings = { new Binding(nameof(SloganCheck.Position)), new Binding(nameof(SloganCheck.MaxPosition)) },
                    StringFormat = "{0} / {1}"
                });
                var Slogan = new Label
                {
                    FontSize = 25,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Slogan.SetBinding(Label.TextProperty, nameof(SloganCheck.Slogan));
                return new Frame
                {
                    HasShadow = true,
                    Padding = new Thickness(15),
                    Content = new StackLayout { Children = { Progress, Slogan } }
                };
            }
        }
    }
}
