// Stands in for Xamarin.Forms.PancakeView.DropShadow and ShadowMarkupExtension: the shadow of a
// PancakeView.
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms.PancakeView
{
    public class DropShadow
    {
        public Color Color { get; set; } = Color.Black;

        public Point Offset { get; set; }

        public float BlurRadius { get; set; } = 10;
    }

    public class ShadowMarkupExtension : IMarkupExtension<DropShadow>
    {
        public Color Color { get; set; } = Color.Black;

        public Point Offset { get; set; }

        public float BlurRadius { get; set; } = 10;

        public DropShadow ProvideValue(System.IServiceProvider serviceProvider) => new DropShadow { Color = Color, Offset = Offset, BlurRadius = BlurRadius };

        object IMarkupExtension.ProvideValue(System.IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
