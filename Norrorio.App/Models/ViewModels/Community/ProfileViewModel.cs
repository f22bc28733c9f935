/*
 * Drives the profile page. Refresh fetches the profile for ProfileID and copies the header values,
 * the follow state and four lists into bound properties. The follower and follows lists start with
 * the rows the profile response carries. The show-more commands request the next page by passing
 * the number of rows already shown, append it, and UpdateMoreOptions hides each button once its
 * list reaches the total from the last Refresh. Following or unfollowing anyone reloads the whole
 * profile, and Report sends a reason chosen from an action sheet for ProfileID.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages.Community;
using Norrorio.App.Pages.User;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Community
{
    /// <summary>
    /// A member's profile (ProfileID null: the user's own): header with rank ring and follow state,
    /// last mini surveys, followers and follows loaded page by page, badges; reporting the member.
    /// </summary>
    public class ProfileViewModel : ViewModelBase
    {
        private Color _RankColor;
        private ImageSource _AvatarImageSource;
        private string _Name, _Rank;
        private bool? _Follow;
        private bool _ShowEnterCommunityText, _ShowMoreFollowerOption, _ShowMoreFollowsOption, _HasBadges, _ShowLoading, _ShowError;
        private int? _ProfileID;
        /// <summary>
        /// Totals from the last Refresh, compared with the list lengths to decide whether more
        /// pages remain.
        /// </summary>
        private int FollowerCount, FollowsCount;

        // Set after the page bound its follow buttons to it, so it announces the change.
        public int? ProfileID { get => _ProfileID; set => Set(ref _ProfileID, value); }

        public Color RankColor { get => _RankColor; set => Set(ref _RankColor, value); }
        /// <summary>
        /// Also raises ShowAvatar, which is derived and would otherwise not update in the view.
        /// </summary>
        public ImageSource AvatarImageSource { get => _AvatarImageSource; set { Set(ref _AvatarImageSource, value); OnPropertyChanged(nameof(ShowAvatar)); } }
        public bool ShowAvatar => AvatarImageSource != null;
        public string Name { get => _Name; set => Set(ref _Name, value); }
        public string Rank { get => _Rank; set => Set(ref _Rank, value); }
        /// <summary>
        /// Null when the profile arrives without a follow state; ShowEnterCommunityText is derived
        /// from the same case.
        /// </summary>
        public bool? Follow { get => _Follow; set => Set(ref _Follow, value); }
        public bool ShowEnterCommunityText { get => _ShowEnterCommunityText; set => Set(ref _ShowEnterCommunityText, value); }
        public bool ShowMoreFollowerOption { get => _ShowMoreFollowerOption; set => Set(ref _ShowMoreFollowerOption, value); }
        public bool ShowMoreFollowsOption { get => _ShowMoreFollowsOption; set => Set(ref _ShowMoreFollowsOption, value); }
        public bool HasBadges { get => _HasBadges; set => Set(ref _HasBadges, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }

        public ObservableCollection<UserFollowMiniSurvey> UserMiniSurvey { get; } = new ObservableCollection<UserFollowMiniSurvey>();
        public ObservableCollection<UserFollowerViewModel> UserFollower { get; } = new ObservableCollection<UserFollowerViewModel>();
        public ObservableCollection<UserFollowerViewModel> UserFollows { get; } = new ObservableCollection<UserFollowerViewModel>();
        public ObservableCollection<Badge> Badges { get; } = new ObservableCollection<Badge>();

        public ICommand HomeCommand { get; }
        public ICommand ReportCommand { get; }
        public ICommand ShowMoreFollowerCommand { get; }
        public ICommand ShowMoreFollowsCommand { get; }
        public ICommand ProfileCommand { get; }
        public ICommand FollowCommand { get; }
        public ICommand UnfollowCommand { get; }

        public ProfileViewModel()
        {
            HomeCommand = new Command(() =>
            {
                // Acts only when the main page is a FlyoutPage, replacing its detail with a fresh
                // navigation stack on the overview page, so the current stack is dropped.
                if (Application.Current.MainPage is FlyoutPage Flyout)
                    Flyout.Detail = new NavigationPage(new OverviewPage());
            });
            ReportCommand = new Command(async () => await Report());
            // The count is read when the command runs, so each tap asks for the rows after those
            // already loaded.
            ShowMoreFollowerCommand = new Command(async () => AddPage(UserFollower, await CommunityController.GetFollower(ProfileID, UserFollower.Count)));
            ShowMoreFollowsCommand = new Command(async () => AddPage(UserFollows, await CommunityController.GetFollows(ProfileID, UserFollows.Count)));
            ProfileCommand = new Command<int>(async ID => await Navigation.PushAsync(new ProfilePage(ID)));
            FollowCommand = new Command<int>(async ID => await SetFollow(ID, true));
            UnfollowCommand = new Command<int>(async ID => await SetFollow(ID, false));
        }

        private static INavigation Navigation => App.CurrentNavigation;

        public async void Refresh()
        {
            ShowLoading = true;
            var Response = await CommunityController.GetProfile(ProfileID);
            // On failure every previous value stays and only the error flag is set.
            ShowError = !Response.Success;
            if (Response.Success)
            {
                var Profile = Response.Data;
                // An empty or null RankColor falls back to Color.Default; any other value must be
                // a hex colour for FromHex.
                RankColor = string.IsNullOrEmpty(Profile.RankColor) ? Color.Default : Color.FromHex(Profile.RankColor);
                AvatarImageSource = AccountController.GetAvatar(Profile.Avatar);
                Name = Profile.Name;
                Rank = Profile.Rank;
                Follow = Profile.Follow;
                // Someone else's profile without a follow state: the user has not joined the community.
                ShowEnterCommunityText = Profile.Follow == null && ProfileID != null && ProfileID != await AuthenticationController.GetCurrentUserID();
                FollowerCount = Profile.Follower;
                FollowsCount = Profile.Follows;
                Fill(UserMiniSurvey, Profile.UserMiniSurvey);
                // The ?. turns a missing list into null, which Fill treats as empty.
                Fill(UserFollower, Profile.UserFollower?.Select(x => new UserFollowerViewModel(x)));
                Fill(UserFollows, Profile.UserFollows?.Select(x => new UserFollowerViewModel(x)));
                Fill(Badges, Profile.Badges);
                HasBadges = Badges.Count > 0;
                // Runs after the counts and lists are set so the buttons reflect this load.
                UpdateMoreOptions();
            }
            ShowLoading = false;
        }

        private void AddPage(ObservableCollection<UserFollowerViewModel> List, Response<List<UserFollower>> Page)
        {
            // Data is read only on success; a failed page adds nothing, but the buttons are still
            // recomputed.
            if (Page.Success)
                foreach (var Member in Page.Data)
                    List.Add(new UserFollowerViewModel(Member));
            UpdateMoreOptions();
        }

        private void UpdateMoreOptions()
        {
            // Example: with 20 of 45 followers shown the button stays; once further pages bring
            // the list to 45 it hides.
            ShowMoreFollowerOption = UserFollower.Count < FollowerCount;
            ShowMoreFollowsOption = UserFollows.Count < FollowsCount;
        }

        /// <summary>
        /// Follows or unfollows a member (the profile's or a row's); the profile reloads, as the
        /// lists of both members change.
        /// </summary>
        private async Task SetFollow(int ID, bool Follow)
        {
            // The follow response is not checked; Refresh runs whether or not the call succeeded.
            await CommunityController.Follow(new UserFollowAction { UserID = ID, Follow = Follow });
            // Not awaited, so SetFollow completes before the reload does.
            Refresh();
        }

        private async Task Report()
        {
            // The user's own profile, which has no ID, cannot be reported.
            if (ProfileID == null)
                return;
            var Reasons = await CommunityController.GetReportReasons();
            if (!Reasons.Success)
                return;
            var Page = Application.Current.MainPage;
            var Choice = await Page.DisplayActionSheet(AppEntries.LABEL_ReportUser, AppEntries.LABEL_Cancel, null, Reasons.Data.Select(x => x.Name).ToArray());
            // Matched back by name, so if two reasons share a name, the first one is sent.
            var Reason = Reasons.Data.FirstOrDefault(x => x.Name == Choice);
            // Cancelling or dismissing the sheet gives text that matches no reason (unless a
            // reason shares its name), so the method ends here without any message.
            if (Reason == null)
                return;
            var Response = await CommunityController.Report(new UserReport { UserID = ProfileID.Value, ReportReasonID = Reason.ID });
            // The alert shows either the reported text or the generic app error, depending only on
            // Success.
            await Page.DisplayAlert(AppEntries.LABEL_ReportUser, Response.Success ? AppEntries.TEXT_UserReported : AppEntries.TEXT_AppError, AppEntries.LABEL_OK);
        }

        private static void Fill<T>(ObservableCollection<T> List, IEnumerable<T> Items)
        {
            List.Clear();
            // A null Items empties the list instead of throwing.
            foreach (var Item in Items ?? Enumerable.Empty<T>())
                List.Add(Item);
        }
    }
}
