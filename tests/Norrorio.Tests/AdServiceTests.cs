using System;
using System.Threading.Tasks;
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using StandIn;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    /// <summary>
    /// No screen calls IAdService, so these tests start the app, log in and call the service the
    /// shared code gets from DependencyService on the app's main loop, as a page would.
    /// </summary>
    public class AdServiceTests
    {
        static T Call<T>(Func<IAdService, Task<T>> Work)
        {
            T Result = default;
            MainLoop.Instance.Run(async () => Result = await Work(DependencyService.Get<IAdService>()));
            return Result;
        }

        /// <summary>Runs the calls on the main loop; returns what the phone showed meanwhile and the screen.</summary>
        static string Call(Action<IAdService> Work)
        {
            MainLoop.Instance.Run(() => Work(DependencyService.Get<IAdService>()));
            return Screen.Show();
        }

        static Gamingworld World(string Gender, int Age = 30) => new Gamingworld { Gender = Gender, Age = Age, PlaytimeHash = "playtime-hash-1" };

        [Fact]
        public void AdvertisingIdIsGrantedAndReadAsGuid()
        {
            LogIn("anna@example.com");

            Assert.Equal(PermissionStatus.Granted, Call(s => s.CheckStatus()));
            Assert.Equal(PermissionStatus.Granted, Call(s => s.RequestPermission()));
            Assert.Equal(Guid.Parse(StandIn.Phone.AdvertisingId), Call(s => s.GetId()));
        }

        [Fact]
        public void EmptyOrFailingAdvertisingIdIsDeniedAndEmpty()
        {
            LogIn("anna@example.com");
            var Id = StandIn.Phone.AdvertisingId;
            try
            {
                StandIn.Phone.AdvertisingId = "";
                Assert.Equal(PermissionStatus.Denied, Call(s => s.CheckStatus()));
                Assert.Equal(Guid.Empty, Call(s => s.GetId()));

                StandIn.Phone.AdvertisingId = Id;
                StandIn.Phone.PlayServicesAvailable = false;
                Assert.Equal(PermissionStatus.Denied, Call(s => s.RequestPermission()));
                Assert.Equal(Guid.Empty, Call(s => s.GetId()));
            }
            finally
            {
                StandIn.Phone.AdvertisingId = Id;
                StandIn.Phone.PlayServicesAvailable = true;
            }
        }

        [Fact]
        public void GamingWorldInitsTheSdkWithTheUsersValuesAndOpensTheOfferwall()
        {
            LogIn("anna@example.com");
            AdjoeSdk.Initialized = false;

            var Shown = Call(s =>
            {
                s.InitGamingWorld(1, World("female"));
                s.OpenGamingworld(1, Guid.Empty, World("female"));
            });

            Assert.Contains($"[adjoe] init playtime-hash-1: user 1, FEMALE, born {DateTime.Now.Year - 30}-01-01, process com.norrorio.app", Shown);
            Assert.Contains("[adjoe] onInitialisationFinished called back on AdjoeInitialisationListener", Shown);
            Assert.Contains("[activity started] Intent { cmp=com.norrorio.app/io.adjoe.sdk.AdjoeActivity }", Shown);
        }

        [Fact]
        public void GenderMapsToTheSdksAndTheBirthYearComesFromTheAge()
        {
            LogIn("anna@example.com");
            foreach (var (Gender, Age, Expected) in new[] { ("male", 18, "MALE"), ("female", 45, "FEMALE"), ("diverse", 30, "UNKNOWN") })
            {
                AdjoeSdk.Initialized = false;
                Call(s => s.InitGamingWorld(2, World(Gender, Age)));

                Assert.Equal(Expected, AdjoeSdk.Gender);
                Assert.Equal(new DateTime(DateTime.Now.Year - Age, 1, 1), AdjoeSdk.BirthDate.Value.Date);
            }
        }

        [Fact]
        public void SdkIsInitialisedOnlyOnceAndTheOfferwallNeedsIt()
        {
            LogIn("anna@example.com");
            AdjoeSdk.Initialized = false;
            var Started = StandIn.Phone.StartedActivities.Count;
            Call(s => s.OpenGamingworld(1, Guid.Empty, World("male")));
            Assert.Equal(Started, StandIn.Phone.StartedActivities.Count);

            var Inits = AdjoeSdk.Inits;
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
