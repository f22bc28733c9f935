using System;

namespace Norrorio.App.Models
{
    /// <summary>
    /// Device details sent with a login. Per the field comments, DeviceIdiom and TimeZoneOffset are
    /// only sent by newer app builds, so a receiver may see null for DeviceIdiom and 0 for
    /// TimeZoneOffset.
    /// </summary>
    public class UserDeviceInfo
    {

        /// <summary>
        /// App Width (pixel)
        /// </summary>
        public double ScreenWidth { get; set; }

        /// <summary>
        /// App Height (pixel)
        /// </summary>
        public double ScreenHeight { get; set; }

        public double ScreenDensity { get; set; }

        public string DeviceModel { get; set; }

        public string DeviceManufacturer { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// IOS/Android
        /// </summary>
        public string DevicePlatform { get; set; }

        public string DeviceOSVersion { get; set; }

        /// <summary>
        /// Phone/Tablet/Desktop/Unknown
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// Stated from Version 2.2.11
        /// Phone/(null)/Desktop/Unknown
        /// </summary>
        public string DeviceIdiom { get; set; }

        /// <summary>
        /// Stated from Version 2.2.20
        /// </summary>
        public double TimeZoneOffset { get; set; }
    }
}
