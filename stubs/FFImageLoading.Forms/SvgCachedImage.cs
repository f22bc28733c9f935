// Stands in for FFImageLoading.Svg.Forms.SvgCachedImage: a CachedImage whose source is an SVG.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
