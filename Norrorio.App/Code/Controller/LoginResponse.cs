using System;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// The login token and the user it belongs to; saved as JSON by CredentialsService.
    /// </summary>
    public class LoginResponse
    {
        public int UserID { get; set; }

        public int UserStateID { get; set; }

        public int UserCountryID { get; set; }

        public string Token { get; set; }

        public DateTime TokenExpires { get; set; }
    }
}
