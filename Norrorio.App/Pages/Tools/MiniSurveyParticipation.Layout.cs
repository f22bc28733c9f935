using System.Collections.Generic;
using Norrorio.App.Code;
using Norrorio.App.Code.Converter;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels;
using MLToolkit.Forms.SwipeCardView;
using MLToolkit.Forms.SwipeCardView.Core;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
    public partial class MiniSurveyParticipation : ContentPage
    {
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "InverseBoolConverter", new InverseBoolConverter() },
                { "EmptyStringConverter", new EmptyStringConverter() },
                { "VisibleValueConverter", new VisibleValueConverter() }
            };
            Appearing += ContentPage_Appearing;
            BindingContext = new MiniSurveyParticipationViewModel();

            var mainLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(239, 239, 239)
            };

            swQuestions = new SwipeCardView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10),
                AutomationId = "MiniSurveyOverview"
            };
            swQuestions.SetBinding(IsVisibleProperty, "ShowQuestions");
            swQuestions.SetBinding(SwipeCardView.ItemsSourceProperty, "Questions");
            swQuestions.SetValue(SwipeCardView.SupportedSwipeDirectionsProperty, SwipeCardDirection.Left | SwipeCardDirection.Right);
            swQuestions.SetValue(SwipeCardView.SupportedDraggingDirectionsProperty, SwipeCardDirection.Left | SwipeCardDirection.Right);
            swQuestions.Swiped += swQuestions_Swiped;
            if (Device.Idiom == TargetIdiom.Phone)
                swQuestions.Threshold = 125;
            else if (Device.Idiom == TargetIdiom.Tablet)
                swQuestions.Threshold = 250;

            var questionTemplateLoader = new QuestionCardTemplate { root = this };
            var questionTemplate = new DataTemplate(questionTemplateLoader.LoadDataTemplate);
            questionTemplateLoader.parentValues = new object[] { questionTemplate, swQuestions, mainLayout, this };
            swQuestions.SetValue(SwipeCardView.ItemTemplateProperty, questionTemplate);
            mainLayout.Children.Add(swQuestions);

            var loadingContainer = new AbsoluteLayout { AutomationId = "LoadingContainer" };
            loadingContainer.SetBinding(IsVisibleProperty, "ShowLoading");
            AbsoluteLayout.SetLayoutFlags(loadingContainer, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingContainer, new Rectangle(0, 0, 1, 1));

            var loadingBackground = new BoxView
            {
                BackgroundColor = Color.FromRgb(204, 204, 204),
                Opacity = 0.5
            };
            AbsoluteLayout.SetLayoutFlags(loadingBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingBackground, new Rectangle(0, 0, 1, 1));
            loadingContainer.Children.Add(loadingBackground);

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
            loadingContainer.Children.Add(loadingFrame);
            mainLayout.Children.Add(loadingContainer);

            var noSurveysLayout = new StackLayout();
            noSurveysLayout.SetBinding(IsVisibleProperty, "ShowNoSurveys");
            AbsoluteLayout.SetLayoutFlags(noSurveysLayout, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(noSurveysLayout, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            noSurveysLayout.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFrownO,
                Type = FontAwesomeType.Light,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 30),
                FontSize = 100,
                TextColor = Color.FromRgb(80, 185, 170)
            });
            noSurveysLayout.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new Localization { Resource = "TEXT_NoSurveysCreated" }).ProvideValue(null),
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(20, 0),
                HorizontalTextAlignment = TextAlignment.Center
            });
            btnCreateOwnMiniSurvey = new Button
            {
                Text = (string)((IMarkupExtension)new Localization { Resource = "LABEL_CreateOwnMiniSurvey" }).ProvideValue(null),
                StyleClass = new List<string> { "Green" },
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 30)
            };
            btnCreateOwnMiniSurvey.Clicked += btnCreateOwnMiniSurvey_Clicked;
            noSurveysLayout.Children.Add(btnCreateOwnMiniSurvey);
            mainLayout.Children.Add(noSurveysLayout);

            var errorLayout = new StackLayout();
            errorLayout.SetBinding(IsVisibleProperty, "ShowError");
            AbsoluteLayout.SetLayoutFlags(errorLayout, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(errorLayout, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            errorLayout.Children.Add(new FontAwesomeIcon
            {
                Text = FontAwesomeIcon.FAFrownO,
                Type = FontAwesomeType.Light,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 30),
                FontSize = 100,
                TextColor = Color.FromRgb(230, 65, 80)
            });
            errorLayout.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new Localization { Resource = "TEXT_AppError" }).ProvideValue(null),
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(20, 0),
                HorizontalTextAlignment = TextAlignment.Center
            });
            mainLayout.Children.Add(errorLayout);

            ReportReasons = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutFlags(ReportReasons, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(ReportReasons, new Rectangle(0, 0, 1, 1));
            ReportReasons.SetBinding(IsVisibleProperty, "ShowReportReasons");

            ReportReasonsBackground = new AbsoluteLayout
            {
                Opacity = 0.5,
                BackgroundColor = Color.FromRgb(204, 204, 204)
            };
            AbsoluteLayout.SetLayoutFlags(ReportReasonsBackground, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(ReportReasonsBackground, new Rectangle(0, 0, 1, 1));
            ReportReasonsBackground.SetBinding(IsVisibleProperty, "ShowReportReasons");
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.SetBinding(TapGestureRecognizer.CommandProperty, "HideReportReasonsCommand");
            ReportReasonsBackground.GestureRecognizers.Add(backgroundTap);
            ReportReasons.Children.Add(ReportReasonsBackground);

            ReportReasonsContent = new PancakeView
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(20),
                Margin = new Thickness(20),
                CornerRadius = new CornerRadius(5),
                Shadow = new DropShadow
                {
                    Color = Color.Black,
                    Offset = new Point(10, 10)
                }
            };
            AbsoluteLayout.SetLayoutFlags(ReportReasonsContent, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(ReportReasonsContent, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            ReportReasonsContent.SetBinding(IsVisibleProperty, "ShowReportReasons");

            var reportLayout = new StackLayout { VerticalOptions = LayoutOptions.Start };
            reportLayout.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new Localization { Resource = "LABEL_ReportSurvey" }).ProvideValue(null),
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            var reasonsLayout = new StackLayout
            {
                Padding = new Thickness(5),
                Margin = new Thickness(0, 20)
            };
            reasonsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ReportReasons");
            var reasonTemplateLoader = new ReportReasonTemplate { root = this };
            var reasonTemplate = new DataTemplate(reasonTemplateLoader.LoadDataTemplate);
            reasonTemplateLoader.parentValues = new object[] { reasonTemplate, reasonsLayout, reportLayout, ReportReasonsContent, ReportReasons, mainLayout, this };
            BindableLayout.SetItemTemplate(reasonsLayout, reasonTemplate);
            reportLayout.Children.Add(reasonsLayout);

            ReportReasonsContent.Content = reportLayout;
            ReportReasons.Children.Add(ReportReasonsContent);
            mainLayout.Children.Add(ReportReasons);

            Content = mainLayout;
        }
    }
}
