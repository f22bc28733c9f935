/*
 * Exercises the community screens end to end through the Phone helpers. Each screen test logs in
 * on a fresh phone, opens the menu, taps entries by their visible text and asserts on the printed
 * screen that each tap returns. Count reads the current element list, so every count refers to
 * whatever the last Run left on screen. Server effects are checked by counting matching request
 * lines before and after an action. One test drives LocalChampViewModel directly to check which of
 * its three status flags is set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Norrorio.App.Code.Controller;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    /// <summary>
    /// Profiles, the local champ and the account page. Anna (1) follows Dora (101) and Emil (102); Dora is
    /// the local champ of Anna's country and has six followers and five follows (pages of three).
    /// </summary>
    public class CommunityTests
    {
        /// <summary>
        /// Matches the whole text, unlike Find, which matches substrings, so a label that only
        /// contains "More" is not counted.
        /// </summary>
        static int Count(string Text) => Screen.Elements.Count(e => e.Text == Text);

        /// <summary>
        /// Logs in, goes through the menu to Local champ, then taps around the champ's name so the
        /// tap lands on the tappable row that holds it; returns the profile screen.
        /// </summary>
        static string OpenChampsProfile()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("Local champ");
            return TapAround("Dora E.");
        }

        [Fact]
        public void ProfileShowsTheMemberAndReportsThem()
        {
            var Screen = OpenChampsProfile();
            Assert.Contains("Champion", Screen);
            Assert.Contains("Best city park", Screen);
            Assert.Contains("100 participants", Screen);
            // Only the host part of the image address is checked, so the image path can change
            // without breaking this assertion.
            Assert.Contains("image http://127.0.0.1", Screen);

            // The count is read first because the API keeps request lines from earlier tests, so
            // only the difference proves exactly one report was posted.
            var Before = Requests("POST /api/Community/Report/1 200");
            Tap("toolbar: Report user");
            Assert.Contains("Thank you", Tap("Spam"));
            Assert.Equal(Before + 1, Requests("POST /api/Community/Report/1 200"));

            // After the confirmation is dismissed, the Home toolbar item must lead back to the
            // overview.
            Tap("OK");
            Assert.Contains("== (menu) Overview ==", Tap("toolbar: Home"));
        }

        [Fact]
        public void MoreLoadsTheNextPageOfMembers()
        {
            OpenChampsProfile();
            // Followers and follows load in pages of three, so each list starts with its own More
            // button and the later members are not yet shown.
            Assert.Equal(2, Count("More"));
            Assert.Equal(0, Count("Ivan J."));

            // The first More in screen order is tapped; that list becomes complete and loses its
            // button, leaving one More.
            TapAround("More");
            Assert.Equal(1, Count("More"));
            Assert.Equal(1, Count("Ivan J."));
            Assert.Equal(1, Count("Hanna I."));

            // After the second More both lists are complete, so no button remains and members who
            // are in both lists appear twice.
            TapAround("More");
            Assert.Equal(0, Count("More"));
            Assert.Equal(2, Count("Hanna I."));
            Assert.Equal(2, Count("Anna B."));
        }

        [Fact]
        public void FollowingFromTheAccountShowsOnBothMembersAndUnfollowingFromTheProfileUndoesIt()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("My account");
            Tap("tab: Followers");
            // With After set, the first Follow after the row reading that name is tapped, which is
            // the button in that member's row rather than the first Follow on the page.
            TapAround("Follow", After: "Fiona G.");
            Tap("tab: Following");
            Assert.Equal(1, Count("Fiona G."));

            // Fiona follows Anna too: Anna is in both of her lists now.
            Assert.Contains("Fiona G.", TapAround("Fiona G."));
            Assert.Equal(2, Count("Anna B."));
            // The first follow-type button on a profile is the profile's own toggle, so its text
            // shows the current relation.
            Assert.Equal("Unfollow", Screen.Elements.First(e => e.Text.StartsWith("Unfollow") || e.Text.StartsWith("Follow")).Text);

            TapAround("Unfollow");
            Assert.Equal("Follow", Screen.Elements.First(e => e.Text.StartsWith("Unfollow") || e.Text.StartsWith("Follow")).Text);
            // Unfollowing removes the logged-in member from her followers, leaving only the entry
            // in her follows.
            Assert.Equal(1, Count("Anna B."));
            Run("back");
            // Back on the account page, the Following tab no longer lists her, so the change made
            // on the profile reaches the account page.
            Assert.Equal(0, Count("Fiona G."));
        }

        [Fact]
        public void LocalChampShowsTheChampAndShortRegistrationsTheCompleteProfileScreen()
        {
            LogIn("anna@example.com");
            Run("menu");
            var Screen = Tap("Local champ");
            Assert.Contains("Dora E.", Screen);
            Assert.Contains("30 mini survey participants", Screen);
            // The logged-in member has 12 participants and the champ 30, and the comparison line
            // shows both numbers.
            Assert.Contains("You have 12 mini survey participants, the local champ has 30.", Screen);
            Assert.Contains("== < (menu) New survey ==", Tap("button Create your own mini survey"));

            // A member whose profile is incomplete gets a prompt instead of the champ, and the
            // prompt's button opens the account tab.
            LogIn("ben@example.com");
            Run("menu");
            Assert.Contains("This feature needs a complete profile.", Tap("Local champ"));
            Assert.Contains("tab: Account", Tap("button Complete profile"));
        }

        [Fact]
        public void LocalChampStatusLineFollowsWhoLeads()
        {
            NewPhone();
            Start();
            LocalChampViewModel Champ = null;
            // The view model is built inside the main loop; the SetLocalChamp calls that follow
            // are made directly from the test thread.
            MainLoop.Instance.Run(() => Champ = new LocalChampViewModel());
            var Dora = new UserFollower { ID = 101, Name = "Dora E." };

            // Without a champ only the no-leader flag is set and CurrentChamp stays null; the own
            // count of 3 plays no part.
            Champ.SetLocalChamp(new UserLocalChamp { OwnParticipants = 3 }, 1);
            Assert.Equal((true, false, false), (Champ.ShowNoLeader, Champ.ShowIAmLeader, Champ.ShowLeader));
            Assert.Null(Champ.CurrentChamp);

            // The second argument is the viewer's ID; when it equals the champ's ID (101), the
            // I-am-leader flag is set instead of the leader flag.
            Champ.SetLocalChamp(new UserLocalChamp { Champ = Dora, Participants = 30, OwnParticipants = 30 }, 101);
            Assert.Equal((false, true, false), (Champ.ShowNoLeader, Champ.ShowIAmLeader, Champ.ShowLeader));

            // A different viewer (ID 1) gets the leader flag, CurrentChamp carries the champ's 30
            // participants and the status text includes the viewer's own 7.
            Champ.SetLocalChamp(new UserLocalChamp { Champ = Dora, Participants = 30, OwnParticipants = 7 }, 1);
            Assert.Equal((false, false, true), (Champ.ShowNoLeader, Champ.ShowIAmLeader, Champ.ShowLeader));
            Assert.Equal(30, Champ.CurrentChamp.Value);
            Assert.Contains("7", Champ.LocalChampStatText);
        }

        [Fact]
        public void AccountChangeIsThereAfterReopeningAndTheBannerOpensTheAccount()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("My account");
            // The tick-based suffix makes the saved last name differ between runs, so a value left
            // over from an earlier run cannot satisfy the check.
            var Name = "Berg" + DateTime.Now.Ticks % 1000;
            Type("\"Last name\"", Name);
            Assert.Contains("Personal data updated", Tap("button Save"));

            // Navigating to Overview and back reopens the account page, which must still show the
            // saved name.
            Run("menu");
            Tap("Overview");
            Run("menu");
            Assert.Contains("entry \"Last name\": " + Name, Tap("My account"));

            // For a member with an incomplete profile, the banner on the overview opens the
            // account page with the first name already filled in.
            LogIn("ben@example.com");
            Assert.Contains("entry \"First name\": Ben", TapAround("Complete your profile"));
        }

        [Fact]
        public async Task PasswordChangeWithAWrongOldPasswordShowsTheErrorAndKeepsThePassword()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("My account");
            Type("\"Current password\"", "wrong");
            Type("\"New password\"", "Another123!");
            Assert.Contains("The current password is wrong.", Tap("button Change password"));

            // The right current password with a new password that is too short fails on the length
            // rule instead.
            Type("\"Current password\"", "Secret123!");
            Type("\"New password\"", "short");
            Assert.Contains("The password needs at least 8 characters.", Tap("button Change password"));

            // Item1 is the login's success flag; trying both passwords through the controller
            // shows that neither attempt changed the stored password.
            Assert.False((await AuthenticationController.Login("anna@example.com", "Another123!")).Item1);
            Assert.True((await AuthenticationController.Login("anna@example.com", "Secret123!")).Item1);
        }
    }
}
