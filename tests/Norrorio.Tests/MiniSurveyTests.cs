/*
 * Drives mini surveys both through the screen and through their view models directly: management
 * of one's own surveys, creating surveys and quizzes, taking part, results with their breaks, and
 * likes. The screen helpers locate elements by number relative to a known text, one before for the
 * tappable holder and one or two after for a share or state label. They therefore depend on the
 * order in which the screen prints elements. Tests that build view models directly check
 * validation, share rounding and like counts, and one of them compares request counts to prove
 * that nothing was sent.
 */
using System.Collections.Generic;
using System.Linq;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels;
using ResourcesApp;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    public class MiniSurveyTests
    {
        /// <summary>Taps what is printed right above the text: the frame, row or icon holder it sits in.</summary>
        static string TapAbove(string Text) => Run("tap " + (Find(Text) - 1));

        /// <summary>The first element with the text that comes after the element with Before.</summary>
        static int After(string Before, string Text) => Screen.Elements.First(e => e.Number > Find(Before) && e.Text.Contains(Text)).Number;

        /// <summary>The text printed right after the element with Text (an answer's share).</summary>
        static string Next(string Text) => Screen.Elements.First(e => e.Number == Find(Text) + 1).Text;

        /// <summary>The state of a listed survey: its name, the state's icon, then the state.</summary>
        static string StateOf(string Name) => Screen.Elements.First(e => e.Number == Find(Name) + 2).Text;

        /// <summary>
        /// Logs in, opens the survey management screen and taps element 1; callers then fill in the
        /// new survey form that this leads to.
        /// </summary>
        static string OpenNewSurvey()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("Mini surveys");
            return Run("tap 1");
        }

        [Fact]
        public void ManagementListsOwnSurveysInTheirStatesSharesAndDeletesAFinishedOne()
        {
            LogIn("ben@example.com");
            Run("menu");
            Tap("Mini surveys");
            var Page = Norrorio.App.App.CurrentNavigation.NavigationStack.Last();
            var Management = (MiniSurveyManagementViewModel)Page.BindingContext;
            // Setting ShowNewSurvey off and then on again runs on the main loop, and it must still
            // leave exactly one toolbar item, not one per toggle.
            MainLoop.Instance.Run(() => { Management.ShowNewSurvey = false; Management.ShowNewSurvey = true; });
            Assert.Single(Page.ToolbarItems);
            Assert.Equal("Active", StateOf("How do you take your coffee?"));
            Assert.Equal("Under review", StateOf("Do you like board games?"));
            Assert.Equal("Finished", StateOf("Which season do you like best?"));
            Assert.Equal("Blocked", StateOf("Where do you buy cheap watches?"));

            // Taps the holder of the first element with that icon code after the survey's name;
            // the last share request's URI must end with that survey's participation path.
            Run("tap " + (After("How do you take your coffee?", "<f064>") - 1));
            Assert.EndsWith("/vote/MiniSurvey/Participation/6f1c2a9e-0d4b-4c1e-9a51-3b7e2f0c1101", Share.Requests.Last().Uri);

            // The same pattern with the other icon code removes that survey from the list, while
            // the remaining surveys, including the finished one named here, stay listed.
            var Shown = Run("tap " + (After("Tea or coffee?", "<f2ed>") - 1));
            Assert.DoesNotContain("Tea or coffee?", Shown);
            Assert.Contains("Which season do you like best?", Shown);
        }

        [Fact]
        public void NewQuizSurveyIsListedActiveAndCanBeEnded()
        {
            OpenNewSurvey();
            Type("editor", "Which planet is the largest?");
            TapAbove("Quiz");
            // The answer entries are filled in by their element numbers because Type always finds
            // the first matching entry; Zip pairs each entry with one text in order.
            var Answers = Screen.Elements.Where(e => e.Text.StartsWith("entry \"Type an answer\"")).ToList();
            foreach (var (Entry, Text) in Answers.Zip(new[] { "Mars", "Jupiter", "Venus" }))
                Run("type " + Entry.Number + " " + Text);
            // Marks the radio printed after the second answer as the quiz's right answer.
            Run("tap " + After("Jupiter", "radio"));

            // Adding a survey returns to the management list, where the new survey is already
            // shown as active.
            var Shown = Tap("button Add");
            Assert.Contains("== (menu) Mini surveys ==", Shown);
            Assert.Contains("Which planet is the largest?", Shown);
            Assert.Equal("Active", StateOf("Which planet is the largest?"));

            // Tapping the holder of the icon with that code after the new survey changes its state
            // to Finished.
            Run("tap " + (After("Which planet is the largest?", "<f28d>") - 1));
            Assert.Equal("Finished", StateOf("Which planet is the largest?"));
        }

        [Fact]
        public void TakingPartShowsTheResultThenReportingAndSkippingEmptyTheCards()
        {
            LogIn("anna@example.com");
            Run("menu");
            var Shown = Tap("Take part in mini surveys");
            Assert.Contains("Ben", Shown);
            Assert.Contains("How do you take your coffee?", Shown);

            // Choosing an answer means tapping its holder; after answering, two participants are
            // shown, both with the chosen answer.
            TapAbove("With milk");
            Shown = Tap("button Answer");
            Assert.Contains("Participants: 2", Shown);
            Assert.Equal("100 %", Next("With milk"));
            Assert.Equal("0 %", Next("Black"));

            // Reporting removes the survey's card, so the next card, a quiz, is shown in its
            // place.
            Tap("Report survey");
            Shown = Tap("Advertising or spam");
            Assert.DoesNotContain("coffee", Shown);
            Assert.Contains("Quiz: What is the capital of Australia?", Shown);

            // Swiping the last card away leaves no cards, and the empty screen offers to create a
            // survey.
            Shown = Run("swipe " + Find("SwipeCardView") + " left");
            Assert.Contains("Create your own mini survey", Shown);
        }

        [Fact]
        public void ResultShowsEachAnswersShareAndTheFilterCyclesTheBreaks()
        {
            LogIn("ben@example.com");
            Run("menu");
            Tap("Mini surveys");
            var Shown = TapAbove("Which season do you like best?");
            Assert.Contains("Participants: 2", Shown);
            Assert.Equal("50 %", Next("Summer"));

            // Each tap on the filter's holder moves to the next break; the label after the filter,
            // the participant line and the Summer share are recorded at each step.
            var Seen = new List<string>();
            for (int i = 0; i < 6; i++)
            {
                TapAbove("<f0b0>");
                Seen.Add($"{Next("<f0b0>")}, {Screen.Elements.First(e => e.Text.StartsWith("Participants")).Text}, Summer {Next("Summer")}");
            }
            // Six taps walk through the gender values, then the age groups, then back to Total,
            // with each share recomputed for its group: one of the two participants chose Summer,
            // so the total reads 50 %.
            Assert.Equal(new[]
            {
                "Women, Participants: 1, Summer 100 %",
                "Men, Participants: 1, Summer 0 %",
                "Under 30, Participants: 0, Summer 0 %",
                "30 to 49, Participants: 1, Summer 100 %",
                "50 and over, Participants: 1, Summer 0 %",
                "Total, Participants: 2, Summer 50 %"
            }, Seen);

            // The tap on element 1 must produce a share request for this survey's participation
            // path.
            Run("tap 1");
            Assert.EndsWith("/vote/MiniSurvey/Participation/6f1c2a9e-0d4b-4c1e-9a51-3b7e2f0c1103", Share.Requests.Last().Uri);

            // Every question shows its own figures at once, not only the first.
            Run("back");
            TapAbove("How do you take your coffee?");
            Run("swipe " + Find("carousel") + " left");
            Assert.Equal("100 %", Next("Morning"));
            Assert.Equal("100 %", Next("Afternoon"));
        }

        [Fact]
        public void NewSurveyChecksEveryQuestionAndAnswerAndAQuizNeedsItsRightAnswer()
        {
            // The count is read first so the final assertion can prove that no create request was
            // sent while validation failed.
            var Before = Requests("/api/MiniSurvey/Create");
            var Survey = new MiniSurveyManagementNewSurveyViewModel();
            var First = Survey.Questions[0];

            // Creating an empty survey puts an error on the question, on each of its answers and
            // on the survey as a whole.
            Survey.CreateSurveyCommand.Execute(null);
            Assert.Equal(AppEntries.ERROR_MiniSurvey_NoQuestion, First.Error);
            Assert.All(First.QuestionItems, x => Assert.Equal(AppEntries.ERROR_MiniSurvey_NoAnswer, x.Error));
            Assert.Equal(AppEntries.ERROR_InvalidInput, Survey.Error);

            First.Name = "Best pet?";
            First.QuestionItems[0].Name = "Cat";
            First.QuestionItems[1].Name = "Dog";
            // An answer of only a space counts as missing, as the third answer's error below
            // shows.
            First.QuestionItems[2].Name = " ";
            First.Quiz = true;
            // A second, empty question is added before creating, so its own error is checked as
            // well.
            Survey.AddNewQuestionCommand.Execute(null);
            Survey.CreateSurveyCommand.Execute(null);
            // With the quiz on and no right answer marked, the question reports the missing quiz
            // answer rather than a missing question.
            Assert.Equal(AppEntries.ERROR_MiniSurvey_NoQuizAnswer, First.Error);
            Assert.Equal(new[] { null, null, AppEntries.ERROR_MiniSurvey_NoAnswer }, First.QuestionItems.Select(x => x.Error));
            Assert.Equal(AppEntries.ERROR_MiniSurvey_NoQuestion, Survey.Questions[1].Error);

            // The command is given 2 as its parameter; afterwards ShowQuestionDelete is false, as
            // asserted below.
            Survey.DeleteQuestionCommand.Execute(2);
            First.QuestionItems[2].Name = "Fish";
            First.QuestionItems[1].QuizAnswer = true;
            // With the blank answer filled in and one right answer marked, Validate on the first
            // question succeeds.
            Assert.True(First.Validate());
            Assert.False(Survey.ShowQuestionDelete);
            Assert.Equal(Before, Requests("/api/MiniSurvey/Create"));
        }

        [Fact]
        public void QuizMarksOneRightAnswerInEachQuestionAndMultipleChoiceEndsTheQuiz()
        {
            OpenNewSurvey();
            TapAbove("Quiz");
            // The radio numbers are read once; tapping the first and then the third leaves only
            // the third selected, so a question keeps a single right answer.
            var Radios = Screen.Elements.Where(e => e.Text.StartsWith("radio")).Select(e => e.Number).ToList();
            Run("tap " + Radios[0]);
            Run("tap " + Radios[2]);
            Assert.Equal(new[] { "radio ( ) ", "radio ( ) ", "radio (o) " }, Screen.Elements.Where(e => e.Text.StartsWith("radio")).Select(e => e.Text));

            // The element with that icon code adds a question, and the carousel is then swiped to
            // it.
            Run("tap " + Find("<f067>"));
            Run("swipe " + Find("carousel") + " left");
            TapAbove("Quiz");
            Run("tap " + Screen.Elements.First(e => e.Text.StartsWith("radio")).Number);
            // Marking an answer in the second question leaves the first question's choice, its
            // last radio, still selected.
            Run("swipe " + Find("carousel") + " right");
            Assert.Equal("radio (o) ", Screen.Elements.Where(e => e.Text.StartsWith("radio")).Last().Text);

            // Allowing multiple answers removes every radio and unchecks the quiz box printed just
            // before the Quiz label.
            var Shown = TapAbove("Allow multiple answers");
            Assert.DoesNotContain("radio", Shown);
            Assert.Equal("check [ ]", Screen.Elements.First(e => e.Number == Find("Quiz") - 1).Text);
        }

        [Fact]
        public void ResultSharesRoundAndABreakWithoutUserCountsSumsItsVotesUpToTheTotal()
        {
            // Three young participants answered a multiple-choice question: a woman chose A and B, two men B.
            var Question = new MiniSurveyResultQuestionViewModel(new MiniSurveyResultQuestion
            {
                Name = "Q",
                QuestionType = (int)MiniSurveyQuestionTypeEnum.MultipleChoice,
                QuestionItems = new List<MiniSurveyResultQuestionItem>
                {
                    new MiniSurveyResultQuestionItem { Name = "A", Votes = 1, Breaks = new Dictionary<int, int> { { 1, 1 }, { 3, 1 } } },
                    new MiniSurveyResultQuestionItem { Name = "B", Votes = 3, Breaks = new Dictionary<int, int> { { 1, 1 }, { 2, 2 }, { 3, 3 } } }
                }
            }, 3, new List<MiniSurveyResultBreak>
            {
                new MiniSurveyResultBreak { Values = new List<MiniSurveyResultBreakValue> { new MiniSurveyResultBreakValue { ID = 1, Name = "Women" }, new MiniSurveyResultBreakValue { ID = 2, Name = "Men" } } },
                new MiniSurveyResultBreak { Values = new List<MiniSurveyResultBreakValue> { new MiniSurveyResultBreakValue { ID = 3, Name = "Young" } } }
            }, new Dictionary<int, int> { { 1, 1 }, { 2, 2 } });

            // Break values 1 and 2 form the first break and 3 the second; the last dictionary
            // gives participant counts for 1 and 2 only, with none for 3.
            var Seen = new List<string>();
            for (int i = 0; i < 5; i++)
            {
                // The cycle runs Total, then each break value in order, so the fifth change lands
                // on Total again.
                Question.ChangeBreakCommand.Execute(null);
                Seen.Add($"{Question.SelectedBreak.Name} {Question.Participations}: " + string.Join(" ", Question.QuestionItems.Select(x => x.Result)));
            }
            // Total: A has 1 of 3 votes, shown as 33, and B 3 of 3, shown as 100. Men: A has no
            // entry for 2, so 0. Young has no participant count, so its participants come from its
            // votes, 1 + 3, held to the total of 3.
            Assert.Equal(new[] { "Total 3: 33 100", "Women 1: 100 100", "Men 2: 0 100", "Young 3: 33 100", "Total 3: 33 100" }, Seen);
        }

        [Fact]
        public void ResultLoadedAgainKeepsEachQuestionOnce()
        {
            LogIn("ben@example.com");
            var Result = new MiniSurveyResultViewModel();
            // Loading the same result twice must replace the questions rather than add to them, so
            // a single question remains.
            for (int i = 0; i < 2; i++)
            {
                MainLoop.Instance.Run(() => Result.LoadResult(103));
                // On a busy machine the answer may come after the screen's quiet time.
                while (Result.ShowLoading)
                    MainLoop.Instance.WaitIdle();
            }
            Assert.Single(Result.Questions);
        }

        [Fact]
        public void LikeAndDislikeToggleAndEveryCardOfTheSurveyFollows()
        {
            // Each card's survey starts liked, with 3 likes and 1 dislike; two cards belong to
            // survey 7 and the third to survey 8.
            MiniSurvey Survey(int ID, bool Liked) => new MiniSurvey { ID = ID, Creator = new MiniSurveyCreator { Nickname = "Ben" }, Liked = Liked, Likes = 3, Dislikes = 1 };
            MiniSurveyQuestion Question(int ID) => new MiniSurveyQuestion { ID = ID, Name = "Q", QuestionItems = new List<MiniSurveyQuestionItem>() };
            var Page = new MiniSurveyParticipationViewModel();
            var First = new MiniSurveyParticipationQuestionViewModel(Survey(7, true), Question(1));
            var Second = new MiniSurveyParticipationQuestionViewModel(Survey(7, true), Question(2));
            var Other = new MiniSurveyParticipationQuestionViewModel(Survey(8, true), Question(3));
            foreach (var Card in new[] { First, Second, Other })
                Page.Questions.Add(Card);
            string Votes(MiniSurveyParticipationQuestionViewModel Card) => $"{Card.Liked} {Card.Likes} {Card.Disliked} {Card.Dislikes}";

            // Liking an already liked survey takes the like back, and likes drop to 2 on every
            // card of survey 7, including the card that was not tapped.
            Page.LikeSurveyCommand.Execute(First);
            Assert.Equal("False 2 False 1", Votes(Second));
            // A dislike given on the second card shows on the first card too, as 2 dislikes.
            Page.DislikeSurveyCommand.Execute(Second);
            Assert.Equal("False 2 True 2", Votes(First));
            // Liking again takes the dislike back and restores the 3 likes.
            Page.LikeSurveyCommand.Execute(First);
            Assert.Equal("True 3 False 1", Votes(Second));
            // The first dislike also takes back the like and the second takes back the dislike,
            // leaving neither vote, while survey 8 keeps its own values.
            Page.DislikeSurveyCommand.Execute(First);
            Page.DislikeSurveyCommand.Execute(First);
            Assert.Equal("False 2 False 1", Votes(First));
            Assert.Equal("True 3 False 1", Votes(Other));
        }
    }
}
