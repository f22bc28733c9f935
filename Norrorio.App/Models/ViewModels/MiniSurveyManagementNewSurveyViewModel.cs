/*
 * Builds a new mini survey as a tree of view models: the survey holds numbered questions, and each
 * question holds three numbered answers that point back to it. Adding and deleting keep Order
 * running from 1 without gaps, and they raise the properties that show or hide the add and delete
 * buttons. Create validates every question, sends the questions mapped to MiniSurveyQuestion
 * objects, and pops the page only on an OK answer; otherwise ShowError is set. Quiz and multiple
 * choice switch each other off, and within a question the answers' setters keep at most one marked
 * as right.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels
{
    /// <summary>
    /// A new mini survey: up to five questions, each with three answers. Create checks every
    /// question and answer, sends the survey and goes back to the page it came from.
    /// </summary>
    public class MiniSurveyManagementNewSurveyViewModel : ViewModelBase
    {
        /// <summary>
        /// The limit works through ShowNewQuestion, which hides the add button; AddNewQuestion
        /// itself does not compare against it.
        /// </summary>
        public const int MaxQuestions = 5;

        private bool _ShowLoading, _ShowError;
        private string _Error;

        public ObservableCollection<MiniSurveyManagementNewSurveyQuestionViewModel> Questions { get; } = new ObservableCollection<MiniSurveyManagementNewSurveyQuestionViewModel>();
        /// <summary>
        /// These two values are computed, not stored, so QuestionsChanged must raise them after
        /// every add or delete.
        /// </summary>
        public bool ShowNewQuestion => Questions.Count < MaxQuestions;
        public bool ShowQuestionDelete => Questions.Count > 1;
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }

        public ICommand AddNewQuestionCommand { get; }
        public ICommand DeleteQuestionCommand { get; }
        public ICommand CreateSurveyCommand { get; }

        public MiniSurveyManagementNewSurveyViewModel()
        {
            AddNewQuestionCommand = new Command(AddNewQuestion);
            DeleteQuestionCommand = new Command<int>(DeleteQuestion);
            CreateSurveyCommand = new Command(async () => await CreateSurvey());
            // The survey starts with one question, so the delete button stays hidden until a
            // second question is added.
            AddNewQuestion();
        }

        private void AddNewQuestion()
        {
            // Count + 1 gives the next Order, which only holds because deleting renumbers the
            // rest.
            Questions.Add(new MiniSurveyManagementNewSurveyQuestionViewModel(Questions.Count + 1));
            QuestionsChanged();
        }

        private void DeleteQuestion(int Order)
        {
            // Order comes from the row's own question, so a match is expected.
            Questions.Remove(Questions.First(x => x.Order == Order));
            // Renumbers from 1: deleting 2 from the orders 1, 2, 3 leaves 1, 3, which become 1, 2.
            for (int i = 0; i < Questions.Count; i++)
                Questions[i].Order = i + 1;
            QuestionsChanged();
        }

        private void QuestionsChanged()
        {
            OnPropertyChanged(nameof(ShowNewQuestion));
            OnPropertyChanged(nameof(ShowQuestionDelete));
        }

        private async Task CreateSurvey()
        {
            // Every question is checked, so all errors show at once.
            var Valid = Questions.Aggregate(true, (All, Question) => Question.Validate() & All);
            // Error is null when everything is valid. A failed request is shown through ShowError
            // instead.
            Error = Valid ? null : AppEntries.ERROR_InvalidInput;
            if (!Valid)
                return;

            ShowLoading = true;
            // Validation has just ensured that every name is non-blank, so the Trim calls in
            // ToQuestion have text to work on.
            var Response = await MiniSurveyController.CreateSurvey(new MiniSurvey { Questions = Questions.Select(x => x.ToQuestion()).ToList() });
            ShowLoading = false;
            // Both a successful response and status 200 are needed; anything else shows the error
            // and keeps the page open.
            if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
            {
                await App.CurrentNavigation.PopAsync();
            }
            else
            {
                ShowError = true;
            }
        }
    }

    /// <summary>
    /// One question: its text, whether it allows multiple answers or is a quiz (one excludes the
    /// other) and its three answers, of which a quiz marks one as right.
    /// </summary>
    public class MiniSurveyManagementNewSurveyQuestionViewModel : ViewModelBase
    {
        /// <summary>
        /// Every question gets exactly this many answers, numbered 1 to 3, in its constructor.
        /// </summary>
        public const int AnswerCount = 3;

        private int _Order;
        private string _Name, _Error;
        private bool _Multiplechoice, _Quiz;

        public int Order { get => _Order; set => Set(ref _Order, value); }
        public string Name { get => _Name; set => Set(ref _Name, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }
        public ObservableCollection<MiniSurveyManagementNewSurveyQuestionItemViewModel> QuestionItems { get; } = new ObservableCollection<MiniSurveyManagementNewSurveyQuestionItemViewModel>();

        public bool Multiplechoice
        {
            get => _Multiplechoice;
            set
            {
                // The value is set first, and only true clears the other flag. Setting Quiz to
                // false does not call back here, so there is no loop.
                Set(ref _Multiplechoice, value);
                if (value)
                    Quiz = false;
            }
        }

        public bool Quiz
        {
            get => _Quiz;
            set
            {
                // Mirror of Multiplechoice: Quiz = true sets Multiplechoice to false, and that
                // false value stops the chain.
                Set(ref _Quiz, value);
                if (value)
                    Multiplechoice = false;
            }
        }

        public MiniSurveyManagementNewSurveyQuestionViewModel(int Order)
        {
            this.Order = Order;
            // Each answer gets its number and this question, so that marking a quiz answer can
            // reach its siblings.
            for (int i = 1; i <= AnswerCount; i++)
                QuestionItems.Add(new MiniSurveyManagementNewSurveyQuestionItemViewModel(i, this));
        }

        /// <summary>
        /// Only one answer of a question is the right one: marking it unmarks the others.
        /// </summary>
        internal void QuizAnswerMarked(MiniSurveyManagementNewSurveyQuestionItemViewModel Item)
        {
            // Setting the others to false does not call back into this method, since only true
            // triggers it.
            foreach (var Other in QuestionItems.Where(x => x != Item))
                Other.QuizAnswer = false;
        }

        /// <summary>
        /// Sets the errors of the question and its answers; true when there is none.
        /// </summary>
        public bool Validate()
        {
            // Each question shows one message, chosen in order: a missing question text first,
            // then a quiz with no marked answer.
            if (string.IsNullOrWhiteSpace(Name))
                Error = AppEntries.ERROR_MiniSurvey_NoQuestion;
            else if (Quiz && !QuestionItems.Any(x => x.QuizAnswer))
                Error = AppEntries.ERROR_MiniSurvey_NoQuizAnswer;
            else
                Error = null;
            // The answers are checked even when the question already has an error, so all the
            // messages show at once.
            foreach (var Item in QuestionItems)
                Item.Error = string.IsNullOrWhiteSpace(Item.Name) ? AppEntries.ERROR_MiniSurvey_NoAnswer : null;
            // True only when the question and all three of its answers have no error.
            return Error == null && QuestionItems.All(x => x.Error == null);
        }

        public MiniSurveyQuestion ToQuestion()
        {
            // Quiz takes precedence, then multiple choice, otherwise single choice. QuizAnswer is
            // sent only for a quiz, so marks left over from an unchecked quiz are dropped.
            return new MiniSurveyQuestion
            {
                Name = Name.Trim(),
                Order = Order,
                QuestionType = (int)(Quiz ? MiniSurveyQuestionTypeEnum.Quiz : Multiplechoice ? MiniSurveyQuestionTypeEnum.MultipleChoice : MiniSurveyQuestionTypeEnum.SingleChoice),
                QuestionItems = QuestionItems.Select(x => new MiniSurveyQuestionItem { Name = x.Name.Trim(), Order = x.Order, QuizAnswer = Quiz && x.QuizAnswer }).ToList()
            };
        }
    }

    /// <summary>
    /// One answer of a question. It keeps its question so that marking it as the quiz answer can
    /// unmark the others.
    /// </summary>
    public class MiniSurveyManagementNewSurveyQuestionItemViewModel : ViewModelBase
    {
        private readonly MiniSurveyManagementNewSurveyQuestionViewModel Question;
        private string _Name, _Error;
        private bool _QuizAnswer;

        public int Order { get; }
        public string PlaceholderText => AppEntries.TEXT_MiniSurvey_AnswerPlaceholder;
        public string Name { get => _Name; set => Set(ref _Name, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }

        public bool QuizAnswer
        {
            get => _QuizAnswer;
            set
            {
                // Returning on an unchanged value avoids a second notification and a repeated call
                // to the question.
                if (value == _QuizAnswer)
                    return;
                Set(ref _QuizAnswer, value);
                // Only marking calls the question; unmarking affects this answer alone.
                if (value)
                    Question.QuizAnswerMarked(this);
            }
        }

        public MiniSurveyManagementNewSurveyQuestionItemViewModel(int Order, MiniSurveyManagementNewSurveyQuestionViewModel Question)
        {
            this.Order = Order;
            this.Question = Question;
        }
    }
}
