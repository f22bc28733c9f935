/*
 * Gets the partner links first, then each link's surveys by calling that link itself.
 * GetPartnerSurveys passes an absolute URL, which APIController uses as it is instead of joining
 * it to APIUrl.
 */
using Norrorio.App.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class CarouselController
    {
        /// <summary>
        /// The partner URLs to ask for surveys, one per partner.
        /// </summary>
        public static Task<Response<IEnumerable<string>>> GetPartnerLinks()
        {
            return APIController.SendGETRequestAsync<IEnumerable<string>>("api/Carousel/PartnerLinks/[UID]");
        }

        public static Task<Response<IEnumerable<CarouselProject>>> GetPartnerSurveys(Uri Link)
        {
            return APIController.SendGETRequestAsync<IEnumerable<CarouselProject>>(Link.AbsoluteUri);
        }
    }
}
