/*
 * Limits and format for a question's answers; every field except Unit is nullable, so an unset
 * limit is null rather than zero.
 */
namespace Norrorio.App.Models.Vote
{
    public class SurveyQuestionSettings
    {
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        public int? MinAnswers { get; set; }
        public int? MaxAnswers { get; set; }
        public string Unit { get; set; }
        public int? Scale { get; set; }
        public int? Decimalplaces { get; set; }
    }
}
