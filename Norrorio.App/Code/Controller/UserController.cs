/*
 * Fetches the panelist's current interviews as a list of projects with a GET through
 * APIController, handing back its task unawaited.
 */
using Norrorio.App.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    public class UserController
    {
        public static Task<Response<IEnumerable<Project>>> GetCurrentInterviewsAsync()
        {
            return APIController.SendGETRequestAsync<IEnumerable<Project>>("api/Panelist/CurrentInterviews/[UID]");
        }
    }
}
