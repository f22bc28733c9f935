using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// The user's geo spots and the reports of their geofences. Synchronous: the phone calls
    /// these from its services and callbacks, which wait for the answer.
    /// </summary>
    public class GeoSpotController
    {
        public static Response<IEnumerable<GeoSpot>> GetGeoSpots()
        {
            return APIController.SendGETRequest<IEnumerable<GeoSpot>>("api/GeoSpot/[UID]");
        }

        public static void GeoSpotRegistered(int GeoSpotID)
        {
            Task.Run(() => APIController.SendPOSTRequestAsync<object, CommonResponse>("api/GeoSpot/Registered/[UID]/" + GeoSpotID, null)).Wait();
        }

        public static void GeoSpotTriggered(int GeoSpotID, GeoSpotState State)
        {
            Task.Run(() => APIController.SendPOSTRequestAsync<object, CommonResponse>("api/GeoSpot/Triggered/[UID]/" + GeoSpotID + "/" + (int)State, null)).Wait();
        }
    }
}
