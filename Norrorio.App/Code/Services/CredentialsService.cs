/*
 * Keeps the login state in SecureStorage under five fixed keys: e-mail and password, the social
 * provider and its token, and the API's login token as JSON. The save methods start their writes
 * and return at once, while the getters and Has checks await their reads. A Has check treats a
 * missing value and an empty one alike. DeleteCredentials clears all five keys, while the narrower
 * deletes each drop one token and leave the rest for a later login.
 */
using Newtonsoft.Json;
using Norrorio.App.Code.Controller;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Saved login data in SecureStorage: e-mail and password, the social login provider and its
    /// token, and the API's login token (as JSON). The save and delete calls are not awaited by
    /// the callers, so they return nothing.
    /// </summary>
    public static class CredentialsService
    {
        /// <summary>
        /// These are the storage keys, and renaming one leaves any value saved under the old name
        /// unread.
        /// </summary>
        private const string UsernameKey = "Username";
        private const string PasswordKey = "Password";
        private const string LoginTokenKey = "LoginToken";
        private const string LoginProviderKey = "LoginProvider";
        private const string OAuthTokenKey = "OAuthToken";

        public static void SaveCredentials(string Username, string Password)
        {
            SecureStorage.SetAsync(UsernameKey, Username);
            SecureStorage.SetAsync(PasswordKey, Password);
        }

        /// <summary>
        /// The whole LoginResponse is stored as one JSON string, which GetLoginToken reads back.
        /// </summary>
        public static void SaveLoginToken(LoginResponse Token)
        {
            SecureStorage.SetAsync(LoginTokenKey, JsonConvert.SerializeObject(Token));
        }

        public static void SaveLoginProvider(string Provider)
        {
            SecureStorage.SetAsync(LoginProviderKey, Provider);
        }

        public static void SaveOAuthToken(string Token)
        {
            SecureStorage.SetAsync(OAuthTokenKey, Token);
        }

        /// <summary>
        /// Removes everything saved for the login (logout).
        /// </summary>
        public static void DeleteCredentials()
        {
            // Each key is removed on its own and the result is ignored, so a logout with nothing
            // saved still goes through all five keys.
            SecureStorage.Remove(UsernameKey);
            SecureStorage.Remove(PasswordKey);
            SecureStorage.Remove(LoginTokenKey);
            SecureStorage.Remove(LoginProviderKey);
            SecureStorage.Remove(OAuthTokenKey);
        }

        public static void DeleteLoginToken()
        {
            SecureStorage.Remove(LoginTokenKey);
        }

        public static void DeleteOAuthToken()
        {
            SecureStorage.Remove(OAuthTokenKey);
        }

        /// <summary>
        /// This is true only when both the e-mail and the password are non-empty, so a saved e-mail
        /// with an empty password gives false.
        /// </summary>
        public static async Task<bool> HasSavedCredentials()
        {
            return !string.IsNullOrEmpty(await GetUsername()) && !string.IsNullOrEmpty(await GetPassword());
        }

        public static async Task<bool> HasSavedLoginProvider()
        {
            return !string.IsNullOrEmpty(await GetLoginProvider());
        }

        public static async Task<bool> HasSavedOAuthToken()
        {
            return !string.IsNullOrEmpty(await GetOAuthToken());
        }

        public static Task<string> GetUsername()
        {
            return SecureStorage.GetAsync(UsernameKey);
        }

        public static Task<string> GetPassword()
        {
            return SecureStorage.GetAsync(PasswordKey);
        }

        public static Task<string> GetLoginProvider()
        {
            return SecureStorage.GetAsync(LoginProviderKey);
        }

        public static Task<string> GetOAuthToken()
        {
            return SecureStorage.GetAsync(OAuthTokenKey);
        }

        /// <summary>
        /// The saved login token, or null when none is saved.
        /// </summary>
        public static async Task<LoginResponse> GetLoginToken()
        {
            var Json = await SecureStorage.GetAsync(LoginTokenKey);
            // A missing or empty entry returns null without being deserialized.
            return string.IsNullOrEmpty(Json) ? null : JsonConvert.DeserializeObject<LoginResponse>(Json);
        }
    }
}
