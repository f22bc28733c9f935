/*
 * XAML markup extension that looks up the Resource key in the AppEntries resource table and
 * returns that string, optionally with markup-like spans stripped out.
 */
using System;
using System.Text;


using Xamarin.Forms.Xaml;
using System.Text.RegularExpressions;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Code
{
    [ContentProperty("Resource")]
    public class Localization : IMarkupExtension
    {
        public string Resource { get; set; }


        public bool RemoveHTML { get; set; }
        public Localization() {
            RemoveHTML = false;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var val = new System.Resources.ResourceManager(typeof(AppEntries)).GetString(Resource);

            if (RemoveHTML)
            {
                // Non-greedy patterns drop each shortest <...>, [...] or |...| run, e.g.
                // "<b>Hi</b> [x]" becomes "Hi ".
                val = Regex.Replace(val, "<.*?>", string.Empty);
                val = Regex.Replace(val, @"\[.*?\]", string.Empty);
                val = Regex.Replace(val, @"\|.*?\|", string.Empty);

            }
            return val;
        }


    }
}
