/*
 * One mini survey question with its answer items; its type is held as a plain integer rather than
 * the enum.
 */
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    /// <summary>
    /// QuestionType is a MiniSurveyQuestionTypeEnum value.
    /// </summary>
    public class MiniSurveyQuestion
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int QuestionType { get; set; }
        public List<MiniSurveyQuestionItem> QuestionItems { get; set; }
    }
}
