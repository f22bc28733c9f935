/*
 * Wraps the community endpoints in APIController calls, each returning APIController's Response
 * without change. The optional ProfileID and the Skip count go in the query string, and [UID] in
 * each path becomes the user's ID inside APIController.
 */
using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Member profiles, following, reports and the local champ. ProfileID null means the user's own
    /// profile; the follower lists come in pages of the server's size, Skip tells how many are
    /// loaded.
    /// </summary>
    public class CommunityController
    {
        public static Task<Response<UserFollowProfile>> GetProfile(int? ProfileID)
        {
            // With ProfileID 7 the path ends in [UID]?ProfileID=7; with null the query is left
            // off.
            return APIController.SendGETRequestAsync<UserFollowProfile>("api/Community/Profile/[UID]" + (ProfileID.HasValue ? "?ProfileID=" + ProfileID : ""));
        }

        public static Task<Response<List<UserFollower>>> GetFollower(int? ProfileID, int Skip)
        {
            // Skip always opens the query with ?, so ProfileID follows with &: Skip 20 and
            // ProfileID 7 give ?Skip=20&ProfileID=7.
            return APIController.SendGETRequestAsync<List<UserFollower>>("api/Community/Follower/[UID]?Skip=" + Skip + (ProfileID.HasValue ? "&ProfileID=" + ProfileID : ""));
        }

        public static Task<Response<List<UserFollower>>> GetFollows(int? ProfileID, int Skip)
        {
            return APIController.SendGETRequestAsync<List<UserFollower>>("api/Community/Follows/[UID]?Skip=" + Skip + (ProfileID.HasValue ? "&ProfileID=" + ProfileID : ""));
        }

        public static Task<Response<CommonResponse>> Follow(UserFollowAction Data)
        {
            // Data goes as a JSON body; APIController does not use showLoading.
            return APIController.SendPOSTRequestAsync<UserFollowAction, CommonResponse>("api/Community/Follow/[UID]", Data, showLoading: true);
        }

        public static Task<Response<MyUserCommunity>> GetMyCommunity()
        {
            return APIController.SendGETRequestAsync<MyUserCommunity>("api/Community/MyCommunity/[UID]");
        }

        public static Task<Response<List<UserReportReason>>> GetReportReasons()
        {
            // The path has no [UID], so APIController looks up no user ID; the token still goes
            // along when there is one.
            return APIController.SendGETRequestAsync<List<UserReportReason>>("api/Community/ReportReasons");
        }

        public static Task<Response<CommonResponse>> Report(UserReport Data)
        {
            return APIController.SendPOSTRequestAsync<UserReport, CommonResponse>("api/Community/Report/[UID]", Data, showLoading: true);
        }

        public static Task<Response<UserLocalChamp>> GetLocalChamp()
        {
            return APIController.SendGETRequestAsync<UserLocalChamp>("api/Community/LocalChamp/[UID]");
        }
    }
}
