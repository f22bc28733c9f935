using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Static wrappers around APIController for the mini surveys; each returns its Response
    /// unchanged.
    /// </summary>
    public class MiniSurveyController
    {
        public static Task<Response<List<MiniSurvey>>> GetOwnSurveys()
        {
            return APIController.SendGETRequestAsync<List<MiniSurvey>>("api/MiniSurvey/Own/[UID]");
        }

        public static Task<Response<CommonResponse>> CreateSurvey(MiniSurvey Survey)
        {
            return APIController.SendPOSTRequestAsync<MiniSurvey, CommonResponse>("api/MiniSurvey/Create/[UID]", Survey, showLoading: true);
        }

        public static Task<Response<CommonResponse>> EndSurvey(int MiniSurveyID)
        {
            return APIController.SendPOSTRequestAsync<object, CommonResponse>($"api/MiniSurvey/End/[UID]/{MiniSurveyID}", null, showLoading: true);
        }

        public static Task<Response<CommonResponse>> DeleteSurvey(int MiniSurveyID)
        {
            return APIController.SendPOSTRequestAsync<object, CommonResponse>($"api/MiniSurvey/Delete/[UID]/{MiniSurveyID}", null, showLoading: true);
        }

        /// <summary>
        /// Other members' active surveys with the questions the user has not answered yet.
        /// </summary>
        public static Task<Response<List<MiniSurvey>>> GetSurveys()
        {
            return APIController.SendGETRequestAsync<List<MiniSurvey>>("api/MiniSurvey/Participation/[UID]");
        }

        /// <summary>
        /// Sends the chosen items of one question; the answer is the survey with that question's
        /// votes counted.
        /// </summary>
        public static Task<Response<MiniSurvey>> AnswerQuestion(MiniSurveyQuestion Answer)
        {
            return APIController.SendPOSTRequestAsync<MiniSurveyQuestion, MiniSurvey>("api/MiniSurvey/Answer/[UID]", Answer);
        }

        /// <summary>
        /// Sends the user's vote on a survey (ID, Liked, Disliked).
        /// </summary>
        public static Task<Response<CommonResponse>> LikeSurvey(MiniSurvey Vote)
        {
            return APIController.SendPOSTRequestAsync<MiniSurvey, CommonResponse>("api/MiniSurvey/Like/[UID]", Vote);
        }

        public static Task<Response<List<MiniSurveyReportReason>>> GetReportReasons()
        {
            return APIController.SendGETRequestAsync<List<MiniSurveyReportReason>>("api/MiniSurvey/ReportReasons");
        }

        public static Task<Response<CommonResponse>> ReportSurvey(MiniSurveyReport Report)
        {
            return APIController.SendPOSTRequestAsync<MiniSurveyReport, CommonResponse>("api/MiniSurvey/Report/[UID]", Report, showLoading: true);
        }

        public static Task<Response<MiniSurveyResult>> GetSurveyResult(int MiniSurveyID)
        {
            return APIController.SendGETRequestAsync<MiniSurveyResult>($"api/MiniSurvey/Result/[UID]/{MiniSurveyID}");
        }
    }
}
