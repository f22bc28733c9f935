/*
 * Verification request carrying an email and password, a provider token, or a code, sent together
 * with the device info.
 */
using Newtonsoft.Json;

namespace Norrorio.App.Models
{
    public class UserVerification
    {
        public string EMail { get; set; }
        public string Password { get; set; }
        public string Provider { get; set; }
        public string Token { get; set; }
        public string Code { get; set; }
        public UserDeviceInfo DeviceInfo { get; set; }

    }
}
