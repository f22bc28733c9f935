/*
 * Loads one challenge's leaderboard through ChallengeController and turns it into rows for the
 * page. LoadRanking fetches the header, badge and ranks, then passes the ranks and the current
 * user's ID to RankingItems. RankingItems builds the rows in the order received and marks gaps and
 * the user's own row. ShowLoading brackets the request, and ShowError is raised whenever the
 * response is not a successful OK, in which case the previous rows stay.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages.Community;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Community
{
    /// <summary>
    /// A challenge's leaderboard; tapping a row's avatar or name opens that member's profile.
    /// </summary>
    public class ChallengeDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Fixed at construction; every LoadRanking call asks for this challenge's leaderboard.
        /// </summary>
        private readonly int ChallengeID;
        private bool _ShowLoading, _ShowError;
        private string _Header;
        private Badge _Badge;

        public ObservableCollection<ChallengeRankingItemViewModel> Ranking { get; } = new ObservableCollection<ChallengeRankingItemViewModel>();
        public string Header { get => _Header; set => Set(ref _Header, value); }
        public Badge Badge { get => _Badge; set => Set(ref _Badge, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }

        public ICommand ProfileCommand { get; }

        public ChallengeDetailViewModel(int ChallengeID)
        {
            this.ChallengeID = ChallengeID;
            // The command parameter is the tapped row's ID, which is the member's user ID.
            ProfileCommand = new Command<int>(async ID => await Navigation.PushAsync(new ProfilePage(ID)));
        }

        /// <summary>
        /// Read on each use, so pushes go to whatever navigation the app holds at that moment, not
        /// when the view model was made.
        /// </summary>
        private static INavigation Navigation => App.CurrentNavigation;

        /// <summary>
        /// Being async void, callers cannot await it or catch its exceptions; the page follows it
        /// only through the bound flags and Ranking.
        /// </summary>
        public async void LoadRanking()
        {
            ShowLoading = true;
            var Response = await ChallengeController.GetLeaderboard(ChallengeID);
            // Needs both a successful call and status 200; anything else shows the error and
            // leaves the old header, badge and rows untouched.
            ShowError = !(Response.Success && Response.StatusCode == HttpStatusCode.OK);
            if (!ShowError)
            {
                Header = Response.Data.Header;
                Badge = Response.Data.Badge;
                // Cleared before refilling so repeated loads do not append the rows twice.
                Ranking.Clear();
                foreach (var Item in RankingItems(Response.Data.Ranking, await AuthenticationController.GetCurrentUserID()))
                    Ranking.Add(Item);
            }
            ShowLoading = false;
        }

        /// <summary>
        /// The rows in their order; a row whose place does not follow the row above (or, first,
        /// is not place 1) has the gap marker. The user's own row is coloured.
        /// </summary>
        public static List<ChallengeRankingItemViewModel> RankingItems(IEnumerable<ChallengeRank> Ranks, int OwnUserID)
        {
            var Items = new List<ChallengeRankingItemViewModel>();
            // Starting at 0 makes a first row other than place 1 count as a gap: a first place of
            // 3 gives 3 > 0 + 1.
            var PreviousPlace = 0;
            foreach (var Rank in Ranks)
            {
                // Trace: places 1, 2, 5 give HasGap false, false, true, since 5 > 2 + 1; tied
                // places 2, 2 give no gap, since 2 > 3 is false.
                Items.Add(new ChallengeRankingItemViewModel
                {
                    ID = Rank.UserID,
                    Place = Rank.Place,
                    Name = Rank.Name,
                    Value = Rank.Value,
                    HasGap = Rank.Place > PreviousPlace + 1,
                    ProfileColor = Rank.UserID == OwnUserID ? Color.FromHex("#00646E") : Color.Default,
                    AvatarImageSource = AccountController.GetAvatar(Rank.Avatar)
                });
                // Always takes this row's place, so the next gap check compares against the row
                // directly above.
                PreviousPlace = Rank.Place;
            }
            return Items;
        }
    }

    /// <summary>
    /// One leaderboard row; ID is the member's user ID.
    /// </summary>
    public class ChallengeRankingItemViewModel
    {
        public int ID { get; set; }
        public int Place { get; set; }
        public string Name { get; set; }
        public int Value { get; set; }
        public bool HasGap { get; set; }
        public Color ProfileColor { get; set; }
        public ImageSource AvatarImageSource { get; set; }
        /// <summary>
        /// False when GetAvatar returned no source for the member's avatar, letting the view hide
        /// the image.
        /// </summary>
        public bool HasAvatar => AvatarImageSource != null;
    }
}
