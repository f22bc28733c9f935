using System;
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    /// <summary>
    /// A survey's result. Breaks are the demographic breaks (each a list of values);
    /// UserBreaks counts the participants in each break value ID.
    /// </summary>
    public class MiniSurveyResult
    {
        public Guid MiniSurveyGUID { get; set; }
        public int Participations { get; set; }
        public List<MiniSurveyResultQuestion> Questions { get; set; }
        public List<MiniSurveyResultBreak> Breaks { get; set; }
        public Dictionary<int, int> UserBreaks { get; set; }
    }

    public class MiniSurveyResultQuestion
    {
        public string Name { get; set; }
        public int Order { get; set; }
        public int QuestionType { get; set; }
        public List<MiniSurveyResultQuestionItem> QuestionItems { get; set; }
    }

    /// <summary>
    /// Breaks counts the item's votes in each break value ID.
    /// </summary>
    public class MiniSurveyResultQuestionItem
    {
        public string Name { get; set; }
        public int Order { get; set; }
        public int Votes { get; set; }
        public IDictionary<int, int> Breaks { get; set; }
        public bool QuizAnswer { get; set; }
    }

    public class MiniSurveyResultBreak
    {
        public List<MiniSurveyResultBreakValue> Values { get; set; }
    }

    public class MiniSurveyResultBreakValue
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
