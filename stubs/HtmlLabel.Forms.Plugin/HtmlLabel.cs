// Stands in for LabelHtml.Forms.Plugin.Abstractions.HtmlLabel: a Label whose Text is HTML; turning
// the HTML into styled text is the renderer's part.
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
    }
}
