/*
 * Walks the slogan check and BRANDPulse flows on screen by swiping cards, moving sliders and
 * tapping Next. It then reads the votes the server store holds for the user. Each test first
 * deletes that user's votes from the store, because voted slogans and brands are not offered again
 * and the store is shared by all tests. Votes are read back in store order and matched against the
 * swipes and slider values in the order they were given.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Norrorio.Api;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    /// <summary>The slogan check and BRANDPulse, opened from the overview tiles.</summary>
    public class BrandRatingTests
    {
        /// <summary>Logs in with none of the user's votes kept, so the seeded slogans and brands are open again.</summary>
        static void LogInAfresh(string EMail, int UserID)
        {
            LogIn(EMail);
            foreach (var Key in new[] { "SloganCheckVotes", "BRANDPulseVotes" })
            {
                // Each key holds a JSON array of votes, each with a UserID.
                var Votes = BrandRatingRoutes.Store.Data[Key].AsArray();
                // A copy of the matches is taken so the array is not changed while it is being
                // enumerated.
                foreach (var Vote in Votes.Where(v => (int)v["UserID"] == UserID).ToList())
                    Votes.Remove(Vote);
            }
        }

        static string Swipe(params string[] Directions)
        {
            string Screen = null;
            foreach (var Direction in Directions)
                Screen = Run("swipe " + Find("SwipeCardView") + " " + Direction);
            return Screen;
        }

        /// <summary>Moves every slider of the shown item to Value.</summary>
        static void Rate(int Value)
        {
            // The slider list is copied before the first type command, so the loop works from the
            // sliders shown at the start.
            foreach (var Slider in Xamarin.Forms.Platform.Android.Screen.Elements.Where(e => e.Text.StartsWith("slider")).ToList())
                Run("type " + Slider.Number + " " + Value);
        }

        static JsonObject[] VotesOf(string Key, int UserID) =>
            BrandRatingRoutes.Store.Data[Key].AsArray().Select(v => v.AsObject()).Where(v => (int)v["UserID"] == UserID).ToArray();

        [Fact]
        public void SloganCheckSendsASwipeAndRatingsForEachSlogan()
        {
            LogInAfresh("anna@example.com", 1);
            Assert.Contains("Welcome to the slogan check.", TapAround("Slogan check"));
            Tap("Let's go");
            // Right, left, right become SwipeValue true, false, true further down; after the third
            // swipe the rating step starts.
            Assert.Contains("Rate the slogan on each point.", Swipe("right", "left", "right"));
            Assert.Contains("1 / 3", Tap("button Next"));
            string Screen = null;
            // One value per slogan: every slider of slogan 1 gets 80, of slogan 2 gets 20, of
            // slogan 3 gets 60.
            foreach (var Value in new[] { 80, 20, 60 })
            {
                Rate(Value);
                Screen = Tap("button Next");
            }

            Assert.Contains("Thank you for your answers!", Screen);
            var Votes = VotesOf("SloganCheckVotes", 1);
            Assert.Equal(new[] { 1, 2, 3 }, Votes.Select(v => (int)v["SloganCheckID"]));
            Assert.Equal(new[] { true, false, true }, Votes.Select(v => (bool)v["SwipeValue"]));
            // Dimension 2's value per slogan is checked as a sample of the sliders set.
            Assert.Equal(new[] { 80, 20, 60 }, Votes.Select(v => (int)v["DimensionValues"]["2"]));
            // The third slogan is stored with IsTest set.
            Assert.True((bool)Votes[2]["IsTest"]);

            Assert.Contains("Overview", Tap("Back to overview"));
            TapAround("Slogan check");
            // All three slogans now carry a vote from user 1, so none is offered.
            Assert.Contains("No slogans available right now.", Tap("Let's go"));
        }

        [Fact]
        public void BRANDPulseShowsTheBrandsAndSendsTheirRatings()
        {
            LogInAfresh("anna@example.com", 1);
            TapAround("BRANDPulse");
            Assert.Contains("image http://127.0.0.1:5080/media/image1.png", Tap("Let's go"));
            Assert.Contains("Rate each brand you see.", Swipe("left", "right"));
            Tap("button Next");
            // Tapping the brand's frame opens a view with its name; that ContentView closes again
            // when tapped.
            Assert.Contains("Nordlicht Coffee", Tap("Frame"));
            Assert.Contains("ContentView", Run("show"));
            Assert.DoesNotContain("ContentView", Tap("ContentView"));
            Rate(90);
            Assert.Contains("Brisa Shoes", Tap("button Next"));
            Rate(40);

            Assert.Contains("Thank you for your answers!", Tap("button Next"));
            var Votes = VotesOf("BRANDPulseVotes", 1);
            // Swipes left, right give false, true; the sliders' 90 and 40 arrive under dimension 1
            // for brands 11 and 12.
            Assert.Equal(new[] { 11, 12 }, Votes.Select(v => (int)v["BrandID"]));
            Assert.Equal(new[] { false, true }, Votes.Select(v => (bool)v["SwipeValue"]));
            Assert.Equal(new[] { 90, 40 }, Votes.Select(v => (int)v["DimensionValues"]["1"]));
        }

        [Fact]
        public void EveryDimensionMustBeRatedBeforeTheNextSlogan()
        {
            LogInAfresh("anna@example.com", 1);
            TapAround("Slogan check");
            Tap("Let's go");
            Swipe("right", "right", "right");
            Tap("button Next");

            // Next with no slider moved stays on slogan 1 and asks for the ratings.
            Assert.Contains("Please rate every point.", Tap("button Next"));
            // Moving one slider is not enough; the position stays at 1 / 3.
            Run("type " + Find("slider") + " 70");
            var Screen = Tap("button Next");
            Assert.Contains("Please rate every point.", Screen);
            Assert.Contains("1 / 3", Screen);

            // Once every slider is set, Next moves to the second slogan and the message goes.
            Rate(30);
            Screen = Tap("button Next");
            Assert.Contains("2 / 3", Screen);
            Assert.DoesNotContain("Please rate every point.", Screen);
        }

        [Fact]
        public void WithoutSlogansOrBrandsTheEmptyTextShows()
        {
            // Ben (user 2) has neither slogans nor brands to rate.
            LogInAfresh("ben@example.com", 2);
            TapAround("Slogan check");
            Assert.Contains("No slogans available right now.", Tap("Let's go"));
            Tap("Back to overview");
            TapAround("BRANDPulse");
            Assert.Contains("No brands available right now.", Tap("Let's go"));
        }

        [Fact]
        public void AFailedSaveShowsTheErrorAndKeepsNoVotes()
        {
            LogInAfresh("anna@example.com", 1);
            TapAround("BRANDPulse");
            Tap("Let's go");
            Swipe("right", "right");
            Tap("button Next");
            Rate(55);
            Tap("button Next");
            Rate(55);
            // The session ends on the server before the votes are sent.
            CredentialsService.SaveLoginToken(new LoginResponse { UserID = 1, Token = "expired", TokenExpires = DateTime.UtcNow.AddDays(1) });

            var Screen = Tap("button Next");
            Assert.Contains("Something went wrong. Please try again later.", Screen);
            Assert.DoesNotContain("Thank you", Screen);
            // The first brand was rated and passed with Next before the token changed, yet no vote
            // is kept. So ratings are sent together at the last Next.
            Assert.Empty(VotesOf("BRANDPulseVotes", 1));
        }
    }
}
