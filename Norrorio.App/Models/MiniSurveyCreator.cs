/*
 * Who made a mini survey: the creator's ID, avatar and nickname.
 */
namespace Norrorio.App.Models
{
    public class MiniSurveyCreator
    {
        public int ID { get; set; }
        public string Avatar { get; set; }
        public string Nickname { get; set; }
    }
}
