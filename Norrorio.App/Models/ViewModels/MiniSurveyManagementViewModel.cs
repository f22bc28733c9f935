/*
 * Lists the user's own surveys and runs the actions on them. LoadSurveys fetches the list and sets
 * the flags that choose between the list, the empty text, the spinner and the pull-to-refresh
 * indicator. End and delete await their controller task and then reload. Selecting a row opens its
 * result page, and sharing builds a participation link from a settings value and the survey's
 * GUID. Each row copies a MiniSurvey, with the name HTML-decoded and state flags for its buttons.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Pages.Tools;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels
{
    /// <summary>
    /// The user's own mini surveys: tapping one opens its result; a row shares, ends or deletes
    /// its survey, after which the list loads again.
    /// </summary>
    public class MiniSurveyManagementViewModel : ViewModelBase
    {
        /// <summary>
        /// ShowNewSurvey stays false until the first load has finished.
        /// </summary>
        private bool _ShowNewSurvey, _ShowLoading, _ShowSurveys, _ShowNoSurveys, _IsRefreshing;
        private MiniSurveyManagementItemViewModel _SelectedMiniSurvey;

        // Set while the list loads, so a pull during the first load does not load twice.
        private bool Loading;

        public ObservableCollection<MiniSurveyManagementItemViewModel> OwnMiniSurveys { get; } = new ObservableCollection<MiniSurveyManagementItemViewModel>();
        public bool ShowNewSurvey { get => _ShowNewSurvey; set => Set(ref _ShowNewSurvey, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowSurveys { get => _ShowSurveys; set => Set(ref _ShowSurveys, value); }
        public bool ShowNoSurveys { get => _ShowNoSurveys; set => Set(ref _ShowNoSurveys, value); }
        public bool IsRefreshing { get => _IsRefreshing; set => Set(ref _IsRefreshing, value); }
        public MiniSurveyManagementItemViewModel SelectedMiniSurvey { get => _SelectedMiniSurvey; set => Set(ref _SelectedMiniSurvey, value); }

        public ICommand CreateNewSurveyCommand { get; }
        public ICommand SurveySelectedCommand { get; }
        public ICommand RefreshSurveysCommand { get; }
        public ICommand ShareSurveyCommand { get; }
        public ICommand EndSurveyCommand { get; }
        public ICommand DeleteSurveyCommand { get; }

        public MiniSurveyManagementViewModel()
        {
            CreateNewSurveyCommand = new Command(async () => await Navigation.PushAsync(new MiniSurveyNewSurvey()));
            SurveySelectedCommand = new Command(async () => await OpenResult());
            RefreshSurveysCommand = new Command(LoadSurveys);
            ShareSurveyCommand = new Command<int>(ShareSurvey);
            // The controller call starts when the command runs. ChangeSurvey only awaits it and
            // then reloads, whatever the answer was.
            EndSurveyCommand = new Command<int>(async ID => await ChangeSurvey(MiniSurveyController.EndSurvey(ID)));
            DeleteSurveyCommand = new Command<int>(async ID => await ChangeSurvey(MiniSurveyController.DeleteSurvey(ID)));
        }

        /// <summary>
        /// Read from App at each use, so it follows whatever navigation is current at that moment.
        /// </summary>
        private static INavigation Navigation => App.CurrentNavigation;

        public async void LoadSurveys()
        {
            if (Loading)
                return;
            Loading = true;
            // The spinner stays hidden during a pull refresh, where the refresh indicator already
            // shows.
            ShowLoading = !IsRefreshing;
            var Response = await MiniSurveyController.GetOwnSurveys();
            // On failure the old list stays, and the flags below describe that old list.
            if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
            {
                OwnMiniSurveys.Clear();
                foreach (var Survey in Response.Data)
                    OwnMiniSurveys.Add(new MiniSurveyManagementItemViewModel(Survey));
            }
            // An empty result sets ShowSurveys to false and ShowNoSurveys to true; any survey does
            // the reverse.
            ShowSurveys = OwnMiniSurveys.Count > 0;
            ShowNoSurveys = !ShowSurveys;
            ShowNewSurvey = true;
            ShowLoading = false;
            IsRefreshing = false;
            Loading = false;
        }

        /// <summary>
        /// The selection is cleared again, so the same survey can be opened once more.
        /// </summary>
        private async Task OpenResult()
        {
            if (SelectedMiniSurvey == null)
                return;
            var ID = SelectedMiniSurvey.ID;
            SelectedMiniSurvey = null;
            await Navigation.PushAsync(new Pages.Tools.MiniSurveyResult(ID));
        }

        private void ShareSurvey(int ID)
        {
            // The ID comes from a row of this list, so a match is expected.
            var Survey = OwnMiniSurveys.First(x => x.ID == ID);
            // The link is the settings value, followed by "MiniSurvey/Participation/" and the
            // GUID, joined without any separator, so the settings value must end with a slash.
            Share.RequestAsync(new ShareTextRequest() { Uri = NorrorioService.GetSettingsValue("NorrorioVoteURL") + "MiniSurvey/Participation/" + Survey.GUID.ToString() });
        }

        /// <summary>
        /// Receives a task that has already started.
        /// </summary>
        private async Task ChangeSurvey(Task<Response<CommonResponse>> Request)
        {
            await Request;
            LoadSurveys();
        }
    }

    /// <summary>
    /// One row: a survey can be shared once it passed the review (active or finished), ended
    /// while active and deleted once finished.
    /// </summary>
    public class MiniSurveyManagementItemViewModel : MiniSurvey
    {
        public MiniSurveyManagementItemViewModel(MiniSurvey MS)
        {
            ID = MS.ID;
            GUID = MS.GUID;
            // The name is decoded for display, for example "&amp;" becomes "&".
            Name = WebUtility.HtmlDecode(MS.Name);
            State = MS.State;
            CreationDate = MS.CreationDate;
            Likes = MS.Likes;
            Dislikes = MS.Dislikes;
            Participations = MS.Participations;
        }

        public bool StateActive => State == MiniSurveyStateEnum.Active;
        public bool StateVerification => State == MiniSurveyStateEnum.Verification;
        public bool StateFinished => State == MiniSurveyStateEnum.Finished;
        public bool StateDenied => State == MiniSurveyStateEnum.Denied;
        public bool StateShareable => StateActive || StateFinished;

        /// <summary>
        /// Net likes: likes minus dislikes.
        /// </summary>
        public int LikesSum => Likes - Dislikes;
    }
}
