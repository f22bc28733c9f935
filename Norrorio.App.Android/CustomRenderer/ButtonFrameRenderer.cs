/*
 * Renders a ButtonFrame as a Material frame that lifts while pressed and toggles its Selected flag
 * on release. Whenever Selected changes, it swaps in the selected background and border colors.
 */
using Android.Content;
using Norrorio.App.Controls;
using Xamarin.Forms.Material.Android;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Norrorio.App.Controls.ButtonFrame), typeof(Norrorio.App.Droid.CustomRenderer.ButtonFrameRenderer))]

namespace Norrorio.App.Droid.CustomRenderer
{
    public class ButtonFrameRenderer : MaterialFrameRenderer
    {
        public ButtonFrameRenderer(Context context) : base(context)
        {
            Touch += ButtonFrameRenderer_Touch;
        }

        /// <summary>
        /// Elevation captured at touch down and restored on up or cancel.
        /// </summary>
        float DefaultElevationValue = 0f;

        private void ButtonFrameRenderer_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            ButtonFrame button = (ButtonFrame)this.Element;

            // Down saves the elevation and raises it to 10. Up toggles Selected, sends the clicked
            // command and restores the elevation. Cancel only restores it, so a cancelled gesture
            // neither toggles nor clicks.
            if (e.Event.Action == Android.Views.MotionEventActions.Down)
            {      
                this.DefaultElevationValue = this.Elevation;
                ViewExtensions.SetElevation(this, 10f);
            }
            else if (e.Event.Action == Android.Views.MotionEventActions.Up)
            {
                button.Selected = !button.Selected;
                button.SendClickedCommand();
                ViewExtensions.SetElevation(this, this.DefaultElevationValue);
            }
            else if (e.Event.Action == Android.Views.MotionEventActions.Cancel)
            {
                ViewExtensions.SetElevation(this, this.DefaultElevationValue);
            }
        }
        /// <summary>
        /// Colors saved when the button becomes selected and written back when it is deselected. If
        /// nothing was saved yet, Default is written back.
        /// </summary>
        Xamarin.Forms.Color DefaultBackgroundColor = Xamarin.Forms.Color.Default;
        Xamarin.Forms.Color DefaultBorderColor = Xamarin.Forms.Color.Default;
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            ButtonFrame button = (ButtonFrame)sender;

            if (e.PropertyName.Equals("Selected"))
            {
                // A selected color of Default means no selected look, so that color is left alone
                // in both directions. Example: with SelectedBackgroundColor red, selecting saves
                // the current background and sets red, and deselecting writes the saved color
                // back.
                if (button.Selected && button.SelectedBackgroundColor != Xamarin.Forms.Color.Default)
                {
                    this.DefaultBackgroundColor = button.BackgroundColor;
                    button.BackgroundColor = button.SelectedBackgroundColor;
                }
                else if (button.SelectedBackgroundColor != Xamarin.Forms.Color.Default)
                {
                    button.BackgroundColor = this.DefaultBackgroundColor;
                }

                if (button.Selected && button.SelectedBorderColor != Xamarin.Forms.Color.Default)
                {
                    this.DefaultBorderColor = button.BorderColor;
                    button.BorderColor = button.SelectedBorderColor;
                }
                else if (button.SelectedBorderColor != Xamarin.Forms.Color.Default)
                {
                    button.BorderColor = this.DefaultBorderColor;
                }

            }
        }
    }
}
