using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class BRANDPulseController
    {
        /// <summary>
        /// The brands the user has not voted on yet and the dimensions to rate them on.
        /// </summary>
        public static Task<Response<BRANDPulseList>> GetBrands()
        {
            return APIController.SendGETRequestAsync<BRANDPulseList>("api/BRANDPulse/[UID]");
        }

        public static Task<Response<CommonResponse>> SaveVotes(List<BRANDPulseDimensionVote> Votes)
        {
            return APIController.SendPOSTRequestAsync<List<BRANDPulseDimensionVote>, CommonResponse>("api/BRANDPulse/Votes/[UID]", Votes);
        }
    }
}
