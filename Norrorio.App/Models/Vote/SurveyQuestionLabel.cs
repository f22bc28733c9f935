/*
 * Scale label of a survey question, holding an integer value, its order and a display name.
 */
namespace Norrorio.App.Models.Vote
{
    public class SurveyQuestionLabel
    {
        public int ID { get; set; }
        public int Value { get; set; }
        public int Order { get; set; }
        public string Name { get; set; }
    }
}
