namespace Norrorio.App.Models
{
    public class AccountPasswordChange
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }

    /// <summary>
    /// Password change result; the Error fields carry error keys.
    /// </summary>
    public class AccountPasswordChangeMessage
    {
        public bool Success { get; set; }

        public string ErrorOldPassword { get; set; }
        public string ErrorNewPassword { get; set; }
    }
}
