/*
 * Registration data for a new account: IDs for sex, language and country, a birthday, a password
 * and the registration start time.
 */
using System;

namespace Norrorio.App.Models
{
    public class UserRegister
    {
        public int SexID { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public int LanguageID { get; set; }
        public int CountryID { get; set; }
        public DateTime Birthday { get; set; }
        public string Password { get; set; }
        public DateTime RegStart { get; set; }
        /// <summary>
        /// Provider name and token for a social media sign-up; these are plain fields with no
        /// checks here.
        /// </summary>
        public string SocialMediaProvider { get; set; }
        public string SocialMediaToken { get; set; }
    }
}
