// Stands in for Xamarin.Essentials DeviceInfo, DeviceDisplay, AppInfo, Connectivity and
// PermissionStatus: the facts of a stand-in Android 13 phone that is online.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Only Android and iOS exist here; the Essentials struct also has UWP, macOS, tvOS, watchOS,
    /// Tizen and Unknown.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string Name;

        private DevicePlatform(string name)
        {
            Name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => Name == other.Name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => Name == null ? 0 : Name.GetHashCode();

        public override string ToString() => Name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string Name;

        private DeviceIdiom(string name)
        {
            Name = name;
        }

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => Name == other.Name;

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => Name == null ? 0 : Name.GetHashCode();

        public override string ToString() => Name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    /// <summary>
    /// Only Virtual exists; Essentials also has Physical and Unknown.
    /// </summary>
    public enum DeviceType
    {
        Virtual
    }

    public static class DeviceInfo
    {
        public static string Model => "Norrorio Stand-in Phone";

        public static string Manufacturer => "Norrorio";

        public static string Name => "Stand-in Android phone";

        public static string VersionString => "13";

        public static Version Version => new Version(13, 0);

        /// <summary>Android; a test may set iOS to take the app's iPhone paths.</summary>
        public static DevicePlatform Platform { get; set; } = DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;

        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>Pixels.</summary>
        public double Width { get; }

        /// <summary>Pixels.</summary>
        public double Height { get; }

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2400, 2.75);
    }

    public static class AppInfo
    {
        public static string VersionString => "1.0";
    }

    /// <summary>
    /// Only Internet exists; Essentials also has Unknown, None, Local and ConstrainedInternet.
    /// </summary>
    public enum NetworkAccess
    {
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    /// <summary>
    /// Only Denied and Granted exist; Essentials also has Unknown, Disabled and Restricted.
    /// </summary>
    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
