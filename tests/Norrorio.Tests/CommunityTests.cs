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
        /// <summary>Taps the element with this text, or the tappable element around it (a row, a frame).</summary>
        static string TapAt(string Text, string After = null)
        {
            var Items = Screen.Elements.ToList();
            var Start = After == null ? 0 : Items.FindIndex(e => e.Text == After);
            var Index = Items.FindIndex(Start, e => e.Text.StartsWith(Text));
            var Target = Items.Take(Index + 1).Last(e => e.Tappable && (e == Items[Index] || e.Depth < Items[Index].Depth));
            return Run("tap " + Target.Number);
        }

        static int Count(string Text) => Screen.Elements.Count(e => e.Text == Text);

        static string OpenChampsProfile()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("Local champ");
            return TapAt("Dora E.");
        }

        [Fact]
        public void ProfileShowsTheMemberAndReportsThem()
        {
            var Screen = OpenChampsProfile();
            Assert.Contains("Champion", Screen);
            Assert.Contains("Best city park", Screen);
            Assert.Contains("100 participants", Screen);
            Assert.Contains("image http://127.0.0.1", Screen);

            var Before = Requests("POST /api/Community/Report/1 200");
            Tap("toolbar: Report user");
            Assert.Contains("Thank you", Tap("Spam"));
            Assert.Equal(Before + 1, Requests("POST /api/Community/Report/1 200"));

            Tap("OK");
            Assert.Contains("== (menu) Overview ==", Tap("toolbar: Home"));
        }

        [Fact]
        public void MoreLoadsTheNextPageOfMembers()
        {
            OpenChampsProfile();
            Assert.Equal(2, Count("More"));
            Assert.Equal(0, Count("Ivan J."));

            TapAt("More");
            Assert.Equal(1, Count("More"));
            Assert.Equal(1, Count("Ivan J."));
            Assert.Equal(1, Count("Hanna I."));

            TapAt("More");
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
            TapAt("Follow", After: "Fiona G.");
            Tap("tab: Following");
            Assert.Equal(1, Count("Fiona G."));

            // Fiona follows Anna too: Anna is in both of her lists now.
            Assert.Contains("Fiona G.", TapAt("Fiona G."));
            Assert.Equal(2, Count("Anna B."));
            Assert.Equal("Unfollow", Screen.Elements.First(e => e.Text.StartsWith("Unfollow") || e.Text.StartsWith("Follow")).Text);

            TapAt("Unfollow");
            Assert.Equal("Follow", Screen.Elements.First(e => e.Text.StartsWith("Unfollow") || e.Text.StartsWith("Follow")).Text);
            Assert.Equal(1, Count("Anna B."));
            Run("back");
            Assert.Equal(0, Count("Fiona G."));
        }

        [Fact]
        public async Task FollowRulesOnTheServer()
        {
            NewPhone();
            await AuthenticationController.Login("anna@example.com", "Secret123!");

            Assert.False((await CommunityController.Follow(new UserFollowAction { UserID = 1, Follow = true })).Success);
            Assert.Null((await CommunityController.GetProfile(null)).Data.Follow);

            Assert.True((await CommunityController.Follow(new UserFollowAction { UserID = 107, Follow = true })).Success);
            Assert.True((await CommunityController.Follow(new UserFollowAction { UserID = 107, Follow = true })).Success);
            var Jana = (await CommunityController.GetProfile(107)).Data;
            Assert.True(Jana.Follow);
            Assert.Equal(1, Jana.UserFollower.Count(x => x.ID == 1));
            Assert.Null(Jana.UserFollower.Single(x => x.ID == 1).Follow);

            await CommunityController.Follow(new UserFollowAction { UserID = 107, Follow = false });
            Assert.False((await CommunityController.GetProfile(107)).Data.Follow);
            Assert.DoesNotContain((await CommunityController.GetMyCommunity()).Data.Follows, x => x.ID == 107);
            Assert.Contains((await CommunityController.GetMyCommunity()).Data.Follower, x => x.ID == 107);
        }

        [Fact]
        public void LocalChampShowsTheChampAndShortRegistrationsTheCompleteProfileScreen()
        {
            LogIn("anna@example.com");
            Run("menu");
            var Screen = Tap("Local champ");
            Assert.Contains("Dora E.", Screen);
            Assert.Contains("30 mini survey participants", Screen);
            Assert.Contains("You have 12 mini survey participants, the local champ has 30.", Screen);
            Assert.Contains("== < (menu) New survey ==", Tap("button Create your own mini survey"));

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
            MainLoop.Instance.Run(() => Champ = new LocalChampViewModel());
            var Dora = new UserFollower { ID = 101, Name = "Dora E." };

            Champ.SetLocalChamp(new UserLocalChamp { OwnParticipants = 3 }, 1);
            Assert.Equal((true, false, false), (Champ.ShowNoLeader, Champ.ShowIAmLeader, Champ.ShowLeader));
            Assert.Null(Champ.CurrentChamp);

            Champ.SetLocalChamp(new UserLocalChamp { Champ = Dora, Participants = 30, OwnParticipants = 30 }, 101);
            Assert.Equal((false, true, false), (Champ.ShowNoLeader, Champ.ShowIAmLeader, Champ.ShowLeader));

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
            var Name = "Berg" + DateTime.Now.Ticks % 1000;
            Type("\"Last name\"", Name);
            Assert.Contains("Personal data updated", Tap("button Save"));

            Run("menu");
            Tap("Overview");
            Run("menu");
            Assert.Contains("entry \"Last name\": " + Name, Tap("My account"));

            LogIn("ben@example.com");
            Assert.Contains("entry \"First name\": Ben", TapAt("Complete your profile"));
        }

        [Fact]
        public async Task AccountUpdateAnswersPerFieldAndStoresNothingOnAnError()
        {
            NewPhone();
            await AuthenticationController.Login("anna@example.com", "Secret123!");
            var Before = (await AccountController.GetInfo()).Data;

            var Answer = (await AccountController.Update(new AccountUpdate { Firstname = " ", Lastname = "X", EMail = "ben@example.com", Birthday = DateTime.Today.AddDays(1), Zip = "12a" })).Data;
            Assert.False(Answer.Success);
            Assert.Equal(("ERROR_Required", null, "ERROR_EMailInUse", "ERROR_InvalidBirthday", "ERROR_InvalidInput"), (Answer.ErrorFirstname, Answer.ErrorLastname, Answer.ErrorEMail, Answer.ErrorBirthday, Answer.ErrorZip));
            Assert.Equal("ERROR_InvalidEMail", (await AccountController.Update(new AccountUpdate { Firstname = "A", Lastname = "B", EMail = "anna@", Birthday = Before.Birthday })).Data.ErrorEMail);
            Assert.Equal(Before.Lastname, (await AccountController.GetInfo()).Data.Lastname);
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

            Type("\"Current password\"", "Secret123!");
            Type("\"New password\"", "short");
            Assert.Contains("The password needs at least 8 characters.", Tap("button Change password"));

            Assert.False((await AuthenticationController.Login("anna@example.com", "Another123!")).Item1);
            Assert.True((await AuthenticationController.Login("anna@example.com", "Secret123!")).Item1);
        }
    }
}
