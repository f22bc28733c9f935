namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Sent form-urlencoded to "auth/token" as grant_type, username and password.
    /// </summary>
    public class LoginData
    {
        public string GrantType { get; set; }

        public string EMail { get; set; }

        public string Password { get; set; }
    }
}
