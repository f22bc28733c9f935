// Stands in for FFImageLoading.Forms.CachedImage: a Forms Image (Source, SourceProperty). As in
// FFImageLoading, a "resource://NAME" source is the embedded resource NAME of a loaded assembly;
// caching and downsampling are the platform's, which the headless renderer does not do.
using System;
using System.Linq;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        private const string ResourceScheme = "resource://";

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName && Source is UriImageSource uriSource
                && uriSource.Uri.OriginalString.StartsWith(ResourceScheme, StringComparison.OrdinalIgnoreCase))
            {
                var name = uriSource.Uri.OriginalString.Substring(ResourceScheme.Length);
                Source = ImageSource.FromStream(() => AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(name))
                    .Select(a => a.GetManifestResourceStream(name))
                    .FirstOrDefault());
            }
        }
    }
}
