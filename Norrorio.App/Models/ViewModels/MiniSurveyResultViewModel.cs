/*
 * Shows the result of one survey: LoadResult fetches it, stores it in Result and builds one
 * MiniSurveyResultQuestionViewModel for each question, each holding
 * MiniSurveyResultQuestionItemViewModel children. A question offers a list of breaks, a Total
 * entry with ID -1 followed by the values of every break, and ChangeBreakCommand steps through
 * them. The question's Participations and each item's Result are recomputed for the selected
 * break, and the items re-raise Result when their question raises SelectedBreak.
 * ShareSurveyCommand shares a participation link built from the survey's GUID.
 */
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using ResourcesApp;
using System;
using System.Collections.Generic;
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
    public class MiniSurveyResultViewModel : INotifyPropertyChanged
    {
        public MiniSurveyResultViewModel()
        {
            ShareSurveyCommand = new Command(ShareSurvey);
        }

        Boolean _ShowLoading;
        public Boolean ShowLoading
        {
            get { return _ShowLoading; }
            set
            {
                if (value != _ShowLoading)
                {
                    _ShowLoading = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowLoading"));
                }
            }
        }

        Boolean _ShowResult;
        public Boolean ShowResult
        {
            get { return _ShowResult; }
            set
            {
                if (value != _ShowResult)
                {
                    _ShowResult = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowResult"));
                }
            }
        }

        Boolean _ShowError;
        public Boolean ShowError
        {
            get { return _ShowError; }
            set
            {
                if (value != _ShowError)
                {
                    _ShowError = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowError"));
                }
            }
        }

        MiniSurveyResult _Result;
        public MiniSurveyResult Result
        {
            get { return _Result; }
            set
            {
                if (value != _Result)
                {
                    _Result = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Result"));
                }
            }
        }

        ObservableCollection<MiniSurveyResultQuestionViewModel> _Questions = new ObservableCollection<MiniSurveyResultQuestionViewModel>();
        public ObservableCollection<MiniSurveyResultQuestionViewModel> Questions
        {
            get { return _Questions; }
            set
            {
                if (value != _Questions)
                {
                    _Questions = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Questions"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand ShareSurveyCommand { get; private set; }
        /// <summary>
        /// Needs a loaded Result: before LoadResult succeeds, Result is null and reading its GUID
        /// throws NullReferenceException. The share sheet is opened without awaiting.
        /// </summary>
        private void ShareSurvey()
        {
            String MS_url = NorrorioService.GetSettingsValue("NorrorioVoteURL") + "MiniSurvey/Participation/" + Result.MiniSurveyGUID.ToString();
            Share.RequestAsync(new ShareTextRequest() { Uri = MS_url });
        }

        /// <summary>
        /// The caller cannot await this, so completion is visible only through the three Show
        /// flags. The loaded questions replace those of an earlier load.
        /// </summary>
        public async void LoadResult(Int32 MiniSurveyID)
        {
            ShowLoading = true;
            var response = await MiniSurveyController.GetSurveyResult(MiniSurveyID);
            if (response.Success == true &&
                response.StatusCode == HttpStatusCode.OK)
            {
                // On success the loading flag clears and the result panel is shown before the data
                // is assigned.
                ShowLoading = false;
                ShowResult = true;
                Result = response.Data;
                _Questions.Clear();
                foreach (var Q in response.Data.Questions)
                {
                    // Every question gets the same survey-wide participations, break list and
                    // user-break counts.
                    _Questions.Add(new MiniSurveyResultQuestionViewModel(Q, response.Data.Participations, response.Data.Breaks, response.Data.UserBreaks));
                }
                // Every question starts its break animation.
                foreach (var QVM in _Questions)
                {
                    // Runs after all questions are added; each call returns at its delay and
                    // selects the Total break 100 ms later.
                    QVM.StartAnimation();
                }
            }
            else
            {
                ShowLoading = false;
                ShowResult = false;
                ShowError = true;
            }
        }
    }

    public class MiniSurveyResultQuestionViewModel : MiniSurveyResultQuestion, INotifyPropertyChanged
    {
        /// <summary>
        /// The break list always begins with the Total entry (ID -1), so it is never empty,
        /// followed by the values of every break in order: breaks A with values a1, a2 and B with
        /// b1 give Total, a1, a2, b1.
        /// </summary>
        public MiniSurveyResultQuestionViewModel(MiniSurveyResultQuestion Q, Int32 Participations, List<MiniSurveyResultBreak> Breaks, Dictionary<Int32, Int32> UserBreaks)
        {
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
            _Participations = Participations;
            foreach (var QI in Q.QuestionItems)
            {
                QuestionItems.Add(new MiniSurveyResultQuestionItemViewModel(QI, this));
            }
            this.Breaks.Add(new MiniSurveyResultBreakValue()
            {
                ID = -1,
                Name = AppEntries.HEAD_Total
            });
            this.Breaks.AddRange(Breaks.SelectMany(x => x.Values));
            // Stored as given; Participations checks it for null before use.
            _UserBreaks = UserBreaks;
            ChangeBreakCommand = new Command(ChangeBreak);
        }

        private Dictionary<Int32, Int32> _UserBreaks;

        /// <summary>
        /// Placeholder until StartAnimation; while it is selected, Participations and the item
        /// Results are computed for break ID 0 rather than for the total.
        /// </summary>
        MiniSurveyResultBreakValue _SelectedBreak = new MiniSurveyResultBreakValue() { ID = 0 };
        public MiniSurveyResultBreakValue SelectedBreak
        {
            get { return _SelectedBreak; }
            set
            {
                // Also raises Participations, which depends on the selected break.
                if (value != _SelectedBreak)
                {
                    _SelectedBreak = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Participations"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedBreak"));
                }
            }
        }

        Int32 _Participations = -1;
        /// <summary>
        /// Total (ID -1) gives the survey's participations. For any other break, a user-break count
        /// for that ID is used when present; otherwise the items' counts for the break are summed
        /// and capped at the total: items with 4 and 3 and 5 participations give 5.
        /// </summary>
        public Int32 Participations
        {
            get
            {
                if (SelectedBreak.ID == -1)
                {
                    return _Participations;
                }
                else if (_UserBreaks != null &&
                    _UserBreaks.ContainsKey(SelectedBreak.ID))
                {
                    return _UserBreaks[SelectedBreak.ID];
                }
                else
                {
                    var Sum = QuestionItems
                                .Sum(x => x.Breaks
                                            .Where(y => y.Key == SelectedBreak.ID)
                                            .Sum(z => z.Value)
                                );
                    if (Sum > _Participations)
                    {
                        Sum = _Participations;
                    }
                    return Sum;
                }
            }
        }

        List<MiniSurveyResultBreakValue> _Breaks = new List<MiniSurveyResultBreakValue>();
        public List<MiniSurveyResultBreakValue> Breaks
        {
            get { return _Breaks; }
            set
            {
                if (value != _Breaks)
                {
                    _Breaks = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Breaks"));
                }
            }
        }

        ObservableCollection<MiniSurveyResultQuestionItemViewModel> _QuestionItems = new ObservableCollection<MiniSurveyResultQuestionItemViewModel>();
        public ObservableCollection<MiniSurveyResultQuestionItemViewModel> QuestionItems
        {
            get { return _QuestionItems; }
            set
            {
                if (value != _QuestionItems)
                {
                    _QuestionItems = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("QuestionItems"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand ChangeBreakCommand { get; private set; }
        /// <summary>
        /// Cycles forward and wraps: in Total, A, B with B selected, index 2 gives 3 == Count, so
        /// Total comes next. The placeholder is not in the list, so IndexOf gives -1 and the first
        /// entry is chosen.
        /// </summary>
        private void ChangeBreak()
        {
            var index = Breaks.IndexOf(SelectedBreak);
            if (index + 1 == Breaks.Count)
            {
                SelectedBreak = Breaks.First();
            }
            else
            {
                SelectedBreak = Breaks[index + 1];
            }
        }

        /// <summary>
        /// async void; waits 100 ms, then selects Total, which raises SelectedBreak and
        /// Participations and, through the items, Result.
        /// </summary>
        public async void StartAnimation()
        {
            await Task.Delay(100);
            SelectedBreak = Breaks.First();
        }
    }

    public class MiniSurveyResultQuestionItemViewModel : MiniSurveyResultQuestionItem, INotifyPropertyChanged
    {
        private MiniSurveyResultQuestionViewModel _Question;
        /// <summary>
        /// Copies the item's votes, per-break counts and quiz flag, and keeps the question for its
        /// selected break, type and participations.
        /// </summary>
        public MiniSurveyResultQuestionItemViewModel(MiniSurveyResultQuestionItem QI, MiniSurveyResultQuestionViewModel Q)
        {
            Name = WebUtility.HtmlDecode(QI.Name);
            Order = QI.Order;
            Votes = QI.Votes;
            Breaks = QI.Breaks;
            QuizAnswer = QI.QuizAnswer;
            _Question = Q;
            _Question.PropertyChanged += Question_PropertyChanged;
        }

        /// <summary>
        /// Only SelectedBreak is watched; the question raises Participations on the same change,
        /// and Result reads it when asked.
        /// </summary>
        private void Question_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedBreak"))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Result"));
            }
        }

        /// <summary>
        /// Percent of the question's Participations for the selected break, rounded and cast to
        /// Int32. Total uses Votes, so 3 of 7 is 42.86 and gives 43; another break uses this item's
        /// count for it, or 0 if the item has none. Zero or negative participations give 0.
        /// </summary>
        public Int32 Result
        {
            get
            {
                var participations = _Question.Participations;
                if (participations <= 0)
                {
                    return 0;
                }
                if (_Question.SelectedBreak.ID == -1)
                {
                    return (Int32)Math.Round(((Double)Votes / (Double)participations) * 100);
                }
                else if (Breaks.ContainsKey(_Question.SelectedBreak.ID))
                {
                    return (Int32)Math.Round(((Double)Breaks[_Question.SelectedBreak.ID] / (Double)participations) * 100);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Only a wrong option of a quiz gets the first color; every other option gets the second.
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

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
