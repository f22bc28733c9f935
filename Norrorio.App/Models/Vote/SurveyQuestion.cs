/*
 * One survey question with its order, answer and data types, items, labels, settings and time
 * values, all held as plain properties.
 */
using System;
using System.Collections.Generic;

namespace Norrorio.App.Models.Vote
{
    public class SurveyQuestion
    {
        /// <summary>
        /// Only QuestionItems and Labels start as empty lists; Settings and TimeValues stay null
        /// until assigned, so code reading them must check for null.
        /// </summary>
        public SurveyQuestion()
        {
            QuestionItems = new List<SurveyQuestionItem>();
            Labels = new List<SurveyQuestionLabel>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public Guid GUID { get; set; }
        public int Order { get; set; }
        public int AnswerType { get; set; }
        public int DataType { get; set; }
        public int? DisplayType { get; set; }
        public int AnswerButtonPosition { get; set; }
        public bool Voluntary { get; set; }
        public List<SurveyQuestionItem> QuestionItems { get; set; }
        public SurveyQuestionSettings Settings { get; set; }
        public List<SurveyQuestionLabel> Labels { get; set; }
        public List<SurveyQuestionTimeValue> TimeValues { get; set; }
    }
}
