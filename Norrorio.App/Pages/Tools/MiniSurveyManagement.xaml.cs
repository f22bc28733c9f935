/*
 * Builds the mini-survey page in code and binds its toolbar button, list, loading overlay and
 * empty-state view to a MiniSurveyManagementViewModel, which also reloads surveys on each
 * appearance.
 */
using System;
using Norrorio.App.Code;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels;
using Norrorio.App.Controls;
using ToolbarItem = Norrorio.App.Controls.ToolbarItem;
using MenuItem = Xamarin.Forms.MenuItem;

namespace Norrorio.App.Pages.Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniSurveyManagement : ContentPage
    {
        /// <summary>
        /// Dimmed overlay with a spinner, shown while ShowLoading is true.
        /// </summary>
        private AbsoluteLayout Loading;
        /// <summary>
        /// Refreshable survey list, shown while ShowSurveys is true.
        /// </summary>
        private ScrollView Surveys;

        public MiniSurveyManagement()
        {
            // Must run before the page appears, because it sets the BindingContext that
            // ContentPage_Appearing casts.
            InitializeComponent();
        }

        /// <summary>
        /// Loads the list on every appearance, so it is current after a new survey or a result.
        /// </summary>
        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            ((MiniSurveyManagementViewModel)BindingContext).LoadSurveys();
        }

        /// <summary>
        /// Loading is added first, so Surveys and noSurveys draw above it; visibility bindings
        /// decide which layer shows.
        /// </summary>
        private void InitializeComponent()
        {
            string Localize(string resource) => (string)((IMarkupExtension)new Localization() { Resource = resource }).ProvideValue(null);

            Title = Localize("LABEL_Menu_MiniSurveys");
            Appearing += ContentPage_Appearing;

            ToolbarItem newMiniSurvey = new ToolbarItem()
            {
                IconImageSource = new FontImageSource()
                {
                    FontFamily = "FontAwesomeSolid",
                    Glyph = FontAwesomeIcon.FAPlus,
                    Size = 25
                }
            };
            newMiniSurvey.SetBinding(ToolbarItem.IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowNewSurvey));
            newMiniSurvey.SetBinding(MenuItem.CommandProperty, nameof(MiniSurveyManagementViewModel.CreateNewSurveyCommand));
            ToolbarItems.Add(newMiniSurvey);

            BindingContext = new MiniSurveyManagementViewModel();

            Loading = new AbsoluteLayout()
            {
                Children =
                {
                    {
                        new BoxView()
                        {
                            BackgroundColor = Color.FromRgba(204, 204, 204, 255),
                            Opacity = 0.5
                        },
                        new Rectangle(0, 0, 1, 1),
                        AbsoluteLayoutFlags.All
                    },
                    {
                        new Frame()
                        {
                            CornerRadius = 30,
                            Padding = 10,
                            HeightRequest = 40,
                            WidthRequest = 40,
                            Content = new ActivityIndicator()
                            {
                                IsRunning = true,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center
                            }
                        },
                        new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize),
                        AbsoluteLayoutFlags.PositionProportional
                    }
                }
            };
            Loading.SetBinding(IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowLoading));

            CollectionView miniSurveys = new CollectionView();
            miniSurveys.SetBinding(ItemsView.ItemsSourceProperty, nameof(MiniSurveyManagementViewModel.OwnMiniSurveys));
            miniSurveys.SelectionMode = SelectionMode.Single;
            miniSurveys.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(MiniSurveyManagementViewModel.SurveySelectedCommand));
            miniSurveys.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(MiniSurveyManagementViewModel.SelectedMiniSurvey));
            miniSurveys.ItemSizingStrategy = Device.RuntimePlatform == Device.iOS
                ? ItemSizingStrategy.MeasureFirstItem
                : ItemSizingStrategy.MeasureAllItems;
            miniSurveys.ItemTemplate = new DataTemplate(() =>
            {
                ButtonFrame surveyFrame = new ButtonFrame()
                {
                    BackgroundColor = Color.FromHex("#B0E566"),
                    Padding = 0,
                    HasShadow = true,
                    CornerRadius = 0,
                    Content = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Padding = 10,
                        Children =
                        {
                            new Label()
                            {
                                Text = Localize("LABEL_AddNewSurvey"),
                                TextColor = Color.White,
                                TextTransform = TextTransform.Uppercase,
                                FontAttributes = FontAttributes.Bold,
                                HorizontalOptions = LayoutOptions.Center
                            }
                        }
                    }
                };
                surveyFrame.SetBinding(ButtonFrame.ClickedCommandProperty, nameof(MiniSurveyManagementViewModel.CreateNewSurveyCommand));
                surveyFrame.SetBinding(IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowNewSurvey));
                return surveyFrame;
            });
            // Each survey is shown as the row that SurveyRowTemplate builds.
            miniSurveys.ItemTemplate = new DataTemplate(new SurveyRowTemplate().LoadDataTemplate);

            RefreshView refreshView = new RefreshView()
            {
                Content = miniSurveys
            };
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(MiniSurveyManagementViewModel.IsRefreshing));
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(MiniSurveyManagementViewModel.RefreshSurveysCommand));

            // Surveys
            Surveys = new ScrollView()
            {
                Content = new StackLayout()
                {
                    Children =
                    {
                        refreshView
                    }
                }
            };
            Surveys.SetBinding(IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowSurveys));

            ButtonFrame addSurvey = new ButtonFrame()
            {
                BackgroundColor = Color.FromHex("#B0E566"),
                Padding = 0,
                HasShadow = true,
                CornerRadius = 0,
                Content = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 10,
                    Children =
                    {
                        new Label()
                        {
                            Text = Localize("LABEL_AddNewSurvey"),
                            TextColor = Color.White,
                            TextTransform = TextTransform.Uppercase,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.Center
                        }
                    }
                }
            };
            addSurvey.SetBinding(ButtonFrame.ClickedCommandProperty, nameof(MiniSurveyManagementViewModel.CreateNewSurveyCommand));
            addSurvey.SetBinding(IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowNewSurvey));

            ScrollView noSurveys = new ScrollView()
            {
                Content = new StackLayout()
                {
                    Padding = 20,
                    Children =
                    {
                        new FontAwesomeIcon()
                        {
                            Text = FontAwesomeIcon.FATasks,
                            Type = FontAwesomeType.Light,
                            HorizontalOptions = LayoutOptions.Center,
                            FontSize = 75,
                            TextColor = Color.FromHex("#50B9AA"),
                            Margin = new Thickness(0, 20, 0, 0)
                        },
                        new Label()
                        {
                            Text = Localize("TEXT_NoSurveysCreated"),
                            HorizontalTextAlignment = TextAlignment.Center,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            Margin = 20
                        },
                        addSurvey
                    }
                }
            };
            noSurveys.SetBinding(IsVisibleProperty, nameof(MiniSurveyManagementViewModel.ShowNoSurveys));

            Content = new AbsoluteLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    { Loading, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All },
                    { Surveys, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All },
                    { noSurveys, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All }
                }
            };
        }
    }
}
