/*
 * Push registration record holding the token, device OS and type, an enabled flag and the app
 * version.
 */
using Norrorio.App.Code;
using System;

namespace Norrorio.App.Models
{
    public class Push
    {
        public String PushToken { get; set; }

        public String DeviceOS { get; set; }

        public DeviceType DeviceType { get; set; }

        public bool Enabled { get; set; }

        public string AppVersion { get; set; }

        public int PushVersion { get; set; }
        /// <summary>
        /// Every new instance starts with PushVersion 2 until a caller overwrites it.
        /// </summary>
        public Push()
        {
            PushVersion = 2;
        }
    }
}
