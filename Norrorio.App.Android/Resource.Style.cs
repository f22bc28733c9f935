#pragma warning disable 1591

namespace Norrorio.App.Droid {
    
    /// <summary>
    /// Helper class that stores all resource identifiers (Id, Layout, Drawable, String, etc) based on what's available
    /// in the <see cref="Resource" /> hierarchy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        
        public partial class Style {
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
