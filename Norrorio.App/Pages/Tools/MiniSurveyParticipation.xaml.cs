/*
 * Code-behind for a page where the user swipes through mini-survey question cards, answers them,
 * likes or dislikes them and reports them. The page only forwards events to the
 * MiniSurveyParticipationViewModel held in BindingContext: appearing loads the questions, a swipe
 * hands the swiped card's item to the view model, and a button opens the page for creating a new
 * survey. The card and report-reason templates are built in code, and each binds its data to the
 * item it shows while resolving its commands from the nearest ancestor whose binding context is
 * the page's view model. That split lets one command on the page view model serve every card or
 * row, with the item itself passed as the parameter.
 */
using Norrorio.App.Code;
using Norrorio.App.Code.Converter;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels;
using MLToolkit.Forms.SwipeCardView;
using MLToolkit.Forms.SwipeCardView.Core;
using ResourcesApp;
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiniSurveyParticipation : ContentPage
    {
        private SwipeCardView swQuestions;
        private Button btnCreateOwnMiniSurvey;
        private AbsoluteLayout ReportReasons;
        private AbsoluteLayout ReportReasonsBackground;
        private PancakeView ReportReasonsContent;

        public MiniSurveyParticipation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must be a MiniSurveyParticipationViewModel before any handler runs;
        /// another type makes this cast throw InvalidCastException, and a null context makes the
        /// callers throw NullReferenceException.
        /// </summary>
        private MiniSurveyParticipationViewModel ViewModel => (MiniSurveyParticipationViewModel)BindingContext;

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // Runs on every Appearing, including when the user comes back from a pushed page such
            // as the new-survey page, so questions are reloaded each time the page is shown again.
            ViewModel.LoadQuestions();
        }

        private void swQuestions_Swiped(object sender, SwipedCardEventArgs e)
        {
            // The swiped item is the card's data item, so the swipe view's items must be
            // MiniSurveyParticipationQuestionViewModel instances for this cast to succeed; the
            // swipe direction is not passed on.
            ViewModel.QuestionSwiped((MiniSurveyParticipationQuestionViewModel)e.Item);
        }

        private async void btnCreateOwnMiniSurvey_Clicked(object sender, EventArgs e)
        {
            // A fresh MiniSurveyNewSurvey is pushed on each click, so repeated taps can stack
            // several pages.
            await Navigation.PushAsync(new MiniSurveyNewSurvey());
        }

        public Label audioHint
        {
            get
            {
                var c = this.GetVisualTreeDescendants();
                // The seventh descendant of the page's visual tree must be a Label, so adding,
                // removing or reordering elements in the XAML before it breaks this cast.
                return (Label)c[6];
            }
        }

        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once per item, so each reason row gets its own Button with its own
            // bindings.
            return new DataTemplate(() =>
            {
                var root = new Button();
                root.SetBinding(Button.TextProperty, new Binding("Name"));
                // Replacing StyleClass with the "Green" class applies whatever style the app
                // resources define for that class.
                root.StyleClass = new List<string>() { "Green" };
                root.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The row's binding context is the entry, so the command is resolved from the
                // nearest ancestor whose binding context is the page's view model.
                root.SetBinding(Button.CommandProperty,
                new Binding("ReportSurveyWithReasonCommand",
                BindingMode.Default,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(MiniSurveyParticipationViewModel))));

                // Name and ID bind to the entry itself.
                root.SetBinding(Button.CommandParameterProperty, new Binding("ID"));
                return root;
            });
        }

        /// <summary>
        /// One question card, bound to a MiniSurveyParticipationQuestionViewModel: the creator,
        /// the question, its answers to choose (then the result), likes and the report link. The
        /// commands resolve against the page view model, with the card's question as parameter.
        /// </summary>
        private sealed class QuestionCardTemplate
        {
            public MiniSurveyParticipation root;
            public object[] parentValues;

            public object LoadDataTemplate()
            {
                // One relative source is shared by every command binding in the card, so each of
                // them resolves against the same page view model.
                var pageViewModel = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(MiniSurveyParticipationViewModel));
                // Adds a tap recognizer to the given view and returns that same view, so it can be
                // wrapped inline in a Children list; the parameter "." passes the card's question
                // view model to the command.
                View Tappable(View view, string command)
                {
                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(command, source: pageViewModel));
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    view.GestureRecognizers.Add(tap);
                    return view;
                }
                // The optional format is applied to the bound value, so path "Result" with format
                // "{0} %" and a value of 42 shows "42 %".
                Label Bound(string path, string format = null)
                {
                    var label = new Label { VerticalOptions = LayoutOptions.Center };
                    label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
                    return label;
                }

                var avatar = new Image { WidthRequest = 30, HeightRequest = 30 };
                avatar.SetBinding(Image.SourceProperty, "Creator.AvatarUrl");
                // The image and the fallback user icon are toggled by two separate flags, so the
                // view model must keep HasAvatar and HasNoAvatar opposite for exactly one of them
                // to show.
                avatar.SetBinding(IsVisibleProperty, "Creator.HasAvatar");
                var noAvatar = new FontAwesomeIcon { Text = FontAwesomeIcon.FAUser, FontSize = 20, VerticalOptions = LayoutOptions.Center };
                noAvatar.SetBinding(IsVisibleProperty, "Creator.HasNoAvatar");
                var creator = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { avatar, noAvatar, Bound("Creator.Nickname") } };

                var question = Bound("Name");
                question.FontAttributes = FontAttributes.Bold;
                question.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Tapping an answer toggles its Selected; single-choice and quiz questions keep one.
                var answers = new StackLayout();
                // The answer list and the result list both read QuestionItems; ShowQuestion and
                // ShowResult decide which of the two views is visible.
                answers.SetBinding(IsVisibleProperty, "ShowQuestion");
                answers.SetBinding(BindableLayout.ItemsSourceProperty, "QuestionItems");
                BindableLayout.SetItemTemplate(answers, new DataTemplate(() =>
                {
                    var chosen = new FontAwesomeIcon { Text = FontAwesomeIcon.FACheck, FontSize = 15, HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center };
                    chosen.SetBinding(IsVisibleProperty, "Selected");
                    var answer = new ButtonFrame { Padding = 15, HasShadow = false, SelectedBackgroundColor = Color.FromHex("#EAF7D9"), Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { Bound("Name"), chosen } } };
                    // The binding is two-way, so tapping the frame writes Selected back to the
                    // answer item, and the check icon bound to the same property follows it.
                    answer.SetBinding(ButtonFrame.SelectedProperty, "Selected", BindingMode.TwoWay);
                    answer.SetBinding(Frame.BorderColorProperty, "BorderColor");
                    return answer;
                }));
                var send = new Button { Text = AppEntries.LABEL_Answer, StyleClass = new List<string> { "Green" } };
                send.SetBinding(Button.CommandProperty, new Binding("AnswerQuestionCommand", source: pageViewModel));
                // "." sends the whole question view model, so the command can read which of its
                // items are selected.
                send.SetBinding(Button.CommandParameterProperty, ".");
                send.SetBinding(IsVisibleProperty, "ShowQuestion");

                // After answering: each answer's share, the right quiz answer checked.
                var results = new StackLayout();
                results.SetBinding(IsVisibleProperty, "ShowResult");
                results.SetBinding(BindableLayout.ItemsSourceProperty, "QuestionItems");
                BindableLayout.SetItemTemplate(results, new DataTemplate(() =>
                {
                    var right = new FontAwesomeIcon { Text = FontAwesomeIcon.FACheck, FontSize = 10, VerticalOptions = LayoutOptions.Center };
                    right.SetBinding(IsVisibleProperty, "QuizAnswer");
                    var name = Bound("Name");
                    name.HorizontalOptions = LayoutOptions.FillAndExpand;
                    // Bold percentage whose color comes from the item's ResultColor.
                    var share = Bound("Result", "{0} %");
                    share.FontAttributes = FontAttributes.Bold;
                    share.SetBinding(Label.TextColorProperty, "ResultColor");
                    var row = new Frame { Padding = 15, HasShadow = false, Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { right, name, share } } };
                    row.SetBinding(Frame.BorderColorProperty, "BorderColor");
                    return row;
                }));
                // The label text is joined with ": {0}", so a Participations value of 12 shows as
                // the label followed by ": 12".
                var participants = Bound("Participations", AppEntries.LABEL_Participants + ": {0}");
                participants.SetBinding(IsVisibleProperty, "ShowResult");

                // These two converter instances differ only in their selected color and share the
                // same grey for the unselected state.
                var likedColor = new SelectedColorConverter { SelectedColor = Color.FromHex("#B0E566"), UnselectedColor = Color.FromHex("#BBBBBB") };
                var dislikedColor = new SelectedColorConverter { SelectedColor = Color.FromHex("#E64150"), UnselectedColor = Color.FromHex("#BBBBBB") };
                var like = new FontAwesomeIcon { Text = FontAwesomeIcon.FAThumbsUp, FontSize = 25 };
                like.SetBinding(Label.TextColorProperty, new Binding("Liked", converter: likedColor));
                var dislike = new FontAwesomeIcon { Text = FontAwesomeIcon.FAThumbsDown, FontSize = 25 };
                dislike.SetBinding(Label.TextColorProperty, new Binding("Disliked", converter: dislikedColor));
                var report = new Label { Text = AppEntries.LABEL_ReportSurvey, FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)), HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center };
                // Like, dislike and report become tappable and invoke their commands on the page
                // view model; the counts next to them are plain labels.
                var votes = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    Children = { Tappable(like, "LikeSurveyCommand"), Bound("Likes"), Tappable(dislike, "DislikeSurveyCommand"), Bound("Dislikes"), Tappable(report, "ReportSurveyCommand") }
                };

                // The outer frame has no padding and the inner stack has a padding of 20, so the
                // scroll view reaches the frame's rounded edges while the content stays inset.
                return new Frame
                {
                    CornerRadius = 10,
                    Padding = 0,
                    HasShadow = true,
                    Content = new ScrollView { Content = new StackLayout { Padding = 20, Spacing = 15, Children = { creator, question, answers, send, results, participants, votes } } }
                };
            }
        }

        /// <summary>
        /// A report reason is the page's own reason button.
        /// </summary>
        private sealed class ReportReasonTemplate
        {
            public MiniSurveyParticipation root;
            public object[] parentValues;

            public object LoadDataTemplate()
            {
                // Reuses the page's reason-button template, and CreateContent builds one new
                // Button per call; root must be assigned first or this throws
                // NullReferenceException.
                return root.LoadDataTemplate().CreateContent();
            }
        }
    }
}
