namespace Norrorio.App.Models
{
    public class MiniSurveyReportReason
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    /// <summary>
    /// Report on a mini survey. ReportReasonID refers to a MiniSurveyReportReason ID.
    /// </summary>
    public class MiniSurveyReport
    {
        public int MiniSurveyID { get; set; }
        public int ReportReasonID { get; set; }
    }
}
