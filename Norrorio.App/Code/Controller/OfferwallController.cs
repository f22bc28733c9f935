using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class OfferwallController
    {
        public static Task<Response<IEnumerable<OfferwallOffer>>> GetOffers()
        {
            return APIController.SendGETRequestAsync<IEnumerable<OfferwallOffer>>("api/Offerwall/Offers/[UID]");
        }

        /// <summary>
        /// What the ad SDK's gaming world is opened with for the user; not found for a user who has
        /// none.
        /// </summary>
        public static Task<Response<Gamingworld>> GetGamingworld()
        {
            return APIController.SendGETRequestAsync<Gamingworld>("api/Offerwall/Gamingworld/[UID]");
        }
    }
}
