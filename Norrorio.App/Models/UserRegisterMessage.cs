/*
 * Registration reply holding a success flag, one error text per form field, and the new UserID,
 * which is nullable and so may be absent.
 */
namespace Norrorio.App.Models
{
    public class UserRegisterMessage
    {
        public bool Success { get; set; }

        public string ErrorGender { get; set; }
        public string ErrorFirstname { get; set; }
        public string ErrorLastname { get; set; }
        public string ErrorEMail { get; set; }
        public string ErrorCountry { get; set; }
        public string ErrorBirthdate { get; set; }
        public string ErrorPassword { get; set; }
        public string ErrorRefUser { get; set; }
        public int? UserID { get; set; }
    }
}
