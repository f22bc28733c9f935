/*
 * Fetches the logged-in user's ads; APIController puts the user's ID in place of [UID].
 */
using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class AdTrackController
    {
        public static Task<Response<IEnumerable<AdTrack>>> GetAds()
        {
            return APIController.SendGETRequestAsync<IEnumerable<AdTrack>>("api/AdTrack/Ads/[UID]");
        }
    }
}
