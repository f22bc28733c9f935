/*
 * One time unit of a question, with its order, name, integer factor and edit flag.
 */
namespace Norrorio.App.Models.Vote
{
    public class SurveyQuestionTimeValue
    {
        public int Order { get; set; }
        public string Name { get; set; }
        public int Factor { get; set; }
        public bool Edit { get; set; }
    }
}
