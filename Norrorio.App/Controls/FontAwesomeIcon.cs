/*
 * Label that shows a single Font Awesome glyph from one of the constant strings, in a light or a
 * solid font family chosen by Type. Its width can be set per device idiom, so XAML may give both a
 * phone width and a tablet width and only the one that matches the device takes effect.
 */
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// Chooses the font family: Light maps to FontAwesomeLight and Solid maps to FontAwesomeSolid.
    /// </summary>
    public enum FontAwesomeType
    {
        Light,
        Solid
    }

    /// <summary>
    /// Label that shows one Font Awesome glyph; Type chooses the font, and the width follows the
    /// idiom when WidthRequestPhone / WidthRequestTablet are set.
    /// </summary>
    public class FontAwesomeIcon : Label
    {
        /// <summary>
        /// These glyph strings are meant for Text, and each one shows correctly only while a Font
        /// Awesome font family is set.
        /// </summary>
        public const string FABan = "\uf05e";
        public const string FABullhorn = "\uf0a1";
        public const string FACalendar = "\uf133";
        public const string FACaretRight = "\uf0da";
        public const string FACheck = "\uf00c";
        public const string FAChevronRight = "\uf054";
        public const string FACircle = "\uf111";
        public const string FACircleCheck = "\uf058";
        public const string FAClockO = "\uf017";
        public const string FAExclamationTriangle = "\uf071";
        public const string FAFilter = "\uf0b0";
        public const string FAFlagCheckered = "\uf11e";
        public const string FAFrownO = "\uf119";
        public const string FAGamepad = "\uf11b";
        public const string FAGift = "\uf06b";
        public const string FAHome = "\uf015";
        public const string FAIndustry = "\uf275";
        public const string FAInfo = "\uf129";
        public const string FAInfoCircle = "\uf05a";
        public const string FAMapMarker = "\uf041";
        public const string FAMegaphone = "\uf675";
        public const string FAPause = "\uf04c";
        public const string FAPlay = "\uf04b";
        public const string FAPlus = "\uf067";
        public const string FAQuestionCircle = "\uf059";
        public const string FAShare = "\uf064";
        public const string FAStopCircle = "\uf28d";
        public const string FATasks = "\uf0ae";
        public const string FAThumbsDown = "\uf165";
        public const string FAThumbsUp = "\uf164";
        public const string FATrashAlt = "\uf2ed";
        public const string FATrophyAlt = "\uf091";
        public const string FAUser = "\uf007";
        public const string FAUsers = "\uf0c0";
        public const string FAVolumeSlash = "\uf6a9";

        /// <summary>
        /// The callback runs only when Type changes, so the default Solid never triggers it, and
        /// the constructor sets the matching family for that case.
        /// </summary>
        public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(FontAwesomeType), typeof(FontAwesomeIcon), FontAwesomeType.Solid,
            propertyChanged: (b, o, n) => ((FontAwesomeIcon)b).FontFamily = (FontAwesomeType)n == FontAwesomeType.Light ? "FontAwesomeLight" : "FontAwesomeSolid");

        public FontAwesomeType Type
        {
            get { return (FontAwesomeType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public double WidthRequestPhone
        {
            get { return WidthRequest; }
            // This setter is ignored on any idiom other than Phone, and the getter simply returns
            // WidthRequest, whichever setter wrote it.
            set { if (Device.Idiom == TargetIdiom.Phone) WidthRequest = value; }
        }

        public double WidthRequestTablet
        {
            get { return WidthRequest; }
            // This applies on every idiom except Phone, so tablets, desktops and the rest take
            // this width. For example, on a tablet, setting WidthRequestPhone = 30 and
            // WidthRequestTablet = 50 gives a WidthRequest of 50 in either order.
            set { if (Device.Idiom != TargetIdiom.Phone) WidthRequest = value; }
        }

        public FontAwesomeIcon()
        {
            FontFamily = "FontAwesomeSolid";
        }
    }
}
