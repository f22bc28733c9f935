/*
 * Checks the offer and ad tiles on the overview: offer details and their links, ad playback,
 * handling of a muted device and when the survey button appears. The constructor shortens the
 * player's media to one second, and Dispose puts the duration and the music volume back
 * afterwards. Timing checks sleep on the test thread through After and then print the screen, so
 * the device's timers and the player keep running in between. The waits are sized around that one
 * second of media.
 */
using System;
using System.Linq;
using System.Threading;
using Norrorio.App.Models;
using Norrorio.App.Pages.Tools;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    public class OffersAndAdsTests : IDisposable
    {
        /// <summary>The player's media lasts one second in these tests.</summary>
        public OffersAndAdsTests() => MediaElement.StandInDuration = TimeSpan.FromSeconds(1);

        public void Dispose()
        {
            MediaElement.StandInDuration = TimeSpan.FromSeconds(10);
            StandIn.Phone.MusicVolume = 8;
        }

        /// <summary>
        /// Icon codes and texts that the printed screen is searched for.
        /// </summary>
        const string Play = "<f04b>", Pause = "<f04c>", SoundHint = "Please turn on the sound.", SurveyButton = "Zur Umfrage";

        /// <summary>The screen after the time has passed (the device's timers and the player run meanwhile).</summary>
        static string After(double Seconds)
        {
            Thread.Sleep(TimeSpan.FromSeconds(Seconds));
            return Run("show");
        }

        /// <summary>
        /// The top page of the flyout's detail navigation, used to push pages and to find the
        /// player by its name.
        /// </summary>
        static Page Shown => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.NavigationStack.Last();

        /// <summary>Anna's ad opened from the overview and started.</summary>
        static string StartAd(string Subject)
        {
            LogIn("anna@example.com");
            TapAround(Subject);
            return TapAround("Let's go");
        }

        [Fact]
        public void OfferTileShowsTheOfferAndHereWeGoOpensItsLink()
        {
            LogIn("anna@example.com");
            var Screen = TapAround("Dragon Realm");
            // The image address is built from ApiUrl, so it follows the port chosen for the
            // in-process API.
            Assert.Contains("image " + ApiUrl + "media/offer.png", Screen);
            Assert.Contains("500", Screen);
            Assert.Contains("Install the game and reach level 10 within 7 days.", Screen);

            TapAround("Let's go");
            Assert.Equal("http://127.0.0.1:5080/offer/1", Browser.Opened.Last());
        }

        [Fact]
        public void SupportItemShowsOnlyWithASupportLinkAndALinkThatCannotOpenShowsTheError()
        {
            LogIn("anna@example.com");
            TapAround("Dragon Realm");
            // The Support toolbar item opens the offer's support link in the browser.
            Tap("toolbar: Support");
            Assert.Equal("http://127.0.0.1:5080/offer/1/support", Browser.Opened.Last());

            Run("back");
            var Screen = TapAround("Puzzle Planet");
            // An offer without a support link has no Support item and shows the icon with that
            // code instead.
            Assert.DoesNotContain("toolbar: Support", Screen);
            Assert.Contains("<f11b>", Screen);

            // An offer that has only a name is pushed directly, so its link cannot be opened and
            // the error text appears instead.
            MainLoop.Instance.Run(() => Shown.Navigation.PushAsync(new OfferwallPage(new OfferwallOffer { Name = "Broken" })));
            Run("show");
            Assert.Contains("Something went wrong.", TapAround("Let's go"));
        }

        [Fact]
        public void AdTileShowsTheIntroThenPlaysToTheEndAndTheSurveyButtonOpensTheSurvey()
        {
            LogIn("anna@example.com");
            Assert.Contains("Listen to a short radio spot", TapAround("Radio spot"));
            var Screen = TapAround("Let's go");
            Assert.DoesNotContain("Listen to a short radio spot", Screen);
            Assert.DoesNotContain(SurveyButton, Screen);

            // One second of media, a 1.5 s wait and then 0.2 s more must leave the progress at 100
            // %.
            TapAround(Play);
            After(1.5);
            Assert.Contains("progress 100%", After(0.2));
            TapAround(SurveyButton);
            Assert.Equal("http://127.0.0.1:5080/survey/ad/1", Browser.Opened.Last());
        }

        [Fact]
        public void MutedDeviceHidesPlayAndPausesTheAdUntilTheSoundIsBackOn()
        {
            StartAd("TV commercial");
            // With the volume at zero, the play icon is hidden and the sound hint is shown
            // instead.
            Run("volume 0");
            var Screen = After(0.3);
            Assert.DoesNotContain(Play, Screen);
            Assert.Contains(SoundHint, Screen);

            Run("volume 5");
            After(0.3);
            TapAround(Play);
            // Muting during playback pauses the player itself and not only its icon, as
            // CurrentState shows below.
            Run("volume 0");
            Screen = After(0.3);
            Assert.DoesNotContain(Pause, Screen);
            Assert.Contains(SoundHint, Screen);
            Assert.Equal(MediaElementState.Paused, Shown.FindByName<MediaElement>("VideoControl").CurrentState);

            Run("volume 5");
            Screen = After(0.3);
            Assert.Contains(Play, Screen);
            Assert.DoesNotContain(SoundHint, Screen);

            // Pushing another page and coming back checks that muting is still noticed after the
            // ad page reappears.
            MainLoop.Instance.Run(() => Shown.Navigation.PushAsync(new ContentPage()));
            After(0.3);
            Run("back");
            Run("volume 0");
            Assert.Contains(SoundHint, After(0.3));
        }

        [Fact]
        public void SurveyButtonShowsOnlyOnceTheMediaEndedOrTheLastImageIsShown()
        {
            StartAd("TV commercial");
            TapAround(Play);
            // After 0.3 s of one-second media playback has not ended, so pausing must not show the
            // survey button.
            Thread.Sleep(300);
            Assert.DoesNotContain(SurveyButton, TapAround(Pause));

            TapAround(Play);
            // Playing on past the end shows the button and hides the play icon.
            var Screen = After(1.5);
            Assert.Contains(SurveyButton, Screen);
            Assert.DoesNotContain(Play, Screen);

            Run("back");
            TapAround("Print campaign");
            // An image ad shows a carousel of three images, and the button appears only once the
            // second swipe reaches the last one.
            Assert.Contains("carousel 1/3", TapAround("Let's go"));
            Assert.DoesNotContain(SurveyButton, Run("swipe " + Find("carousel") + " left"));
            Assert.Contains(SurveyButton, Run("swipe " + Find("carousel") + " left"));
        }
    }
}
