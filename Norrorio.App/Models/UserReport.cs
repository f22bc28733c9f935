/*
 * UserReportReason names a report reason by ID; UserReport links a user ID to one reason ID.
 */
namespace Norrorio.App.Models
{
    public class UserReportReason
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    public class UserReport
    {
        public int UserID { get; set; }
        public int ReportReasonID { get; set; }
    }
}
