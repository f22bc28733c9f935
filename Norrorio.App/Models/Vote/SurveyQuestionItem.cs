/*
 * One selectable item of a survey question, with an ID, GUID and order, an optional opposite name,
 * and flags for exclusivity, reasons and multimedia validation.
 */
using System;

namespace Norrorio.App.Models.Vote
{
    public class SurveyQuestionItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string OppositeName { get; set; }
        public Guid GUID { get; set; }
        public int Order { get; set; }
        public bool Exclusive { get; set; }
        public bool HasReason { get; set; }
        public string ReasonText { get; set; }
        public bool DontValidateMultimedia { get; set; }
    }
}
