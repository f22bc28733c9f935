/*
 * Drives the Android head through device commands such as push, token, push-data, geofence, boot
 * and widget. It then checks what reached the phone, the preferences and the server. Server
 * traffic is checked as the change in Requests for a path between before and after, since counts
 * carry over between tests. Geofences are read and cleared only under a lock on the phone's
 * collection. Trigger paths take the form user/spot/transition, with enter, exit and dwell sent as
 * 0, 1 and 2. The flags GeospotProject, GeospotProjectRegistered and GeospotUpdateOnReboot mark
 * three things: spots still waiting for registration, spots registered, and spots due again at
 * boot.
 */
using System;
using System.Linq;
using System.Threading;
using Android.Gms.Location;
using Norrorio.App.Droid;
using Norrorio.App.Droid.Code.Services;
using Xamarin.Essentials;
using Xunit;
using static Norrorio.Tests.Phone;
using Device = StandIn.Phone;

namespace Norrorio.Tests
{
    /// <summary>
    /// The Android head's services, receivers and widget, reached by the device commands.
    /// Anna (user 1) has the geo spots 11 (enter), 12 (exit) and 13 (dwell, 5 minutes).
    /// </summary>
    public class AndroidHeadTests
    {
        const string Fine = "android.permission.ACCESS_FINE_LOCATION";

        /// <summary>Anna logged in on a phone that has no geofences, location granted and GPS on.</summary>
        static void AnnaWithLocation()
        {
            LogIn("anna@example.com");
            // Earlier tests can leave geofences behind; clearing them lets each test compare the
            // exact set it registers.
            lock (Device.Geofences)
                Device.Geofences.Clear();
            Device.SetGranted(Fine, true);
            Device.GpsEnabled = true;
        }

        /// <summary>
        /// Keys are sorted, so assertions hold whatever order the spots were added in.
        /// </summary>
        static string[] Geofences()
        {
            lock (Device.Geofences)
                return Device.Geofences.Keys.OrderBy(k => k).ToArray();
        }

        /// <summary>Work the app started without awaiting it (a token sent) ends a moment later.</summary>
        static bool Eventually(Func<bool> Condition)
        {
            // Polls up to 50 times with 100 ms between, about five seconds. It then checks once
            // more, so a condition met during the last sleep still counts.
            for (int i = 0; i < 50 && !Condition(); i++)
                Thread.Sleep(100);
            return Condition();
        }

        [Fact]
        public void PushWithANotificationIsShownAndOpensTheApp()
        {
            LogIn("anna@example.com");
            // The text before the bar in the command shows as the title and the rest as the body,
            // as "Hello: World".
            Assert.Contains("[notification 1234 on Norrorio.com] Hello: World", Run("push Hello | World"));
            // Tapping the notification opens MainActivity.
            Assert.Equal(typeof(MainActivity), Device.Notifications.Last().ContentIntent.Intent.ComponentType);
        }

        [Fact]
        public void NewTokenIsStoredAndSentOnlyWhenItChanged()
        {
            LogIn("anna@example.com");
            // A fresh token each run, so the first send is a change even when an earlier run
            // stored another token.
            var Token = "token-" + Guid.NewGuid();
            var Before = Requests("/api/Push/Register/1");

            Run("token " + Token);
            // The send is not awaited by the command, so the count is polled until it has risen by
            // one.
            Assert.True(Eventually(() => Requests("/api/Push/Register/1") == Before + 1));
            Assert.Equal(Token, Preferences.Get("PushDeviceToken", ""));

            Run("token " + Token);
            // Half a second gives a send that should not happen time to show up before the count
            // is checked.
            Thread.Sleep(500);
            Assert.Equal(Before + 1, Requests("/api/Push/Register/1"));
        }

