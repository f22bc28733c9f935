// Stands in for Xamarin.CommunityToolkit.Core.MediaSource: the address a MediaElement plays.
using System;

namespace Xamarin.CommunityToolkit.Core
{
    /// <summary>
    /// A media address; a string converts to it, as in a binding.
    /// </summary>
    public class MediaSource
    {
        public Uri Uri { get; set; }

        public static implicit operator MediaSource(string source) => string.IsNullOrEmpty(source) ? null : new MediaSource { Uri = new Uri(source, UriKind.RelativeOrAbsolute) };

        public override string ToString() => Uri?.ToString();
    }
}
