/*
 * Loads the user's own community from CommunityController into two bindable lists: the members
 * following the user and the members the user follows. It also shows a prompt when the community
 * consent is not given. Rows hand a member ID to the three commands: one pushes that member's
 * profile, and the other two send a follow or unfollow and then rebuild both lists through Load.
 * Fill replaces each list's content in place, so bound views keep the same collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Models.ViewModels.Community;
using Norrorio.App.Pages.Community;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.User
{
    /// <summary>
    /// The user's own community on the account page: who follows the user and whom the user
    /// follows; rows open profiles and follow / unfollow.
    /// </summary>
    public class AccountFollowerViewModel : ViewModelBase
    {
        private bool _ShowEnterCommunityText;

        public ObservableCollection<UserFollowerViewModel> Follower { get; } = new ObservableCollection<UserFollowerViewModel>();
        public ObservableCollection<UserFollowerViewModel> Follows { get; } = new ObservableCollection<UserFollowerViewModel>();
        public bool ShowEnterCommunityText { get => _ShowEnterCommunityText; set => Set(ref _ShowEnterCommunityText, value); }

        public ICommand ProfileCommand { get; }
        public ICommand FollowCommand { get; }
        public ICommand UnfollowCommand { get; }

        public AccountFollowerViewModel()
        {
            ProfileCommand = new Command<int>(async ID => await Navigation.PushAsync(new ProfilePage(ID)));
            FollowCommand = new Command<int>(async ID => await SetFollow(ID, true));
            UnfollowCommand = new Command<int>(async ID => await SetFollow(ID, false));
        }

        private static INavigation Navigation => App.CurrentNavigation;

        public async void Load()
        {
            var Response = await CommunityController.GetMyCommunity();
            // On a failed answer nothing changes: the lists keep their earlier rows and the prompt
            // keeps its state.
            if (Response.Success)
            {
                ShowEnterCommunityText = !Response.Data.CommunityConsent;
                Fill(Follower, Response.Data.Follower);
                Fill(Follows, Response.Data.Follows);
            }
        }

        /// <summary>
        /// Both lists reload: following a follower also adds the member to the follows.
        /// </summary>
        private async Task SetFollow(int ID, bool Follow)
        {
            await CommunityController.Follow(new UserFollowAction { UserID = ID, Follow = Follow });
            // Runs whatever the follow call returned; Load is async void, so SetFollow completes
            // before the lists refill.
            Load();
        }

        private static void Fill(ObservableCollection<UserFollowerViewModel> List, IEnumerable<UserFollower> Members)
        {
            List.Clear();
            // A null member list from the server leaves the cleared list empty.
            foreach (var Member in Members ?? Enumerable.Empty<UserFollower>())
                List.Add(new UserFollowerViewModel(Member));
        }
    }
}
