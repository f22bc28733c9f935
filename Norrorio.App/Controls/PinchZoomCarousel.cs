using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// Carousel of images; on the phone its images zoom with a pinch, a gesture a headless screen
    /// cannot make, so here it is a plain CarouselView.
    /// </summary>
    public class PinchZoomCarousel : CarouselView
    {
    }
}