        [Fact]
        public void GeoSpotPushRegistersTheUsersSpotsAndRemoveDropsThem()
        {
            AnnaWithLocation();
            var Before = Requests("/api/GeoSpot/Registered/1/13");

            // Registering the spots also reports spot 13 as registered to the server, once.
            Assert.Contains("[geofence added] geofence 13", Run("push-data Task=GeoSpot Command=Update"));
            Assert.Equal(new[] { "11", "12", "13" }, Geofences());
            Assert.Equal(Before + 1, Requests("/api/GeoSpot/Registered/1/13"));
            Assert.True(Preferences.ContainsKey("GeospotProjectRegistered"));

            // Remove drops every geofence and clears the registered flag.
            Run("push-data Task=GeoSpot Command=Remove");
            Assert.Empty(Geofences());
            Assert.False(Preferences.ContainsKey("GeospotProjectRegistered"));
        }

        [Fact]
        public void GeofenceTransitionIsReportedToTheServer()
        {
            AnnaWithLocation();
            Run("push-data Task=GeoSpot Command=Update");
            var Before = Requests("/api/GeoSpot/Triggered/1/11/0");

            // Entering spot 11 is sent with transition 0.
            Run("geofence enter 11");
            Assert.Equal(Before + 1, Requests("/api/GeoSpot/Triggered/1/11/0"));
        }

        [Fact]
        public void TriggerStatesMapToTransitionsBothWaysAndAnErrorEventIsOnlyLogged()
        {
            AnnaWithLocation();
            Run("push-data Task=GeoSpot Command=Update");
            // Reads the geofence the app built for a spot, as it was handed to the phone.
            ParcelableGeofence Spot(string ID) { lock (Device.Geofences) return (ParcelableGeofence)Device.Geofences[ID].Geofence; }

            Assert.Equal(Geofence.GeofenceTransitionEnter, Spot("11").TransitionTypes);
            Assert.Equal(Geofence.GeofenceTransitionExit, Spot("12").TransitionTypes);
            Assert.Equal(Geofence.GeofenceTransitionDwell, Spot("13").TransitionTypes);
            // The dwell delay of 5 minutes is given in milliseconds: 5 * 60 * 1000 = 300000.
            Assert.Equal(5 * 60 * 1000, Spot("13").LoiteringDelay);

            var Exit = Requests("/api/GeoSpot/Triggered/1/12/1");
            var Dwell = Requests("/api/GeoSpot/Triggered/1/13/2");
            // The states also map back when reporting: exit is sent as 1 and dwell as 2.
            Run("geofence exit 12");
            Run("geofence dwell 13");
            Assert.Equal(Exit + 1, Requests("/api/GeoSpot/Triggered/1/12/1"));
            Assert.Equal(Dwell + 1, Requests("/api/GeoSpot/Triggered/1/13/2"));

            var Triggered = Requests("/api/GeoSpot/Triggered/");
            // An intent carrying only an error code, started straight at the trigger service.
            var Error = new Android.Content.Intent(Android.App.Application.Context, typeof(GeoSpotTriggerService));
            Error.PutExtra(GeofencingEvent.ExtraErrorCode, 1000);
            StandIn.DeviceCommands.StartService(Error);
            Run("show");
            // The error code is only written to the log; no trigger request follows.
            Assert.Contains("E/GeoSpotTriggerService: 1000", Device.Logcat);
            Assert.Equal(Triggered, Requests("/api/GeoSpot/Triggered/"));
        }

        [Fact]
        public void FailedRegistrationStopsAtThatSpotAndShowsTheGeoSpotNotification()
        {
            AnnaWithLocation();
            // Without the permission no spot is registered and the GeoSpot notification shows,
            // while GeospotProject stays set for a later try.
            Device.SetGranted(Fine, false);
            Assert.Contains("TODO GeoSpot NotificationTitle", Run("push-data Task=GeoSpot Command=Update"));
            Assert.Empty(Geofences());
            Assert.True(Preferences.ContainsKey("GeospotProject"));

            // The permission is taken away once the first spot is registered.
            Device.SetGranted(Fine, true);
            // Runs on each shown line, so the permission goes right after the first geofence is
            // added and the next registration fails.
            Action<string> Revoke = Line => { if (Line.StartsWith("[geofence added]")) Device.SetGranted(Fine, false); };
            Device.Shown += Revoke;
            try
            {
                Assert.Contains("TODO GeoSpot NotificationTitle", Run("push-data Task=GeoSpot Command=Update"));
            }
            finally
            {
                // Removed so that later tests do not lose the permission on their screens.
                Device.Shown -= Revoke;
            }
            // Only spot 11 is registered; the registered flag stays unset and GeospotProject
            // remains for a retry.
            Assert.Equal(new[] { "11" }, Geofences());
            Assert.True(Preferences.ContainsKey("GeospotProject"));
            Assert.False(Preferences.ContainsKey("GeospotProjectRegistered"));
        }

