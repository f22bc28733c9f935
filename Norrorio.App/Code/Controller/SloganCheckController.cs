using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class SloganCheckController
    {
        /// <summary>
        /// The slogans the user has not voted on yet and the dimensions to rate them on.
        /// </summary>
        public static Task<Response<SloganCheckList>> GetSloganCheckList()
        {
            return APIController.SendGETRequestAsync<SloganCheckList>("api/SloganCheck/[UID]");
        }

        public static Task<Response<CommonResponse>> SaveVotes(List<SloganCheckDimensionVote> Votes)
        {
            return APIController.SendPOSTRequestAsync<List<SloganCheckDimensionVote>, CommonResponse>("api/SloganCheck/Votes/[UID]", Votes);
        }
    }
}
