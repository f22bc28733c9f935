/*
 * RecruitInfo carries a recruited person's name, email and bonus points; UserRecruit pairs an
 * email address with a message text.
 */
namespace Norrorio.App.Models
{
    public class RecruitInfo
    {
        public string EMail { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public int Bonuspoints { get; set; }
    }
    public class UserRecruit
    {
        public string Text { get; set; }
        public string EMail { get; set; }

    } 
}
