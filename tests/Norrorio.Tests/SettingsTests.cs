/*
 * Drives the settings page after a login: the push switch and its register requests, the FAQ link,
 * the collapsible terms sections, and the language picker. OpenSettings reaches the page through
 * the menu and returns what Tap gives back, and the tests search that result for texts. Tests that
 * change process-wide state, namely the Play Services flag and the UI culture, restore it in
 * finally blocks so that later tests start from the same state.
 */
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    public class SettingsTests
    {
        private static string OpenSettings()
        {
            Run("menu");
            return Tap("Settings");
        }

        /// <summary>The texts' language as a new start of the app's process finds it.</summary>
        private static void NewProcessCulture()
        {
            // Clearing DefaultThreadCurrentUICulture removes any culture set for new threads.
            // Resetting CurrentUICulture to InstalledUICulture then leaves the current thread as a
            // new process would find it.
            CultureInfo.DefaultThreadCurrentUICulture = null;
            CultureInfo.CurrentUICulture = CultureInfo.InstalledUICulture;
        }

        [Fact]
        public void PushSwitchFollowsTheServerAndFaqOpensInTheBrowser()
        {
            LogIn("anna@example.com");
            var Screen = OpenSettings();
            Assert.Contains("switch Push notifications: on", Screen);
            Assert.Contains("App version 1.0", Screen);

            // The request count is read before the toggle, so requests from earlier tests don't
            // affect the check that exactly one register request is sent.
            var Before = Requests("/api/Push/Register/1");
            Run("toggle " + Find("switch Push"));
            Assert.Equal(Before + 1, Requests("/api/Push/Register/1"));
            // Reopening settings must show the switch off, so the new state is read back rather
            // than only shown by the switch itself.
            Assert.Contains("switch Push notifications: off", OpenSettings());

            Tap("FAQ");
            Assert.Equal(ApiUrl + "faq", Browser.Opened.Last());
        }

        [Fact]
        public void TermsOpenWithBodiesHiddenAndAHeaderTapShowsAndHidesItsBody()
        {
            LogIn("anna@example.com");
            OpenSettings();
            var Screen = Tap("Terms");
            Assert.Contains("Terms of use", Screen);
            Assert.Contains("2. Membership", Screen);
            Assert.DoesNotContain("You can leave at any time.", Screen);

            // Tapping the same header twice first shows its body and then hides it again.
            Assert.Contains("You can leave at any time.", Tap("2. Membership"));
            Assert.DoesNotContain("You can leave at any time.", Tap("2. Membership"));

            Tap("1. Scope");
            // Find gives an element number. The element numbered one after the "1. Scope" header
            // must hold that section's body text.
            Assert.Equal("These terms apply to everyone who uses this app.", Xamarin.Forms.Platform.Android.Screen.Elements.First(e => e.Number == Find("1. Scope") + 1).Text);
        }

        [Fact]
        public void PushSwitchIsDisabledWithoutThePushService()
        {
            LogIn("anna@example.com");
            // Without Play Services the page shows the SERVICE_MISSING status and refuses the
            // toggle. The flag is reset in finally even if an assert fails.
            StandIn.Phone.PlayServicesAvailable = false;
            try
            {
                var Screen = OpenSettings();
                Assert.Contains("SERVICE_MISSING", Screen);
                Assert.Contains("cannot toggle", Run("toggle " + Find("switch Push")));
            }
            finally
            {
                StandIn.Phone.PlayServicesAvailable = true;
            }
        }

        [Fact]
        public void PickedLanguageIsSavedAndAppliedAtTheNextStart()
        {
            LogIn("anna@example.com");
            try
            {
                OpenSettings();
                // Picks the item at index 1 of the picker. The overview text must change at once,
                // and after NewProcessCulture and a new Start it must still be German, so the
                // choice was saved and not only applied to the running thread.
                Run("pick " + Find("picker") + " 1");
                Run("menu");
                Assert.Contains("Übersicht", Tap("Overview"));

                NewProcessCulture();
                var Screen = Start();
                Assert.Contains("Übersicht", Screen);
                Assert.Contains("picker: Deutsch", OpenSettings());
            }
            finally
            {
                NewProcessCulture();
            }
        }
    }
}
