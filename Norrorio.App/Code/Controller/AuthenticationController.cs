/*
 * Signs the user in and keeps the login token used by the rest of the app. The login paths are:
 * e-mail and password, Facebook, Google and Apple, a retry from saved data, and linking an
 * external login to an account. Password login and every external path end by passing a server
 * LoginResponse to CredentialsService.SaveLoginToken. HasValidLogin and the GetCurrent methods
 * read that token back. An external sign-in runs OAuthLogin, or the native Apple path, then
 * HandleOauthResponse, then ObtainLocalAccessToken. The last step trades the provider token for a
 * local one only when a local account exists and no error came back; otherwise the caller gets an
 * OAuthData with name and e-mail for AssignExternalLogin.
 */
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Only static methods, so there is no per-instance state. The shared state is whatever
    /// CredentialsService and SecureStorage hold between calls.
    /// </summary>
    public class AuthenticationController
    {
        /// <summary>
        /// Returns (success, message). The message is "Success", an error key or text, or null when
        /// the server could not be reached.
        /// Credentials and the login token are saved only on HTTP 200.
        /// </summary>
        public static async Task<(bool, string)> Login(string EMail, string Password)
        {
            // Sent to auth/token with the "password" grant type, so the server checks the e-mail
            // and password directly.
            var LoginInfo = new LoginData() { GrantType = "password", EMail = EMail, Password = Password };
            var Response = await APIController.SendLoginRequestAsync<LoginResponse>("auth/token", LoginInfo);
            // A response only counts as a login when it reports Success and the status is exactly
            // 200. A Success with any other status falls into the failure branch.
            if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
            {
                // Credentials are stored only after the server accepted them, so
                // LoginWithSavedCredentials never replays a pair that has not worked once.
                CredentialsService.SaveCredentials(EMail, Password);
                CredentialsService.SaveLoginToken(Response.Data);

                return (true, "Success");
            }
            else
            {
                // "ERROR_LoginFailed" is used when the API answers with no error object.
                return (false, Response.Error == null ? (Response.StatusCode == 0 ? null : "ERROR_LoginFailed") : Response.Error.Message);
            }
        }

        public static async Task<(bool, OAuthData)> LoginFacebook()
        {
            // The client ID is read from the app settings under a per-provider key and filled into
            // the login URL template by OAuthLogin.
            return await OAuthLogin("Facebook", NorrorioService.GetSettingsValue("FacebookClientID"));
        }

        public static async Task<(bool, OAuthData)> LoginGoogle()
        {
            return await OAuthLogin("Google", NorrorioService.GetSettingsValue("GoogleClientID"));
        }

        public static async Task<(bool, OAuthData)> LoginApple()
        {
            // The native Apple sheet is used only on iOS 13 or later. Every other device goes
            // through the generic web flow with an empty client ID.
            if (DeviceInfo.Platform.Equals(DevicePlatform.iOS) && DeviceInfo.Version.Major >= 13)
            {
                var Data = new OAuthData("Apple");
                // Asks Apple for e-mail and full name. The NotFound branch below copies them into
                // Data when they come back.
                var Options = new AppleSignInAuthenticator.Options() { IncludeEmailScope = true, IncludeFullNameScope = true };

                try
                {
                    WebAuthenticatorResult AuthResult = null;
                    // A previously stored Apple id token is reused while it is unexpired, so the
                    // browser is not opened on every sign-in.
                    if (!string.IsNullOrEmpty(await SecureStorage.GetAsync("AppleLoginToken")))
                    {
                        //Applogin is not queriable -> so try to get it locally!
                        var StoredToken = await SecureStorage.GetAsync("AppleLoginToken");
                        var StoredUserId = await SecureStorage.GetAsync("AppleLoginUserId");
                        var Handler = new JwtSecurityTokenHandler();
                        // ReadToken only parses the JWT. The expiry check below is the only test
                        // applied to the stored token.
                        var TokenContent = Handler.ReadToken(StoredToken);
                        // For example, a stored token whose expiry has passed fails this check.
                        // Both stored keys are then removed and AuthResult stays null, which opens
                        // the Apple sheet.
                        if (TokenContent.ValidTo > DateTime.UtcNow)
                        {
                            // Builds a result holding the same id_token and user_id keys that a
                            // fresh sign-in returns. IdToken and the code below then handle both
                            // cases alike.
                            AuthResult = new WebAuthenticatorResult() { Properties = new Dictionary<string, string>() { { "id_token", StoredToken }, { "user_id", StoredUserId } } };
                        }
                        else
                        {
                            SecureStorage.Remove("AppleLoginToken");
                            SecureStorage.Remove("AppleLoginUserId");
                        }
                    }

                    if (AuthResult == null)
                    {
                        //Not stored locally -> open browser!
                        AuthResult = await AppleSignInAuthenticator.AuthenticateAsync(Options);
                    }

                    if (AuthResult != null && !string.IsNullOrEmpty(AuthResult.IdToken))
                    {
                        //Store
                        await SecureStorage.SetAsync("AppleLoginToken", AuthResult.IdToken);
                        // The indexer throws if the result has no user_id. The catch below turns
                        // that into the "AppleLoginFailed" error.
                        await SecureStorage.SetAsync("AppleLoginUserId", AuthResult.Properties["user_id"]);

                        //Check local user
                        var HasAccountCode = HasAccount(AuthResult.IdToken);
                        // The token is set whatever HasAccount returns, but HandleOauthResponse
                        // uses it only when HasLocalAccount is true and Error is empty.
                        Data.Token = AuthResult.IdToken;
                        
                        // HasAccount's status decides the case: 200 means a linked local account
                        // exists, and 404 means none.
                        if (HasAccountCode.Equals(HttpStatusCode.OK))
                        {
                            //Local user for AppleToken
                            Data.HasLocalAccount = true;
                        }
                        else if (HasAccountCode.Equals(HttpStatusCode.NotFound))
                        {
                            //No local user for AppleToken
                            Data.HasLocalAccount = false;

                            //Store email information for later use (Apple has no further queryable login possibility)
                            if (AuthResult.Properties.ContainsKey("name") && !string.IsNullOrEmpty(AuthResult.Properties["name"]))
                            {
                                //Store Name
                                var Name = AuthResult.Properties["name"];
                                // Splits on spaces and keeps only the first and last parts. "Anna
                                // Maria Lee" gives Firstname "Anna" and Lastname "Lee", and a
                                // single word such as "Lee" goes into Lastname only.
                                if (Name.Contains(" "))
                                {
                                    Data.Firstname = Name.Split(' ').First();
                                    Data.Lastname = Name.Split(' ').Last();
                                }
                                else
                                {
                                    Data.Lastname = Name;
                                }                                
                            }

                            // When an e-mail arrives, it is also stored in SecureStorage under the
                            // user_id value as the key. The else branch reads it back on sign-ins
                            // where no e-mail is returned.
                            if (AuthResult.Properties.ContainsKey("email") && !string.IsNullOrEmpty(AuthResult.Properties["email"]))
                            {
                                //Store Email
                                Data.EMail = AuthResult.Properties["email"];

                                //Store Data for later Assignment
                                if (AuthResult.Properties.ContainsKey("user_id") && !string.IsNullOrEmpty(AuthResult.Properties["user_id"]))
                                {
                                    //Write Data to Keychain - this is available forever
                                    await SecureStorage.SetAsync(AuthResult.Properties["user_id"], AuthResult.Properties["email"]);
                                }
                            }
                            else
                            {
                                // The fallback applies only when user_id is present and an e-mail
                                // is stored under it; otherwise EMail keeps its empty default.
                                if (AuthResult.Properties.ContainsKey("user_id") && !string.IsNullOrEmpty(AuthResult.Properties["user_id"]) && !string.IsNullOrEmpty(await SecureStorage.GetAsync(AuthResult.Properties["user_id"])))
                                {
                                    //Only fill from Storage, if it is there -> On my device not available for some reason...
                                    Data.EMail = await SecureStorage.GetAsync(AuthResult.Properties["user_id"]);
                                }
                            }
                        }else
                        {
                            //No HasAccount at all
                            Data.HasLocalAccount = false;
                            // Any status other than 200 or 404, such as a server error or no
                            // connection, is treated as a failed external login.
                            Data.Error = "ERROR_ExternalLoginFailed";
                        }
                    }
                    else
                    {
                        //Abgebrochen
                        Data.HasLocalAccount = true;
                        // Reached when no result or id token came back. HasLocalAccount is true
                        // here, but the Error set on the next line still makes HandleOauthResponse
                        // return false.
                        Data.Error = "ERROR_ExternalLoginFailed";
                    }
                }
                catch (Exception)
                {
                    //Error
                    Data.Error = "AppleLoginFailed";
                }

                // Every Apple outcome, including the caught exception, goes through
                // HandleOauthResponse. Only an error-free result with a local account goes on to
                // the token exchange.
                return await HandleOauthResponse("Apple", Data);
            }
            else
            {
                //Workaround for login with apple on android
                return await OAuthLogin("Apple", "");
            }
        }

        /// <summary>
        /// Runs the browser sign-in through the server's social-login page and copies the
        /// properties it returns into an OAuthData.
        /// </summary>
        private static async Task<(bool, OAuthData)> OAuthLogin(string Provider, string ClientID)
        {
            //Initialize Data
            var Data = new OAuthData(Provider);

            var callbackUrl = new Uri(NorrorioService.GetSettingsValue("SocialMediaLoginCallbackUrl"));
            // The settings URL is a template. {RedirectUri} and {Provider} are URL-encoded before
            // insertion, while {ClientID} is inserted as given.
            var authUrl = new Uri(NorrorioService.GetSettingsValue("SocialMediaLoginUrl")
                .Replace("{RedirectUri}", WebUtility.UrlEncode(callbackUrl.ToString()))
                .Replace("{ClientID}", ClientID)
                .Replace("{Provider}", WebUtility.UrlEncode(Provider)));

            try
            {
                //Try login
                var authResult = await WebAuthenticator.AuthenticateAsync(authUrl, callbackUrl);
                //Parse Result
                Data.Token = authResult.AccessToken;
                // Any haslocalaccount value other than "true" in any letter case leaves
                // HasLocalAccount false.
                if (authResult.Properties.ContainsKey("haslocalaccount"))
                    Data.HasLocalAccount = authResult.Properties["haslocalaccount"].ToLower().Equals("true");
                if (authResult.Properties.ContainsKey("account_error"))
                    Data.Error = authResult.Properties["account_error"];
                // Name and e-mail values are URL-decoded because they come back encoded in the
                // callback properties.
                if (authResult.Properties.ContainsKey("firstname"))
                    Data.Firstname = System.Web.HttpUtility.UrlDecode(authResult.Properties["firstname"]);
                if (authResult.Properties.ContainsKey("lastname"))
                    Data.Lastname = System.Web.HttpUtility.UrlDecode(authResult.Properties["lastname"]);
                if (authResult.Properties.ContainsKey("email"))
                    Data.EMail = System.Web.HttpUtility.UrlDecode(authResult.Properties["email"]);

                //Handle answer
                return await HandleOauthResponse(Provider, Data);
            }
            catch
            {
                // Any exception returns false with whatever Data held so far, including when the
                // user cancels the browser.
                return (false, Data);
            }
        }

        private static async Task<(bool, OAuthData)> HandleOauthResponse(string Provider, OAuthData Data)
        {
            // All three conditions must hold: a token, a local account, and no error. A token
            // without a local account returns false with Data filled in for the account-assignment
            // step.
            if (!string.IsNullOrEmpty(Data.Token) && Data.HasLocalAccount && string.IsNullOrEmpty(Data.Error))
            {
                //Local Account
                //Save Data for later logins
                CredentialsService.SaveLoginProvider(Provider);
                // ObtainLocalAccessToken saves the provider and token again, so both are stored
                // even when it is called on its own.
                CredentialsService.SaveOAuthToken(Data.Token);

                // The boolean comes from the server exchange, so a valid provider token can still
                // give false when the server refuses it.
                return (await ObtainLocalAccessToken(Provider, Data.Token), Data);
            }
            else
            {
                return (false, Data);
            }
        }

        public static void Logout()
        {
            // Clears saved credentials through CredentialsService. It does not call the server.
            CredentialsService.DeleteCredentials();
        }

        public static Task<Response<string>> ResetPassword(string EMail)
        {
            // The e-mail is URL-encoded into the query. The raw Response is returned so callers
            // can read its status and error themselves.
            return APIController.SendGETRequestAsync<string>(String.Format("api/Panelist/ResetPassword?email={0}", WebUtility.UrlEncode(EMail)));
        }

        public static async Task<(bool, string)> LoginWithSavedCredentials()
        {
            // An unexpired stored token ends here with a null message, before any saved data is
            // used.
            if (await HasValidLogin())
            {
                //Nothing to do, already logged in!
                return (true, null);
            }

            // The login token is deleted before the retry, so a failed retry leaves no stale token
            // and HasValidLogin returns false.
            if (await CredentialsService.HasSavedCredentials())
            {
                //Need to remove LoginToken first - otherwise login fails of token is expired!
                CredentialsService.DeleteLoginToken();

                var Username = await CredentialsService.GetUsername();
                var Password = await CredentialsService.GetPassword();

                var (Success, Error) = await Login(Username, Password);

                // Saved credentials are deleted only on a rejection with a message. A null message
                // (server unreachable) or "ERROR_UserInactive" keeps them for a later retry.
                if (!Success)
                {
                    //Only manipulate login if not connection error
                    if (!string.IsNullOrEmpty(Error) && !Error.Equals("ERROR_UserInactive"))
                    {
                        CredentialsService.DeleteCredentials();
                    }

                }

                return (Success, Error);
            }
            else
            {
                // An empty string, not null, marks "nothing saved", which keeps it apart from the
                // null that Login returns when the server is unreachable.
                return (false, string.Empty);
            }
        }

        /// <summary>
        /// Retries the saved provider and OAuth token without user input. Only when that fails and
        /// OpenOAuthBrowser is true does it open the provider sign-in again.
        /// </summary>
        public static async Task<(bool, OAuthData)> LoginWithSavedSocialMedia(bool OpenOAuthBrowser = true)
        {
            if (await HasValidLogin())
            {
                //Nothing to do, already logged in!
                return (true, null);
            }

            if (await CredentialsService.HasSavedLoginProvider())
            {
                //Need to remove LoginToken first - otherwise login fails of token is expired!
                CredentialsService.DeleteLoginToken();

                // Without a saved OAuth token, Success stays false and the code goes straight to
                // the browser decision.
                var Success = await CredentialsService.HasSavedOAuthToken();
                if (Success)
                {
                    //Try to get login with saved information (LoginProvider + OAuthToken)
                    var LoginProvider = await CredentialsService.GetLoginProvider();
                    var OAuthToken = await CredentialsService.GetOAuthToken();

                    // The saved provider token is exchanged as is. An expired or revoked provider
                    // token shows up as false here.
                    Success = await ObtainLocalAccessToken(LoginProvider, OAuthToken);
                }
                
                if (Success)
                {
                    //Saved login works
                    return (true, null);
                }
                else
                {
                    // The saved OAuth token is deleted before the browser opens. The provider name
                    // is matched case-insensitively against facebook, google and apple, and any
                    // other name returns (false, null).
                    if (OpenOAuthBrowser)
                    {
                        //Saved login did NOT work anymore
                        //Always delete OAuthToken so, OO can reopen the browser after the first time!
                        CredentialsService.DeleteOAuthToken();

                        //OAuth Token is no longer valid, needs to run once again
                        if ((await CredentialsService.GetLoginProvider()).ToLower().Equals("facebook"))
                        {
                            //Open Authentication Browser and Login again for facebook login
                            return await LoginFacebook();
                        }
                        else if ((await CredentialsService.GetLoginProvider()).ToLower().Equals("google"))
                        {
                            //Open Authentication Browser and Login again for google login
                            return await LoginGoogle();
                        }
                        else if ((await CredentialsService.GetLoginProvider()).ToLower().Equals("apple"))
                        {
                            //Open Authentication Browser and Login again for apple login
                            return await LoginApple();
                        }
                        else
                        {
                            //Unsupported login provider
                            return (false, null);
                        }
                    }
                    else
                    {
                        //Failed!
                        return (false, null);
                    }
                }
            }
            else
            {
                //No log in token exists
                return (false, null);
            }
        }

        /// <summary>
        /// Stores the provider and external token first, then asks the server for a local login
        /// token. Only a successful 200 reply saves the LoginResponse as the login token.
        /// </summary>
        public static async Task<bool> ObtainLocalAccessToken(string Provider, string ExternalAccessToken)
        {
            //Save Data for later logins
            CredentialsService.SaveOAuthToken(ExternalAccessToken);
            CredentialsService.SaveLoginProvider(Provider);

            var ExternalLoginEndpoint = string.Format("api/Authentication/ObtainLocalAccessToken/?provider={0}&externalAccessToken={1}", Provider, ExternalAccessToken);
            // The provider and external token go in the query string of a GET request.
            var AssignmentResponse = await APIController.SendGETRequestAsync<LoginResponse>(ExternalLoginEndpoint);

            // False means the server issued no local token, and the caller has to link the
            // external login to an account.
            if (AssignmentResponse.Success && AssignmentResponse.StatusCode == HttpStatusCode.OK)
            {
                //Do login
                CredentialsService.SaveLoginToken(AssignmentResponse.Data);
                return true;
            }
            else
            {
                //Login failed! have to assign!
                return false;
            }
        }

        /// <summary>
        /// Blocking call that returns only the HTTP status. LoginApple reads 200 as "linked account
        /// exists" and 404 as "no account".
        /// </summary>
        public static HttpStatusCode HasAccount(string IdToken)
        {
            var Response = APIController.SendGETRequest<Object>(String.Format("api/Authentication/HasAccount/?IdToken={0}", IdToken));
            return Response.StatusCode;            
        }

        public static async Task<(bool,string)> AssignExternalLogin(string EMail, string Password, string ExternalLoginProvider, string ExternalLoginToken, string ExternalAssignProvider, string ExternalAssignToken)
        {
            // Two external pairs are sent: the login provider and token the user signed in with,
            // and the assign provider and token to link to the account checked by e-mail and
            // password.
            var Data = new ExternalLoginData() { EMail = EMail, Password = Password, Provider = ExternalAssignProvider, ExternalAccessToken = ExternalAssignToken, ExternalLoginProvider = ExternalLoginProvider, ExternalLoginToken = ExternalLoginToken };
            var Response = await APIController.SendPOSTRequestAsync<ExternalLoginData, LoginResponse>("api/Authentication/AssignExternalLogin", Data);
            if (Response.Success && Response.StatusCode == HttpStatusCode.OK)
            {
                //Success
                CredentialsService.SaveLoginToken(Response.Data);
                return (true, "Success");
            }
            else
            {
                // An empty string, rather than null, is returned when the response carries no
                // error object.
                return (false, (Response.Error != null ? Response.Error.Message : ""));
            }
        }

        /// <summary>
        /// -1 stands for "no stored login token", so callers must not treat it as a real user ID.
        /// </summary>
        public static async Task<int> GetCurrentUserID()
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            return UserInfo != null ? UserInfo.UserID : -1;
        }

        public static async Task<int> GetCurrentUserStateID()
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            return UserInfo != null ? UserInfo.UserStateID : -1;
        }

        /// <summary>
        /// Does nothing when there is no stored token. Otherwise it changes the read copy and saves
        /// it back so later reads see the new state.
        /// </summary>
        public static async void SetCurrentUserStateID(int StateID)
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            if (UserInfo == null)
                return;
            UserInfo.UserStateID = StateID;
            CredentialsService.SaveLoginToken(UserInfo);
        }

        public static async Task<int> GetCurrentUserCountryID()
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            return UserInfo != null ? UserInfo.UserCountryID : -1;
        }

        /// <summary>
        /// Returns an empty string, not null, when no token is stored.
        /// </summary>
        public static async Task<string> GetCurrentToken()
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            return UserInfo != null ? UserInfo.Token : "";
        }

        public static async Task<bool> HasValidLogin()
        {
            var UserInfo = await CredentialsService.GetLoginToken();
            // TokenExpires is converted to UTC before comparing with the UTC clock. For example, a
            // stored expiry one minute in the past gives false, and so does a missing token.
            return UserInfo != null ? UserInfo.TokenExpires.ToUniversalTime() > DateTime.UtcNow : false;
        }
    }

    /// <summary>
    /// General data representation for social media login answers!
    /// </summary>
    public class OAuthData
    {
        /// <summary>
        /// Initializes the object
        /// </summary>
        /// <param name="Provider"></param>
        public OAuthData(string Provider)
        {
            // Only the provider is set here. HasLocalAccount starts false, Token and Error start
            // null, and the name and e-mail fields start as empty strings.
            this.Provider = Provider;
        }

        /// <summary>
        /// Has local account for this OAuth Authentication
        /// </summary>
        public bool HasLocalAccount { get; set; }

        /// <summary>
        /// Oauth Provider (e.g. facebook, google)
        /// </summary>
        public string Provider { get; set; }
        /// <summary>
        /// Error message to returning from OAuth Identifiaction
        /// </summary>
        public string Error { get; set; }
        /// <summary>
        /// Returning from OAuth Identifiaction
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Firstname from OAUth Response
        /// </summary>
        public string Firstname { get; set; } = string.Empty;
        /// <summary>
        /// Lastname from OAuth Response
        /// </summary>
        public string Lastname { get; set; } = string.Empty;
        /// <summary>
        /// Email from OAuth Response
        /// </summary>
        public string EMail { get; set; } = string.Empty;
    }
}
