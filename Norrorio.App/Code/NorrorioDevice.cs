/*
 * Static helpers that pick one of several supplied values by the device idiom that
 * Xamarin.Essentials reports.
 */
using Xamarin.Essentials;
using Xamarin.Forms;


namespace Norrorio.App.Code
{
    public class NorrorioDevice
    {
        public static TObject OnIdiom<TObject>(TObject Mobile, TObject Tablet)
        {
            // Any idiom that is not phone, including desktop or unknown, gets the Tablet value.
            return DeviceInfo.Idiom == DeviceIdiom.Phone ? Mobile : Tablet;
        }
        public static TObject OnIdiom<TObject>(TObject Mobile, TObject Tablet, TObject Desktop)
        {
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                return Mobile;
            } else if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
            {
                return Tablet;
            }
            // Everything that is neither phone nor tablet falls through to Desktop.
            return Desktop;
        }

    }
}
