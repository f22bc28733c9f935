/*
 * Decides which of three champ states the page shows, or the short-registration info instead. Load
 * first checks the user's state ID against UserStates.ShortReg and stops there without any request
 * if it matches. Otherwise it fetches the local champ and passes it, with the user's ID, to
 * SetLocalChamp. SetLocalChamp sets the current champ, the three leader flags and the status text
 * from that data.
 */
using System.Windows.Input;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages.Community;
using Norrorio.App.Pages.Tools;
using Norrorio.App.Pages.User;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Community
{
    /// <summary>
    /// The local champ near the user and the user's standing; short registrations see the
    /// complete-profile screen instead. Loads when created (the page has no Appearing handler).
    /// </summary>
    public class LocalChampViewModel : ViewModelBase
    {
        private UserFollowerViewModel _CurrentChamp;
        private string _LocalChampStatText;
        private bool _ShowNoLeader, _ShowIAmLeader, _ShowLeader, _ShowShortRegInfo, _ShowLoading, _ShowError;

        public UserFollowerViewModel CurrentChamp { get => _CurrentChamp; set => Set(ref _CurrentChamp, value); }
        public string LocalChampStatText { get => _LocalChampStatText; set => Set(ref _LocalChampStatText, value); }
        public bool ShowNoLeader { get => _ShowNoLeader; set => Set(ref _ShowNoLeader, value); }
        public bool ShowIAmLeader { get => _ShowIAmLeader; set => Set(ref _ShowIAmLeader, value); }
        public bool ShowLeader { get => _ShowLeader; set => Set(ref _ShowLeader, value); }
        public bool ShowShortRegInfo { get => _ShowShortRegInfo; set => Set(ref _ShowShortRegInfo, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }

        public ICommand OpenProfileCommand { get; }
        public ICommand CreateMiniSurveyCommand { get; }
        public ICommand CompleteProfileCommand { get; }

        public LocalChampViewModel()
        {
            // The parameter is the champ's user ID from the tapped row.
            OpenProfileCommand = new Command<int>(async ID => await Navigation.PushAsync(new ProfilePage(ID)));
            CreateMiniSurveyCommand = new Command(async () => await Navigation.PushAsync(new MiniSurveyNewSurvey()));
            CompleteProfileCommand = new Command(async () => await Navigation.PushAsync(new AccountPage()));
            // Not awaited: the constructor returns before the state check and the request finish.
            Load();
        }

        private static INavigation Navigation => App.CurrentNavigation;

        /// <summary>
        /// The state check comes before ShowLoading, so short registrations never see the spinner
        /// and all other flags stay false.
        /// </summary>
        public async void Load()
        {
            if (UserStates.ShortReg.Contains(await AuthenticationController.GetCurrentUserStateID()))
            {
                ShowShortRegInfo = true;
                return;
            }
            ShowLoading = true;
            var Response = await CommunityController.GetLocalChamp();
            // On failure the previous champ state is kept and only ShowError changes.
            if (Response.Success)
                SetLocalChamp(Response.Data, await AuthenticationController.GetCurrentUserID());
            ShowError = !Response.Success;
            ShowLoading = false;
        }

        /// <summary>
        /// The status line: nobody leads, the user leads, or the user's participants against the
        /// champ's.
        /// </summary>
        public void SetLocalChamp(UserLocalChamp Data, int UserID)
        {
            // The champ row's Value carries the champ's participant count.
            CurrentChamp = Data.Champ == null ? null : new UserFollowerViewModel(Data.Champ, Data.Participants);
            ShowNoLeader = Data.Champ == null;
            // Exactly one of the three flags is true: there is no champ, the champ is the user, or
            // the champ is someone else.
            ShowIAmLeader = Data.Champ != null && Data.Champ.ID == UserID;
            ShowLeader = Data.Champ != null && Data.Champ.ID != UserID;
            // Passes OwnParticipants as the first format argument and Participants as the second,
            // for example 3 and 12; when there is no champ or the user leads, the text is null.
            LocalChampStatText = ShowLeader ? string.Format(AppEntries.TEXT_LocalChampStat, Data.OwnParticipants, Data.Participants) : null;
        }
    }
}