        [Fact]
        public void GeoSpotFlagAsksForLocationOnTheOverviewThenRegistersTheSpots()
        {
            // Logging in alone asks for no location permission.
            Assert.DoesNotContain(Fine, LogIn("anna@example.com"));
            lock (Device.Geofences)
                Device.Geofences.Clear();
            Assert.Contains("TODO GeoSpot NotificationTitle", Run("push-data Task=GeoSpot Command=Update"));

            Run("menu");
            // The first overview visit after the pending flag asks for location and the phone
            // grants it; no spot is registered on this visit yet.
            Assert.Contains("[permission] " + Fine + ": Granted", Tap("Overview"));
            Assert.Empty(Geofences());

            var Before = Requests("/api/GeoSpot/Registered/1/13");
            Run("menu");
            // The next overview visit registers the spots and clears the pending flag.
            Tap("Overview");
            Assert.Equal(new[] { "11", "12", "13" }, Geofences());
            Assert.Equal(Before + 1, Requests("/api/GeoSpot/Registered/1/13"));
            Assert.False(Preferences.ContainsKey("GeospotProject"));
        }

        [Fact]
        public void BootReregistersOnlyWhenTheFlagIsSetAndNoSpotsClearTheFlag()
        {
            AnnaWithLocation();
            var Before = Requests("/api/GeoSpot/1");
            // With no flag set, boot does not even fetch the user's spots.
            Run("boot");
            Assert.Equal(Before, Requests("/api/GeoSpot/1"));

            Run("push-data Task=GeoSpot Command=Update");
            Assert.True(Preferences.ContainsKey("GeospotUpdateOnReboot"));
            // Cleared to act like a reboot that lost the geofences.
            lock (Device.Geofences)
                Device.Geofences.Clear();
            Run("boot");
            Assert.Equal(new[] { "11", "12", "13" }, Geofences());

            LogIn("ben@example.com");
            Device.SetGranted(Fine, true);
            // Ben has no spots: with the flag set, boot clears it instead of registering anything.
            Preferences.Set("GeospotUpdateOnReboot", true);
            Run("boot");
            Assert.False(Preferences.ContainsKey("GeospotUpdateOnReboot"));
        }

        [Fact]
        public void WidgetShowsTheTwoBestCurrentInterviews()
        {
            LogIn("anna@example.com");
            Assert.Contains("(tap opens Intent { cmp=Norrorio.App.Droid.MainActivity })", Run("widget"));
            var Rows = Device.Widget.Rows().ToArray();
            Assert.Equal(2, Rows.Length);
            // Rows come in the app's ranking order: Shopping habits before Travel community.
            Assert.StartsWith("Shopping habits", Rows[0]);
            Assert.StartsWith("Travel community", Rows[1]);
        }

        [Fact]
        public void WidgetFillsWithTheBestPartnerSurveyAndShowsTheEmptyRowWithoutLogin()
        {
            LogIn("ben@example.com");
            Run("widget");
            var Rows = Device.Widget.Rows().ToArray();
            Assert.Equal(2, Rows.Length);
            Assert.StartsWith("Social media use", Rows[0]);
            // The second row holds the best partner survey, which shows 200 in its row.
            Assert.Contains("| 200 |", Rows[1]);

            // A new phone with the app started and nobody logged in shows a single row with the
            // no-survey text.
            NewPhone();
            Start();
            Run("widget");
            Assert.Equal(new[] { ResourcesApp.AppEntries.TEXT_CurrPolls_NoSurveyShort }, Device.Widget.Rows().ToArray());
        }
    }
}
