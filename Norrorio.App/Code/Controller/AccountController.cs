/*
 * Wraps the web API's account endpoints as static calls. Each call passes its route, any request
 * body and a loading flag to APIController, and returns the typed Response unchanged. Routes end
 * in the literal [UID] segment as written. GetAvatar sends no request; it builds an image address
 * from the APIUrl setting so the image loader can fetch the picture later.
 */
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Norrorio.App.Code.Controller
{
    public class AccountController
    {
        public static async Task<Response<AccountInfo>> GetInfo()
        {
            return await APIController.SendGETRequestAsync<AccountInfo>("api/Account/Info/[UID]", showLoading: true);
        }

        public static async Task<Response<AccountUpdateMessage>> Update(AccountUpdate Data)
        {
            return await APIController.SendPOSTRequestAsync<AccountUpdate, AccountUpdateMessage>("api/Account/Update/[UID]", Data, showLoading: true);
        }

        public static async Task<Response<AccountPasswordChangeMessage>> ChangePassword(AccountPasswordChange Data)
        {
            return await APIController.SendPOSTRequestAsync<AccountPasswordChange, AccountPasswordChangeMessage>("api/Account/ChangePassword/[UID]", Data, showLoading: true);
        }

        public static async Task<Response<CommonResponse>> CancelMembership()
        {
            // There is no body to send, so object is the body type and null is passed.
            return await APIController.SendPOSTRequestAsync<object, CommonResponse>("api/Account/CancelMembership/[UID]", null, showLoading: true);
        }

        public static async Task<Response<CommonResponse>> ReactivateMembership()
        {
            return await APIController.SendPOSTRequestAsync<object, CommonResponse>("api/Account/ReactivateMembership/[UID]", null, showLoading: true);
        }

        /// <summary>
        /// A member's avatar picture from the API, or null when the member has none.
        /// </summary>
        public static ImageSource GetAvatar(string Avatar)
        {
            // EscapeDataString keeps an avatar name that holds slashes or spaces inside one path
            // segment. The relative path replaces the last segment of APIUrl unless APIUrl ends
            // with a slash.
            return string.IsNullOrEmpty(Avatar) ? null : ImageSource.FromUri(new Uri(new Uri(NorrorioService.GetSettingsValue("APIUrl")), "api/Account/Avatar/" + Uri.EscapeDataString(Avatar)));
        }
    }
}
