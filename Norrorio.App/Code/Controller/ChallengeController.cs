using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class ChallengeController
    {
        /// <summary>
        /// The challenges of the user's country with the user's state in each.
        /// </summary>
        public static Task<Response<List<Challenge>>> GetChallenges()
        {
            return APIController.SendGETRequestAsync<List<Challenge>>("api/Challenge/[UID]");
        }

        public static Task<Response<CommonResponse>> AcceptChallenge(int ChallengeID)
        {
            return APIController.SendPOSTRequestAsync<object, CommonResponse>($"api/Challenge/Accept/[UID]/{ChallengeID}", null, showLoading: true);
        }

        /// <summary>
        /// The answer is the claimed badge.
        /// </summary>
        public static Task<Response<Badge>> ClaimBadge(int ChallengeID)
        {
            return APIController.SendPOSTRequestAsync<object, Badge>($"api/Challenge/Claim/[UID]/{ChallengeID}", null, showLoading: true);
        }

        /// <summary>
        /// The challenge with its Ranking: the first places and those next to the user's own.
        /// </summary>
        public static Task<Response<Challenge>> GetLeaderboard(int ChallengeID)
        {
            return APIController.SendGETRequestAsync<Challenge>($"api/Challenge/Leaderboard/[UID]/{ChallengeID}");
        }
    }
}
