/*
 * Survey link tied to a user, a user poll and a poll date by their IDs.
 */
using Newtonsoft.Json;

namespace Norrorio.App.Models
{
    public class Survey
    {
        public int UserID { get; set; }
        public int UserPollID { get; set; }
        public int PollDateID { get; set; }
        public string Link { get; set; }
    }
}
