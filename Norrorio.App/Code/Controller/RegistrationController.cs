using Norrorio.App.Models;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Sign-up: the registration info (countries, age bounds), the registration itself, and the
    /// check of the code the server mailed (or a new mail with a new code).
    /// </summary>
    public static class RegistrationController
    {
        public static Task<Response<RegistrationInfo>> GetRegistrationInfo()
        {
            return APIController.SendGETRequestAsync<RegistrationInfo>("api/Registration/Info");
        }

        /// <summary>
        /// A wrong field gives Data.Success false with that field's error.
        /// </summary>
        public static Task<Response<UserRegisterMessage>> Register(UserRegister Data)
        {
            return APIController.SendPOSTRequestAsync<UserRegister, UserRegisterMessage>("api/Registration/Register", Data, true);
        }

        public static Task<Response<CommonResponse>> Verification(UserVerification Data)
        {
            return APIController.SendPOSTRequestAsync<UserVerification, CommonResponse>("api/Registration/Verification", Data, true);
        }

        public static Task<Response<CommonResponse>> RequestVerificationMail(UserVerification Data)
        {
            return APIController.SendPOSTRequestAsync<UserVerification, CommonResponse>("api/Registration/RequestVerificationMail", Data, true);
        }
    }
}
