/*
 * Checks the app's gaming-world ad service in two ways: through the overview tile, and by calling
 * IAdService directly on the main loop. Each check then reads what the SDK and the phone recorded.
 * AdjoeSdk and StandIn.Phone hold static state that every test shares. So each test resets
 * AdjoeSdk.Initialized before it counts inits, and it compares counters such as Inits and
 * StartedActivities.Count with values taken at its start rather than with fixed numbers. Device
 * settings changed for a test are put back in a finally block, so later tests see a phone with an
 * advertising id, Play services and unlimited tracking.
 */
using System;
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using StandIn;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    /// <summary>
    /// The overview's gaming-world tile reaches IAdService through DependencyService; the SDK's
    /// rules are checked by calling the service on the app's main loop, as the tile does.
    /// </summary>
    public class AdServiceTests
    {
        /// <summary>Runs the calls on the main loop; returns what the phone showed meanwhile and the screen.</summary>
        static string Call(Action<IAdService> Work)
        {
            MainLoop.Instance.Run(() => Work(DependencyService.Get<IAdService>()));
            return Screen.Show();
        }

        /// <summary>
        /// Every world built here carries the same playtime hash, so only gender and age vary
        /// between calls; Age is 30 when a test does not pass one.
        /// </summary>
        static Gamingworld World(string Gender, int Age = 30) => new Gamingworld { Gender = Gender, Age = Age, PlaytimeHash = "playtime-hash-1" };

        [Fact]
        public void GamingWorldTileInitsTheSdkOnceWithTheUsersValuesAndOpensTheOfferwall()
        {
            LogIn("anna@example.com");
            // Cleared so the tap has to initialise the SDK again, even if an earlier test already
            // did.
            AdjoeSdk.Initialized = false;
            var Inits = AdjoeSdk.Inits;

            var Shown = TapAround("Gaming world");
            // The expected birth year shifts on 12 April: before that date the string expects
            // 1991, from it on 1990, so the year follows an age that rises on that day.
            Assert.Contains($"[adjoe] init stand-in-playtime-hash: user 1, FEMALE, born {1990 + (DateTime.Today < new DateTime(DateTime.Today.Year, 4, 12) ? 1 : 0)}-01-01", Shown);
            Assert.Contains("[activity started] Intent { cmp=com.norrorio.app/io.adjoe.sdk.AdjoeActivity }", Shown);
            // A second tap still opens the offerwall, but the next line shows it did not
            // initialise again: Inits rose by one over both taps.
            Assert.Contains("[activity started] Intent { cmp=com.norrorio.app/io.adjoe.sdk.AdjoeActivity }", TapAround("Gaming world"));
            Assert.Equal(Inits + 1, AdjoeSdk.Inits);

            // Ben's overview has no gaming-world tile.
            Assert.DoesNotContain("Gaming world", LogIn("ben@example.com"));
        }

        [Fact]
        public void GamingWorldOpensNothingWithoutAnAdvertisingIdOrPlayServicesOrWithLimitedTracking()
        {
            LogIn("anna@example.com");
            var Id = StandIn.Phone.AdvertisingId;
            var Started = StandIn.Phone.StartedActivities.Count;
            try
            {
                // An empty advertising id, then limited tracking, then missing Play services are
                // tried one at a time, each time with the other two set back to normal.
                StandIn.Phone.AdvertisingId = "";
                TapAround("Gaming world");
                StandIn.Phone.AdvertisingId = Id;
                StandIn.Phone.LimitAdTracking = true;
                TapAround("Gaming world");
                StandIn.Phone.LimitAdTracking = false;
                StandIn.Phone.PlayServicesAvailable = false;
                TapAround("Gaming world");
            }
            finally
            {
                StandIn.Phone.AdvertisingId = Id;
                StandIn.Phone.LimitAdTracking = false;
                StandIn.Phone.PlayServicesAvailable = true;
            }
            // None of the three taps started an activity.
            Assert.Equal(Started, StandIn.Phone.StartedActivities.Count);
        }

        [Fact]
        public void GenderMapsToTheSdksAndTheBirthYearComesFromTheAge()
        {
            LogIn("anna@example.com");
            foreach (var (Gender, Age, Expected) in new[] { ("male", 18, "MALE"), ("female", 45, "FEMALE"), ("diverse", 30, "UNKNOWN") })
            {
                // Reset on every round; otherwise the first round's init would stand and the later
                // genders would never reach the SDK, as the once-only test below shows.
                AdjoeSdk.Initialized = false;
                Call(s => s.InitGamingWorld(2, World(Gender, Age)));

                Assert.Equal(Expected, AdjoeSdk.Gender);
                // For example, age 45 in year Y expects 1 January of Y-45; only the date part is
                // compared.
                Assert.Equal(new DateTime(DateTime.Now.Year - Age, 1, 1), AdjoeSdk.BirthDate.Value.Date);
            }
        }

        [Fact]
        public void SdkIsInitialisedOnlyOnceAndTheOfferwallNeedsIt()
        {
            LogIn("anna@example.com");
            AdjoeSdk.Initialized = false;
            var Started = StandIn.Phone.StartedActivities.Count;
            // Opening the offerwall before any init starts no activity.
            Call(s => s.OpenGamingworld(1, Guid.Empty, World("male")));
            Assert.Equal(Started, StandIn.Phone.StartedActivities.Count);

            var Inits = AdjoeSdk.Inits;
            // Three inits count as one: two run in one main-loop run and one in a later run. The
            // first call's values, user 1 and male, stay.
            Call(s =>
            {
                s.InitGamingWorld(1, World("male"));
                s.InitGamingWorld(2, World("female"));
            });
            Call(s => s.InitGamingWorld(3, World("female")));

            Assert.Equal(Inits + 1, AdjoeSdk.Inits);
            Assert.Equal("1", AdjoeSdk.UserId);
            Assert.Equal("MALE", AdjoeSdk.Gender);
        }
    }
}
