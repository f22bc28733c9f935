/*
 * Drives the survey participation screen: LoadQuestions fetches surveys and flattens them into one
 * list of question cards, and the commands built in the constructor answer, vote on or report the
 * card passed to them. Each card is a MiniSurveyParticipationQuestionViewModel built from its
 * survey and one question. Its item view models listen to the card's PropertyChanged to refresh
 * their border color, and the card listens to their SelectionChanged to keep single-choice and
 * quiz questions to one chosen item. The five Show flags pick which panel the view shows, and
 * every failed server call ends in ShowFailure. ReportedMiniSurveyID carries the survey from
 * ShowReport to the later ReportSurvey call.
 */
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using ResourcesApp;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels
{
    /// <summary>
    /// The participation screen: one card for each unanswered question of other members' active
    /// surveys. A card is answered, liked or disliked, swiped away or its survey reported.
    /// </summary>
    public class MiniSurveyParticipationViewModel : ViewModelBase
    {
        /// <summary>
        /// Each command wraps a Task-returning method in an async lambda, and the command does not
        /// wait for it, so the Show flags are the only sign of progress.
        /// </summary>
        public MiniSurveyParticipationViewModel()
        {
            AnswerQuestionCommand = new Command<MiniSurveyParticipationQuestionViewModel>(async Q => await AnswerQuestion(Q));
            LikeSurveyCommand = new Command<MiniSurveyParticipationQuestionViewModel>(async Q => await Vote(Q, true));
            DislikeSurveyCommand = new Command<MiniSurveyParticipationQuestionViewModel>(async Q => await Vote(Q, false));
            ReportSurveyCommand = new Command<MiniSurveyParticipationQuestionViewModel>(async Q => await ShowReport(Q));
            // Takes only the reason ID from the view; the survey comes from ReportedMiniSurveyID,
            // which ShowReport set earlier.
            ReportSurveyWithReasonCommand = new Command<Int32>(async ReasonID => await ReportSurvey(ReasonID));
            HideReportReasonsCommand = new Command(() => ShowReportReasons = false);
        }

        public ObservableCollection<MiniSurveyParticipationQuestionViewModel> Questions { get; } = new ObservableCollection<MiniSurveyParticipationQuestionViewModel>();

        public ObservableCollection<MiniSurveyParticipationReportReasonViewModel> ReportReasons { get; } = new ObservableCollection<MiniSurveyParticipationReportReasonViewModel>();

        /// <summary>
        /// Panel flags switched together by LoadQuestions, QuestionSwiped and ShowFailure;
        /// ShowLoading only brackets the server calls in LoadQuestions and AnswerQuestion.
        /// </summary>
        private Boolean _ShowQuestions, _ShowLoading, _ShowNoSurveys, _ShowError, _ShowReportReasons;
        public Boolean ShowQuestions { get => _ShowQuestions; set => Set(ref _ShowQuestions, value); }
        public Boolean ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public Boolean ShowNoSurveys { get => _ShowNoSurveys; set => Set(ref _ShowNoSurveys, value); }
        public Boolean ShowError { get => _ShowError; set => Set(ref _ShowError, value); }
        public Boolean ShowReportReasons { get => _ShowReportReasons; set => Set(ref _ShowReportReasons, value); }

        // The survey whose report reasons are shown.
        private Int32 ReportedMiniSurveyID;

        public ICommand AnswerQuestionCommand { get; private set; }
        public ICommand LikeSurveyCommand { get; private set; }
        public ICommand DislikeSurveyCommand { get; private set; }
        public ICommand ReportSurveyCommand { get; private set; }
        public ICommand ReportSurveyWithReasonCommand { get; private set; }
        public ICommand HideReportReasonsCommand { get; private set; }

        /// <summary>
        /// async void, so the page can start it without awaiting. The old cards are cleared only
        /// after a successful response, so a failed load leaves them in Questions while ShowFailure
        /// hides them. Surveys keep the server's order and each survey's questions are sorted by
        /// Order: survey S1 with questions ordered 2, 1 followed by S2 with one question gives
        /// cards S1-Q1, S1-Q2, S2-Q1.
        /// </summary>
        public async void LoadQuestions()
        {
            ShowLoading = true;
            var Response = await MiniSurveyController.GetSurveys();
            ShowLoading = false;
            if (Response.Success == false || Response.StatusCode != HttpStatusCode.OK)
            {
                ShowFailure();
                return;
            }
            Questions.Clear();
            foreach (var MS in Response.Data)
            {
                foreach (var Q in MS.Questions.OrderBy(x => x.Order))
                {
                    Questions.Add(new MiniSurveyParticipationQuestionViewModel(MS, Q));
                }
            }
            // A response with no surveys, or only surveys without questions, gives zero cards and
            // shows the no-surveys panel instead of an empty card stack.
            ShowQuestions = Questions.Count > 0;
            ShowNoSurveys = Questions.Count == 0;
        }

        /// <summary>
        /// A card swiped away unanswered is skipped. After the last card the screen offers to
        /// create an own survey.
        /// </summary>
        public void QuestionSwiped(MiniSurveyParticipationQuestionViewModel Q)
        {
            // An answered card keeps Skipped false; only swiping an unanswered card marks it.
            Q.Skipped = Q.Answered == false;
            // Compared by reference with the last card; on an empty list LastOrDefault gives null,
            // which matches no card.
            if (Q == Questions.LastOrDefault())
            {
                ShowQuestions = false;
                ShowNoSurveys = true;
            }
        }

        /// <summary>
        /// Sends the chosen items. The card is then replaced by one made from the counted survey,
        /// answered, with the same items chosen, so it shows the result.
        /// </summary>
        private async Task AnswerQuestion(MiniSurveyParticipationQuestionViewModel Q)
        {
            // The selection lives on the item view models; with none selected the method returns
            // without sending anything or touching the flags.
            var Chosen = Q.QuestionItems.Where(x => x.Selected).ToList();
            if (Chosen.Count == 0)
            {
                return;
            }
            ShowLoading = true;
            // Only the question ID and the IDs of the chosen items are sent.
            var Response = await MiniSurveyController.AnswerQuestion(new MiniSurveyQuestion() { ID = Q.ID, QuestionItems = Chosen.Select(x => new MiniSurveyQuestionItem() { ID = x.ID }).ToList() });
            ShowLoading = false;
            if (Response.Success == false || Response.StatusCode != HttpStatusCode.OK)
            {
                ShowFailure();
                return;
            }
            // The response carries the whole survey with its current counts; First throws
            // InvalidOperationException if it holds no question with this ID. The new card's items
            // take QuestionVotes from the response's participations, so their Result percentages
            // use the returned numbers.
            var Answered = new MiniSurveyParticipationQuestionViewModel(Response.Data, Response.Data.Questions.First(x => x.ID == Q.ID));
            foreach (var Item in Answered.QuestionItems)
            {
                // SetSelected restores the choice without raising SelectionChanged, so the
                // single-choice handler does not run while the items are being restored.
                Item.SetSelected(Chosen.Any(x => x.ID == Item.ID));
            }
            // Set after the items are restored, so the card switches to its result view with the
            // choice in place; the items re-raise BorderColor on this change.
            Answered.Answered = true;
            // Replacing by index keeps the card's position and raises a Replace change, so the
            // view swaps the card; if Q is no longer in Questions, IndexOf gives -1 and the
            // indexer throws.
            Questions[Questions.IndexOf(Q)] = Answered;
        }

        /// <summary>
        /// Like and dislike toggle: the same vote again takes it back, the other vote replaces it.
        /// Every card of the survey shows the new vote.
        /// </summary>
        private async Task Vote(MiniSurveyParticipationQuestionViewModel Q, Boolean Like)
        {
            // Both new flags come from the tapped card before any card changes. Example: Q.Liked
            // true and Like true give Liked false and Disliked false, taking the like back;
            // Q.Disliked true and Like true give Liked true and Disliked false, swapping the vote.
            var Liked = Like && Q.Liked == false;
            var Disliked = Like == false && Q.Disliked == false;
            foreach (var Card in Questions.Where(x => x.MiniSurveyID == Q.MiniSurveyID))
            {
                // Each card moves its counts by the new flag minus its old flag: with Likes 5 and
                // Liked true, taking the like back gives 5 + 0 - 1 = 4; swapping a dislike for a
                // like adds 1 to Likes and takes 1 from Dislikes.
                Card.Likes += (Liked ? 1 : 0) - (Card.Liked ? 1 : 0);
                Card.Dislikes += (Disliked ? 1 : 0) - (Card.Disliked ? 1 : 0);
                Card.Liked = Liked;
                Card.Disliked = Disliked;
            }
            // The cards change before the request is sent, and the request carries the new pair of
            // flags rather than a change in counts.
            await MiniSurveyController.LikeSurvey(new MiniSurvey() { ID = Q.MiniSurveyID, Liked = Liked, Disliked = Disliked });
        }

        /// <summary>
        /// Shows the report reasons for the card's survey; they are loaded once.
        /// </summary>
        private async Task ShowReport(MiniSurveyParticipationQuestionViewModel Q)
        {
            // Stored first, so ReportSurvey, run later by a separate command, reports this card's
            // survey.
            ReportedMiniSurveyID = Q.MiniSurveyID;
            // Reasons are cached in ReportReasons; a failed load leaves the list empty, so the
            // panel stays hidden and the next report tries the load again.
            if (ReportReasons.Count == 0)
            {
                var Response = await MiniSurveyController.GetReportReasons();
                if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
                {
                    foreach (var RR in Response.Data)
                    {
                        ReportReasons.Add(new MiniSurveyParticipationReportReasonViewModel(RR));
                    }
                }
            }
            ShowReportReasons = ReportReasons.Count > 0;
        }

        /// <summary>
        /// Reports the survey with the chosen reason; the cards load again without it.
        /// </summary>
        private async Task ReportSurvey(Int32 ReasonID)
        {
            // The panel closes before the request, whatever its outcome.
            ShowReportReasons = false;
            var Response = await MiniSurveyController.ReportSurvey(new MiniSurveyReport() { MiniSurveyID = ReportedMiniSurveyID, ReportReasonID = ReasonID });
            if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
            {
                // LoadQuestions is async void, so this method returns before the reload finishes.
                LoadQuestions();
            }
            else
            {
                ShowFailure();
            }
        }

        /// <summary>
        /// Hides both card panels and shows the error; ShowLoading is left alone because the
        /// callers have already cleared it.
        /// </summary>
        private void ShowFailure()
        {
            ShowQuestions = false;
            ShowNoSurveys = false;
            ShowError = true;
        }
    }

    /// <summary>
    /// One question card that also carries the survey-wide data it shows: survey ID, creator, like
    /// state and counts, and participations. Each card of the same survey holds its own copy of
    /// these values, which is why Vote updates every matching card.
    /// </summary>
    public class MiniSurveyParticipationQuestionViewModel : MiniSurveyQuestion, INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves QuestionItems and Creator null.
        /// </summary>
        public MiniSurveyParticipationQuestionViewModel()
        {
        }

        public MiniSurveyParticipationQuestionViewModel(MiniSurvey MS, MiniSurveyQuestion Q)
        {
            MiniSurveyID = MS.ID;
            Creator = new MiniSurveyParticipationCreatorViewModel(MS.Creator);
            QuestionItems = new ObservableCollection<MiniSurveyParticipationQuestionItemViewModel>();
            ID = Q.ID;
            // Quiz questions get the localized quiz label in front of the name; names arrive
            // HTML-encoded and are decoded for display, so &amp; becomes &.
            if (Q.QuestionType == (int)MiniSurveyQuestionTypeEnum.Quiz)
            {
                Name = $"{AppEntries.LABEL_Quiz}: {WebUtility.HtmlDecode(Q.Name)}";
            }
            else
            {
                Name = WebUtility.HtmlDecode(Q.Name);
            }
            Order = Q.Order;
            QuestionType = Q.QuestionType;
            Liked = MS.Liked == true;
            Disliked = MS.Disliked == true;
            Likes = MS.Likes;
            Dislikes = MS.Dislikes;
            Participations = MS.Participations;
            foreach (var QI in Q.QuestionItems)
            {
                var viewModel = new MiniSurveyParticipationQuestionItemViewModel(QI, this);
                // Each item divides its Votes by the survey's participations rather than by a
                // per-question total: 3 votes with 12 participations give a Result of 25.
                viewModel.QuestionVotes = MS.Participations;
                QuestionItems.Add(viewModel);
                // Subscribed after the item is built, so the item's initial Selected = false never
                // reaches this handler.
                viewModel.SelectionChanged += QuestionItemSelectionChanged;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// For single-choice and quiz questions, choosing one item clears all the others.
        /// SetSelected raises no SelectionChanged, so clearing does not re-enter this handler. It
        /// also runs when an item is deselected, which only clears items that are already clear.
        /// </summary>
        void QuestionItemSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (QuestionType == (int)MiniSurveyQuestionTypeEnum.SingleChoice ||
                QuestionType == (int)MiniSurveyQuestionTypeEnum.Quiz)
            {
                foreach (var field in QuestionItems.Where(x => x.ID != e.ItemID))
                {
                    field.SetSelected(false);
                }
            }
        }

        public int MiniSurveyID { get; set; }

        public MiniSurveyParticipationCreatorViewModel Creator { get; set; }

        private Boolean _Answered;
        /// <summary>
        /// Also raises ShowQuestion and ShowResult, which derive from it; the item view models
        /// watch this name to refresh BorderColor.
        /// </summary>
        public Boolean Answered
        {
            get { return _Answered; }
            set
            {
                if (value != _Answered)
                {
                    _Answered = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Answered"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowQuestion"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowResult"));
                }
            }
        }

        private Boolean _Skipped;
        /// <summary>
        /// Set by QuestionSwiped and raised only when the value changes.
        /// </summary>
        public Boolean Skipped
        {
            get { return _Skipped; }
            set
            {
                if (value != _Skipped)
                {
                    _Skipped = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Skipped"));
                }
            }
        }

        public Boolean ShowQuestion
        {
            get
            {
                return Answered == false;
            }
        }
        public Boolean ShowResult
        {
            get
            {
                return Answered == true;
            }
        }
        public ObservableCollection<MiniSurveyParticipationQuestionItemViewModel> QuestionItems
        {
            get;
            set;
        }

        private Boolean _Liked;
        public Boolean Liked
        {
            get { return _Liked; }
            set
            {
                if (value != _Liked)
                {
                    _Liked = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Liked"));
                }
            }
        }

        private Boolean _Disliked;
        public Boolean Disliked
        {
            get { return _Disliked; }
            set
            {
                if (value != _Disliked)
                {
                    _Disliked = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Disliked"));
                }
            }
        }

        private Int32 _Likes;
        /// <summary>
        /// Also raises LikesSum, which depends on Likes and Dislikes.
        /// </summary>
        public Int32 Likes
        {
            get { return _Likes; }
            set
            {
                if (value != _Likes)
                {
                    _Likes = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Likes"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LikesSum"));
                }
            }
        }

        private Int32 _Dislikes;
        public Int32 Dislikes
        {
            get { return _Dislikes; }
            set
            {
                if (value != _Dislikes)
                {
                    _Dislikes = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Dislikes"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LikesSum"));
                }
            }
        }

        /// <summary>
        /// Net score: 5 likes and 2 dislikes give 3, and more dislikes than likes give a negative
        /// value.
        /// </summary>
        public Int32 LikesSum
        {
            get { return _Likes - Dislikes; }
        }

        private Int32 _Participations;
        public Int32 Participations
        {
            get { return _Participations; }
            set
            {
                if (value != _Participations)
                {
                    _Participations = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Participations"));
                }
            }
        }

        /// <summary>
        /// This setter and the three after it raise PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        private Boolean _ShowQuizAnimation;
        public Boolean ShowQuizAnimation
        {
            get { return _ShowQuizAnimation; }
            set
            {
                _ShowQuizAnimation = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowQuizAnimation"));
            }
        }

        private String _QuizAnimationResource = String.Empty;
        public String QuizAnimationResource
        {
            get { return _QuizAnimationResource; }
            set
            {
                _QuizAnimationResource = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("QuizAnimationResource"));
            }
        }

        private Boolean _IsInterceptionPage;
        public Boolean IsInterceptionPage
        {
            get { return _IsInterceptionPage; }
            set
            {
                _IsInterceptionPage = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsInterceptionPage"));
            }
        }

        private Int32 _InterceptionPageType;
        public Int32 InterceptionPageType
        {
            get { return _InterceptionPageType; }
            set
            {
                _InterceptionPageType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InterceptionPageType"));
            }
        }
    }

    /// <summary>
    /// One answer option of a card. It keeps a reference to its card for the question type and
    /// answered state, and subscribes to the card's PropertyChanged in the constructor.
    /// </summary>
    public class MiniSurveyParticipationQuestionItemViewModel : MiniSurveyQuestionItem, INotifyPropertyChanged
    {
        public MiniSurveyParticipationQuestionItemViewModel(MiniSurveyQuestionItem QI, MiniSurveyParticipationQuestionViewModel Q)
        {
            ID = QI.ID;
            Name = WebUtility.HtmlDecode(QI.Name);
            Order = QI.Order;
            Votes = QI.Votes;
            Selected = false;
            QuizAnswer = QI.QuizAnswer;
            _Question = Q;
            Q.PropertyChanged += QuestionPropertyChanged;
        }

        /// <summary>
        /// Only Answered matters, because BorderColor depends on it for quiz questions.
        /// </summary>
        void QuestionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Answered"))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BorderColor"));
            }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        private Boolean _Selected;
        /// <summary>
        /// The view binds to this setter; it raises SelectionChanged so the card can clear the
        /// other items. Changes made in code go through SetSelected, which skips that event.
        /// </summary>
        public Boolean Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BorderColor"));
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(ID));
                }
            }
        }

        private Int32 _QuestionVotes;
        /// <summary>
        /// Also raises Result, which divides by this value.
        /// </summary>
        public Int32 QuestionVotes
        {
            get { return _QuestionVotes; }
            set
            {
                if (_QuestionVotes != value)
                {
                    _QuestionVotes = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("QuestionVotes"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Result"));
                }
            }
        }

        public void SetSelected(Boolean value)
        {
            if (_Selected != value)
            {
                _Selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BorderColor"));
            }
        }

        /// <summary>
        /// Percent of QuestionVotes, rounded with Math.Round's default round-half-to-even: 1 of 8
        /// is 12.5 and gives 12, 3 of 8 is 37.5 and gives 38. With QuestionVotes at 0 it returns 0
        /// instead of dividing by zero.
        /// </summary>
        public Double Result
        {
            get
            {
                if (QuestionVotes > 0)
                {
                    return Math.Round(((Double)Votes / (Double)QuestionVotes) * 100);
                }
                else
                {
                    return 0;
                }
            }
        }

        private MiniSurveyParticipationQuestionViewModel _Question;

        /// <summary>
        /// Only a wrong option of a quiz gets the first color; every other option, in a quiz or
        /// not, gets the second.
        /// </summary>
        public Color ResultColor
        {
            get
            {
                if (_Question.QuestionType == (int)MiniSurveyQuestionTypeEnum.Quiz
                    && QuizAnswer == false)
                {
                    return Color.FromHex("#E64150");
                }
                else
                {
                    return Color.FromHex("#B0E566");
                }
            }
        }

        /// <summary>
        /// Selection wins over everything. Unselected options of an answered quiz show the same two
        /// colors as ResultColor, by correctness; all other options use the default color.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                if (Selected == true)
                {
                    return Color.FromHex("#007369");
                }
                else if (_Question.Answered == true && _Question.QuestionType == (int)MiniSurveyQuestionTypeEnum.Quiz)
                {
                    if (QuizAnswer == true)
                    {
                        return Color.FromHex("#B0E566");
                    }
                    else
                    {
                        return Color.FromHex("#E64150");
                    }
                }
                else
                {
                    return Color.Default;
                }
            }
        }

    }

    /// <summary>
    /// A selectable report reason holding only ID and Name; Selected raises SelectionChanged, while
    /// SetSelected changes the value without that event.
    /// </summary>
    public class MiniSurveyParticipationReportReasonViewModel : INotifyPropertyChanged
    {
        public MiniSurveyParticipationReportReasonViewModel(MiniSurveyReportReason RR)
        {
            ID = RR.ID;
            Name = RR.Name;
        }

        public Int32 ID { get; set; }

        public String Name { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        private Boolean _Selected;
        public Boolean Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected"));
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(ID));
                }
            }
        }

        public void SetSelected(Boolean value)
        {
            if (_Selected != value)
            {
                _Selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected"));
            }
        }
    }

    public class MiniSurveyParticipationCreatorViewModel : MiniSurveyCreator
    {
        /// <summary>
        /// Copies the creator's ID, avatar and nickname and adds display helpers on top.
        /// </summary>
        public MiniSurveyParticipationCreatorViewModel(MiniSurveyCreator MSC)
        {
            ID = MSC.ID;
            Avatar = MSC.Avatar;
            Nickname = MSC.Nickname;
        }

        /// <summary>
        /// Joins the APIUrl setting, api/Account/Avatar/ and the avatar value, so the setting needs
        /// a trailing slash for the path to join; empty when there is no avatar.
        /// </summary>
        public String AvatarUrl
        {
            get
            {
                if (HasAvatar)
                {
                    return $"{NorrorioService.GetSettingsValue("APIUrl")}api/Account/Avatar/{Avatar}";
                }
                return String.Empty;
            }
        }
        public Boolean HasAvatar
        {
            get
            {
                return String.IsNullOrEmpty(Avatar) == false;
            }
        }
        /// <summary>
        /// The inverse of HasAvatar, for bindings that need the opposite value.
        /// </summary>
        public Boolean HasNoAvatar
        {
            get
            {
                return String.IsNullOrEmpty(Avatar);
            }
        }
    }

    /// <summary>
    /// Carries the ID of the item whose selection changed. Declared in this namespace, it takes
    /// precedence here over Xamarin.Forms' own SelectionChangedEventArgs wherever the name is used
    /// unqualified.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(Int32 ItemID)
        {
            this.ItemID = ItemID;
        }

        public Int32 ItemID { get; set; }
    }
}
