/*
 * Reply for one survey step, holding the state and poll type, a state GUID, the interview ID, the
 * question, and an error code with its message.
 */
using System;

namespace Norrorio.App.Models.Vote
{
    public class SurveyResponse
    {
        public SurveyState State { get; set; }
        public PollType Type { get; set; }
        public Guid StateGUID { get; set; }
        public int InterviewID { get; set; }
        public SurveyQuestion Question { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
