// Stands in for Xamarin.CommunityToolkit.Extensions GetVisualTreeDescendants: the element and
// everything below it, in tree order (depth first, parents before their children).
using System.Collections.Generic;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualTreeExtensions
    {
        public static List<Element> GetVisualTreeDescendants(this Element element)
        {
            var descendants = new List<Element> { element };
            foreach (var child in ((IElementController)element).LogicalChildren)
                descendants.AddRange(child.GetVisualTreeDescendants());
            return descendants;
        }
    }
}
