namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Links an external login to the account of EMail / Password (AssignExternalLogin).
    /// </summary>
    public class ExternalLoginData
    {
        public string EMail { get; set; }
        public string Password { get; set; }
        public string Provider { get; set; }
        public string ExternalAccessToken { get; set; }
        public string ExternalLoginProvider { get; set; }
        public string ExternalLoginToken { get; set; }
    }
}
