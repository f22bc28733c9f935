/*
 * Fetches all of the user's challenges and copies them into four lists: the full set, plus the
 * three sections filtered by each challenge's IsAvailable, IsAccepted and IsPast. The Has flags
 * mirror whether each list is non-empty, so the page can show its empty states. AcceptChallenge
 * and ClaimBadge call the server and reload through LoadChallenges on success; on failure they
 * only raise ShowError. A successful claim also opens the badge overlay, which
 * CloseClaimedBadgeCommand hides again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages.Community;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Community
{
    /// <summary>
    /// The user's challenges in three sections (available, accepted, past). Accepting one or
    /// claiming a badge loads them again; every load ends with "CHALLENGE_ProgressChange", so
    /// lists showing Challenges rebuild their cards with the new progress.
    /// </summary>
    public class ChallengeViewModel : ViewModelBase
    {
        private bool _HasChallenges, _HasAvailableChallenges, _HasAcceptedChallenges, _HasPastChallenges, _ShowLoading, _ShowError, _ShowClaimedBadge;
        private Badge _ClaimedBadge;
        private string _TextChallengeBadgeClaimed;

        public ObservableCollection<Challenge> Challenges { get; } = new ObservableCollection<Challenge>();
        public ObservableCollection<Challenge> AvailableChallenges { get; } = new ObservableCollection<Challenge>();
        public ObservableCollection<Challenge> AcceptedChallenges { get; } = new ObservableCollection<Challenge>();
        public ObservableCollection<Challenge> PastChallenges { get; } = new ObservableCollection<Challenge>();
        public bool HasChallenges { get => _HasChallenges; set => Set(ref _HasChallenges, value); }
        public bool HasAvailableChallenges { get => _HasAvailableChallenges; set => Set(ref _HasAvailableChallenges, value); }
        public bool HasAcceptedChallenges { get => _HasAcceptedChallenges; set => Set(ref _HasAcceptedChallenges, value); }
        public bool HasPastChallenges { get => _HasPastChallenges; set => Set(ref _HasPastChallenges, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }
        public bool ShowClaimedBadge { get => _ShowClaimedBadge; set => Set(ref _ShowClaimedBadge, value); }
        public Badge ClaimedBadge { get => _ClaimedBadge; set => Set(ref _ClaimedBadge, value); }
        public string TextChallengeBadgeClaimed { get => _TextChallengeBadgeClaimed; set => Set(ref _TextChallengeBadgeClaimed, value); }

        public ICommand AcceptChallengeCommand { get; }
        public ICommand ClaimBadgeCommand { get; }
        public ICommand CloseClaimedBadgeCommand { get; }
        public ICommand OpenChallengeDetailCommand { get; }

        public ChallengeViewModel()
        {
            // Each command parameter is the ID of the challenge on the tapped card.
            AcceptChallengeCommand = new Command<int>(async ID => await AcceptChallenge(ID));
            ClaimBadgeCommand = new Command<int>(async ID => await ClaimBadge(ID));
            // Only hides the overlay; the reload started by the claim runs on regardless.
            CloseClaimedBadgeCommand = new Command(() => ShowClaimedBadge = false);
            OpenChallengeDetailCommand = new Command<int>(async ID => await Navigation.PushAsync(new ChallengeDetailPage(ID)));
        }

        private static INavigation Navigation => App.CurrentNavigation;

        /// <summary>
        /// Being async void, AcceptChallenge and ClaimBadge start it without awaiting; when two
        /// loads overlap, whichever finishes last fills the lists.
        /// </summary>
        public async void LoadChallenges()
        {
            ShowLoading = true;
            var Response = await ChallengeController.GetChallenges();
            // Needs both Success and status 200; on failure the lists keep their previous contents
            // and no message is sent.
            ShowError = !(Response.Success && Response.StatusCode == HttpStatusCode.OK);
            if (!ShowError)
            {
                // Challenges holds the whole response; the section lists are filtered from the
                // same objects, so an item in a section is the same instance as its entry here.
                Fill(Challenges, Response.Data);
                Fill(AvailableChallenges, Response.Data.Where(x => x.IsAvailable));
                Fill(AcceptedChallenges, Response.Data.Where(x => x.IsAccepted));
                Fill(PastChallenges, Response.Data.Where(x => x.IsPast));
                // Set after all fills so each flag matches the count the page now shows.
                HasChallenges = Challenges.Count > 0;
                HasAvailableChallenges = AvailableChallenges.Count > 0;
                HasAcceptedChallenges = AcceptedChallenges.Count > 0;
                HasPastChallenges = PastChallenges.Count > 0;
                // Sent only once every list is filled, so receivers read the new progress.
                MessagingCenter.Send(this, "CHALLENGE_ProgressChange");
            }
            ShowLoading = false;
        }

        private async Task AcceptChallenge(int ID)
        {
            var Response = await ChallengeController.AcceptChallenge(ID);
            // Only Success decides here; the status code is not checked, unlike in LoadChallenges.
            if (Response.Success)
                LoadChallenges();
            else
                ShowError = true;
        }

        /// <summary>
        /// Shows the claimed badge over the list, which loads again behind it.
        /// </summary>
        private async Task ClaimBadge(int ID)
        {
            var Response = await ChallengeController.ClaimBadge(ID);
            // On failure the overlay and its badge stay as they were; only the error flag is
            // raised.
            if (!Response.Success)
            {
                ShowError = true;
                return;
            }
            ClaimedBadge = Response.Data;
            // The resource is a format string whose first placeholder takes the claimed badge's
            // name.
            TextChallengeBadgeClaimed = string.Format(AppEntries.TEXT_ChallengeBadgeClaimed, Response.Data.Name);
            ShowClaimedBadge = true;
            // Not awaited, since LoadChallenges is async void, so ClaimBadge returns once the
            // reload has started.
            LoadChallenges();
        }

        /// <summary>
        /// Clears and then re-adds item by item, raising one change per item; Items is enumerated
        /// here, so the Where filters run at this point.
        /// </summary>
        private static void Fill(ObservableCollection<Challenge> List, IEnumerable<Challenge> Items)
        {
            List.Clear();
            foreach (var Item in Items)
                List.Add(Item);
        }
    }
}
