/*
 * Renders custom controls in a fresh phone session and checks what their platform renderers do:
 * ButtonFrame taps, StandardEntry border drawing, and NorrorioMap pins with their info windows.
 * Each test builds its control and hands it to Show. Show resets the phone, starts the app and
 * makes the control the only content of a page inside a NavigationPage. The test then drives the
 * control through the Phone helpers, using the texts shown on screen.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Norrorio.App.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    public class RendererTests
    {
        /// <summary>
        /// MainPage is replaced inside MainLoop.Instance.Run, so the change happens on the app's
        /// main loop. Screen.Show comes after it, so the new page is in place before a test asks
        /// Screen.RendererFor for a renderer.
        /// </summary>
        static void Show(View Content)
        {
            NewPhone();
            Start();
            MainLoop.Instance.Run(() => Application.Current.MainPage = new NavigationPage(new ContentPage { Content = Content }));
            Screen.Show();
        }

        [Fact]
        public void ButtonFrameTapFiresItsCommandOnceAndTogglesSelectedAndColours()
        {
            var Clicks = new List<object>();
            var Button = new ButtonFrame
            {
                BackgroundColor = Color.White,
                SelectedBackgroundColor = Color.Green,
                ClickedCommand = new Command<string>(p => Clicks.Add(p)),
                ClickedCommandParameter = "42",
                Content = new Label { Text = "Go" }
            };
            Show(Button);

            // The first tap selects the frame. The command receives its parameter string exactly
            // once, the background switches to SelectedBackgroundColor, and the native view's
            // elevation is expected to be zero.
            Tap("ButtonFrame");
            Assert.Equal(new object[] { "42" }, Clicks);
            Assert.True(Button.Selected);
            Assert.Equal(Color.Green, Button.BackgroundColor);
            Assert.Equal(0f, ((Android.Views.View)Screen.RendererFor(Button)).Elevation);

            // A second tap deselects the frame and brings back BackgroundColor, so both the
            // selection and the colours toggle.
            Tap("ButtonFrame");
            Assert.False(Button.Selected);
            Assert.Equal(Color.White, Button.BackgroundColor);
        }

        [Fact]
        public void StandardEntryBackgroundFollowsItsBorderProperties()
        {
            var Entry = new StandardEntry { BorderThickness = 1, BorderColor = Color.Red, CornerRadius = 4 };
            Show(Entry);
            var Control = ((EntryRenderer)Screen.RendererFor(Entry)).Control;

            // The thickness is changed on the main loop after the renderer already exists. The
            // asserts therefore check that the background is redrawn when a property changes, not
            // only when the control is created.
            MainLoop.Instance.Run(() => Entry.BorderThickness = 2);
            var Background = (GradientDrawable)Control.Background;
            // Expected sizes are Forms units converted with ToPixels: stroke 2, corner radius 4,
            // and a left padding of 5.
            Assert.Equal((int)Control.Context.ToPixels(2), Background.StrokeWidth);
            Assert.Equal(Control.Context.ToPixels(4), Background.CornerRadius);
            Assert.Equal((int)Control.Context.ToPixels(5), Control.PaddingLeft);
        }
    
        [Fact]
        public void MapDrawsTaskPinsAndItsInfoWindowOpensTheTask()
        {
            var Map = new NorrorioMap();
            var Pin = new Xamarin.Forms.Maps.Pin { Label = "Bakery", Position = new Xamarin.Forms.Maps.Position(52.5, 13.4) };
            Map.Pins.Add(Pin);
            Map.CustomPins.Add(new NorrorioPin { Pin = Pin, TaskDefinition = new Norrorio.App.Models.TaskDefinition { Title = "Photo the shelf", LocationDescription = "Main street 1", EndDate = new System.DateTime(2030, 1, 31), BonusPoints = 40 } });
            var Kiosk = new Xamarin.Forms.Maps.Pin { Label = "Kiosk", Position = new Xamarin.Forms.Maps.Position(52.6, 13.5) };
            Map.Pins.Add(Kiosk);
            Map.CustomPins.Add(new NorrorioPin { Pin = Kiosk });
            Show(Map);

            // Tapping the task pin's label opens its info window, which must show the location
            // description and the bonus points.
            var Window = Tap("Bakery");
            Assert.Contains("Main street 1", Window);
            Assert.Contains("40", Window);

            // Tapping the info window opens the task, and "back" returns to the map. The second
            // pin has no TaskDefinition, yet tapping its marker still shows an info window.
            Assert.Contains("Photo the shelf", Tap("info window Bakery"));
            Run("back");
            Assert.Contains("info window Kiosk", Tap("marker Kiosk"));
        }
    }
}
