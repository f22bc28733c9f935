using System;
using Xamarin.Forms;

namespace Norrorio.App.Code
{
    public static class AppSettingsHelper
    {
        /// <summary>
        /// Hands a header (the app logo) and a footer (a bar in the app's green) to the page to
        /// place, on the kinds of device the last two flags allow; the first two say whether
        /// header and footer show.
        /// </summary>
        public static void RunWithHeader(Action<View, View> Place, bool ShowHeader, bool ShowFooter, bool OnTablet, bool OnPhone)
        {
            if (!(Device.Idiom == TargetIdiom.Tablet ? OnTablet : OnPhone))
                return;
            var Header = new Image { Source = ImageSource.FromResource("Norrorio.App.Images.Icon.png", typeof(App).Assembly), HeightRequest = 40, Margin = new Thickness(0, 5), IsVisible = ShowHeader };
            var Footer = new BoxView { Color = Color.FromHex("#B0E566"), HeightRequest = 5, IsVisible = ShowFooter };
            Place(Header, Footer);
        }
    }
}
