using Newtonsoft.Json;
using Norrorio.App.Code.Services;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Norrorio.App.Code.Controller
{
    /// <summary>
    /// Calls the API at the setting APIUrl. "[UID]" in a path becomes the logged-in user's ID and
    /// the login token goes along as bearer. Never throws: an error status or a failed connection
    /// gives Success false (Error null when the server sent no error object).
    /// </summary>
    public static class APIController
    {
        private static readonly HttpClient Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        public static Task<Response<T>> SendLoginRequestAsync<T>(string Path, LoginData Data)
        {
            var Content = new FormUrlEncodedContent(new Dictionary<string, string>()
            {
                { "grant_type", Data.GrantType },
                { "username", Data.EMail },
                { "password", Data.Password }
            });
            return SendAsync<T>(HttpMethod.Post, Path, Content);
        }

        /// <summary>
        /// showLoading would show a loading dialog on the phone; headless it does nothing.
        /// </summary>
        public static Task<Response<T>> SendGETRequestAsync<T>(string Path, bool showLoading = false)
        {
            return SendAsync<T>(HttpMethod.Get, Path, null);
        }

        public static Task<Response<TResp>> SendPOSTRequestAsync<TReq, TResp>(string Path, TReq Body, bool showLoading = false)
        {
            var Content = Body == null ? null : new StringContent(JsonConvert.SerializeObject(Body), Encoding.UTF8, "application/json");
            return SendAsync<TResp>(HttpMethod.Post, Path, Content);
        }

        /// <summary>
        /// Blocks until the answer is there; runs off the calling thread so a UI thread's
        /// synchronization context cannot deadlock it.
        /// </summary>
        public static Response<T> SendGETRequest<T>(string Path)
        {
            return Task.Run(() => SendGETRequestAsync<T>(Path)).GetAwaiter().GetResult();
        }

        private static async Task<Response<T>> SendAsync<T>(HttpMethod Method, string Path, HttpContent Content)
        {
            var Result = new Response<T>();
            try
            {
                if (Path.Contains("[UID]"))
                    Path = Path.Replace("[UID]", (await AuthenticationController.GetCurrentUserID()).ToString());

                // An absolute URL (e.g. a partner link) is used as it is.
                Uri Url;
                if (!Uri.TryCreate(Path, UriKind.Absolute, out Url) || (Url.Scheme != Uri.UriSchemeHttp && Url.Scheme != Uri.UriSchemeHttps))
                    Url = new Uri(new Uri(NorrorioService.GetSettingsValue("APIUrl")), Path);

                var Request = new HttpRequestMessage(Method, Url) { Content = Content };
                var Token = await AuthenticationController.GetCurrentToken();
                if (!string.IsNullOrEmpty(Token))
                    Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);

                using (var Answer = await Client.SendAsync(Request))
                {
                    var Body = await Answer.Content.ReadAsStringAsync();
                    Result.StatusCode = Answer.StatusCode;
                    Result.Success = Answer.IsSuccessStatusCode;
                    if (Result.Success)
                    {
                        Result.Data = JsonConvert.DeserializeObject<T>(Body);
                    }
                    else
                    {
                        try
                        {
                            var ServerError = JsonConvert.DeserializeObject<Error>(Body);
                            Result.Error = ServerError?.Message != null ? ServerError : null;
                        }
                        catch (JsonException)
                        {
                            // No error object in the body.
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Connection failure, timeout or an unreadable answer.
                Result.Success = false;
                Result.Error = null;
            }
            return Result;
        }
    }
}
