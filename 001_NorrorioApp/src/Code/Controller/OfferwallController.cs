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
    }
}
