/*
 * Tests the challenge list, the leaderboard and the badge claim on screen. It also tests the
 * Challenge model's rules for sections, progress and claiming directly. Before opening the list, a
 * test writes user 1's participation into the shared server store through Participation, which
 * sets her section and shown progress. Each Participation call first removes any earlier entry, so
 * the tests do not depend on one another's order. Positions are read from Screen.Elements:
 * SectionOf finds a card's section as the last top-level heading ending in "challenges" before the
 * card.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Norrorio.Api;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels.Community;
using Xamarin.Forms;
using Xunit;
using static Norrorio.Tests.Phone;
using Screen = Xamarin.Forms.Platform.Android.Screen;

namespace Norrorio.Tests
{
    /// <summary>
    /// Anna's challenges (country 1): "Mini survey fan" to accept, "Survey marathon" completed,
    /// "Community star" a running ranking with Anna 7th of 9, "Spring sprint" ended at 2 / 4.
    /// </summary>
    public class ChallengeTests
    {
        const int Anna = 1;

        /// <summary>Sets Anna's part in a challenge on the server: none (null), or her value and claim.</summary>
        static void Participation(int ChallengeID, int? Value, bool Claimed = false)
        {
            // Participation can run before any login, so the class constructor is forced here to
            // make sure the store exists first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Phone).TypeHandle); // starts the API replacement
            var Participants = BrandRatingRoutes.Store.Data["ChallengeParticipants"].AsArray();
            // Earlier entries are removed first, so at most one entry per challenge and user
            // stays; the matches are copied because the array changes.
            foreach (var Entry in Participants.Where(p => (int)p["ChallengeID"] == ChallengeID && (int)p["UserID"] == Anna).ToList())
                Participants.Remove(Entry);
            // Null leaves no entry, which the list shows as a challenge not yet accepted.
            if (Value != null)
                Participants.Add(new JsonObject { ["ChallengeID"] = ChallengeID, ["UserID"] = Anna, ["Value"] = Value, ["BadgeClaimed"] = Claimed });
        }

        static string OpenChallenges(string EMail = "anna@example.com")
        {
            LogIn(EMail);
            Run("menu");
            return Tap("Challenges");
        }

        /// <summary>The title of the section the card with this header is listed in.</summary>
        static string SectionOf(string Header) => Screen.Elements.Last(e => e.Number < Find(Header) && e.Depth == 0 && e.Text.EndsWith("challenges")).Text;

        [Fact]
        public void ChallengesFromTheMenuAcceptOneAndClaimACompletedBadge()
        {
            // Challenge 1 is not joined, and challenge 2 is at 5, which the list shows as 5 / 5,
            // its target reached.
            Participation(1, null);
            Participation(2, 5);
            var Shown = OpenChallenges();
            Assert.Contains("image (StreamImageSource)", Shown);
            Assert.Equal("Available challenges", SectionOf("Mini survey fan"));
            Assert.Equal("Accepted challenges", SectionOf("Survey marathon"));
            Assert.Equal("Past challenges", SectionOf("Spring sprint"));
            Assert.Contains("5 / 5", Shown);

            // Accepting moves Mini survey fan to the accepted section, starting at 0 / 3.
            Shown = TapAround("Take part now");
            Assert.Equal("Accepted challenges", SectionOf("Mini survey fan"));
            Assert.Contains("0 / 3", Shown);

            Shown = TapAround("Claim badge");
            Assert.Contains("Congratulations!", Shown);
            // The badge image must come after the congratulation text, so the search starts there.
            Assert.Contains("image " + ApiUrl + "media/badge-marathon.svg", Shown.Substring(Shown.IndexOf("Congratulations!")));
            Assert.Contains("You have earned the badge \"Marathon runner\".", Shown);
            // A claimed badge moves the challenge to past challenges and its claim button goes.
            Assert.Equal("Past challenges", SectionOf("Survey marathon"));
            Assert.DoesNotContain("Claim badge", Shown);

            Assert.DoesNotContain("Congratulations!", TapAround("Back"));
        }

        [Fact]
        public void LeaderboardShowsPlacesWithAGapBeforeTheUsersOwnAndOpensAMembersProfile()
        {
            // Place 7 on the ranking.
            Participation(3, 7);
            OpenChallenges();
            Assert.Contains("== < (menu) Community star ==", TapAround("Community star"));
            var Rows = Screen.Elements.Select(e => e.Text).Where(t => t == "..." || t.EndsWith(".") && int.TryParse(t.TrimEnd('.'), out _));
            // The top three, a gap, then the places around the user's own: 6, 7 and 8.
            Assert.Equal(new[] { "1.", "2.", "3.", "...", "6.", "7.", "8." }, Rows);
            Assert.Contains("image " + ApiUrl + "api/Account/Avatar/dora.png", Screen.Show());
            Assert.Equal("<f007>", Screen.Elements[Find("Fiona G.") - 2].Text);

            // Reads the colour of the label that holds a name.
            Color ColorOf(string Name) => ((Label)Screen.Elements.First(e => e.Text == Name).Target).TextColor;
            // The user's own row is coloured #00646E; other members keep the default colour.
            Assert.Equal(Color.FromHex("#00646E"), ColorOf("Anna B."));
            Assert.Equal(Color.Default, ColorOf("Carl D."));

            // Tapping a member opens the profile, which has a report option.
            var Profile = Tap("Carl D.");
            Assert.Contains("toolbar: Report user", Profile);
            Assert.Contains("Carl D.", Profile);
        }

        [Fact]
        public void AProgressChangeReachesTheListWhenItShowsAgain()
        {
            Participation(4, 2);
            Assert.Contains("2 / 4", OpenChallenges());
            TapAround("Spring sprint");
            // The progress changes on the server while the detail page is open.
            Participation(4, 3);

            ChallengeViewModel Announced = null;
            // Subscribed only around the back navigation, so the message from the list reload is
            // caught and later tests keep no handler from this one.
            MessagingCenter.Subscribe<ChallengeViewModel>(this, "CHALLENGE_ProgressChange", Model => Announced = Model);
            var Shown = Run("back");
            MessagingCenter.Unsubscribe<ChallengeViewModel>(this, "CHALLENGE_ProgressChange");

            Assert.Contains("3 / 4", Shown);
            // The message carries the list's model, already holding the new value 3.
            Assert.Equal(3, Announced.Challenges.Single(x => x.Header == "Spring sprint").CurrentValue);
        }

        [Fact]
        public void NoChallengesShowTheEmptyTextAndFailedCallsTheError()
        {
            var Shown = OpenChallenges("ben@example.com");
            Assert.Contains("No challenges available right now.", Shown);
            // With no challenges, no section heading is shown.
            Assert.DoesNotContain("Available challenges", Shown);

            // The badge was claimed meanwhile (on another phone): the server refuses the second claim.
            Participation(2, 5);
            OpenChallenges();
            // The claim is marked on the server only after the list has shown the badge as
            // claimable.
            Participation(2, 5, Claimed: true);
            Shown = TapAround("Claim badge");
            Assert.Contains("Something went wrong. Please try again later.", Shown);
            Assert.DoesNotContain("Congratulations!", Shown);

            // The session ends on the server before the list loads.
            LogIn("anna@example.com");
            CredentialsService.SaveLoginToken(new LoginResponse { UserID = Anna, Token = "expired", TokenExpires = DateTime.UtcNow.AddDays(1) });
            Run("menu");
            Shown = Tap("Challenges");
            Assert.Contains("Something went wrong. Please try again later.", Shown);
            Assert.DoesNotContain("Past challenges", Shown);
        }

        [Fact]
        public void EachChallengeFallsInOneSectionByAcceptanceEndAndClaim()
        {
            var Running = DateTime.Now.AddDays(7);
            var Ended = DateTime.Now.AddDays(-1);
            string Section(bool Registered, DateTime End, bool Claimed = false)
            {
                var Challenge = new Challenge { IsRegistered = Registered, Enddate = End, BadgeClaimed = Claimed, Target = 1, CurrentValue = 1 };
                // The three flags are joined into one string, so getting exactly "past" also
                // proves the challenge is neither available nor accepted.
                return (Challenge.IsAvailable ? "available" : "") + (Challenge.IsAccepted ? "accepted" : "") + (Challenge.IsPast ? "past" : "");
            }
            // A claimed badge makes a running, accepted challenge past; a challenge never accepted
            // is past once it has ended.
            Assert.Equal("past", Section(true, Running, Claimed: true));
            Assert.Equal("past", Section(false, Ended));
        }

        [Fact]
        public void ProgressIsTheShareOfTheTargetAndOnlyACompletedChallengeIsClaimable()
        {
            Challenge Progress(int Value, int Target, bool Claimed = false) =>
                new Challenge { Type = ChallengeType.Progress, IsRegistered = true, Enddate = DateTime.Now.AddDays(7), CurrentValue = Value, Target = Target, BadgeClaimed = Claimed };
            Challenge Ranking(int Place, int Days) =>
                new Challenge { Type = ChallengeType.Ranking, IsRegistered = true, Enddate = DateTime.Now.AddDays(Days), CurrentValue = Place, Target = 3 };

            // 3 of 10 is 0.3, compared to six decimals because the division is done in double.
            Assert.Equal(0.3, Progress(3, 10).Progress, 6);
            // 12 of 10 is capped at 1, and on the next line a target of 0 gives 0 rather than
            // dividing by zero.
            Assert.Equal(1, Progress(12, 10).Progress);
            Assert.Equal(0, Progress(3, 0).Progress);

            // Claimable needs the target reached and the badge not yet claimed; IsCompleted stays
            // true after the claim.
            Assert.False(Progress(9, 10).IsClaimable);
            Assert.True(Progress(10, 10).IsClaimable);
            Assert.False(Progress(10, 10, Claimed: true).IsClaimable);
            Assert.True(Progress(10, 10, Claimed: true).IsCompleted);
            // Left at its default, IsRegistered is false, so a reached target alone is not
            // claimable.
            Assert.False(new Challenge { Enddate = DateTime.Now.AddDays(7), CurrentValue = 10, Target = 10 }.IsClaimable);

            // A ranking counts only once it has ended, and only within the first Target places.
            Assert.False(Ranking(2, 7).IsClaimable);
            // Days -1 means the ranking ended yesterday; place 3 equals Target 3 and so still
            // counts.
            Assert.True(Ranking(3, -1).IsClaimable);
            Assert.False(Ranking(4, -1).IsClaimable);
        }
    }
}
