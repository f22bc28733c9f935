// Stands in for Xamarin.Essentials WebAuthenticator and AppleSignInAuthenticator: instead of a
// browser (or Apple's native sign-in), the sign-in page (the local API replacement) is requested
// directly and its redirect to the callback URL is read into the result.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class WebAuthenticatorResult
    {
        public WebAuthenticatorResult()
        {
        }

        /// <summary>
        /// Reads the query and the fragment of the callback URL. The values are kept as they
        /// stand in the URL (not decoded).
        /// </summary>
        public WebAuthenticatorResult(Uri uri)
        {
            foreach (var part in new[] { uri.Query, uri.Fragment })
            {
                foreach (var pair in part.TrimStart('?', '#').Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var keyValue = pair.Split('=', 2);
                    Properties[keyValue[0]] = keyValue.Length > 1 ? keyValue[1] : string.Empty;
                }
            }
        }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        public string AccessToken => Get("access_token");

        public string IdToken => Get("id_token");

        private string Get(string key) => Properties.TryGetValue(key, out var value) ? value : null;
    }

    public static class WebAuthenticator
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        /// <summary>
        /// GETs the auth URL without following redirects. A redirect to the callback URL gives
        /// the result; an error status or a redirect elsewhere is a cancelled sign-in.
        /// </summary>
        public static async Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
            Console.Out.WriteLine("[sign-in] " + url);
            using (var response = await Client.GetAsync(url))
            {
                var location = response.Headers.Location;
                if ((int)response.StatusCode < 300 || (int)response.StatusCode >= 400 || location == null)
                    throw new TaskCanceledException("Sign-in ended without a redirect (" + (int)response.StatusCode + ").");
                if (!location.IsAbsoluteUri)
                    location = new Uri(url, location);
                if (!IsCallback(location, callbackUrl))
                    throw new TaskCanceledException("Sign-in redirected to " + location + ", not to the callback URL.");
                return new WebAuthenticatorResult(location);
            }
        }

        private static bool IsCallback(Uri location, Uri callbackUrl)
        {
            return string.Equals(location.Scheme, callbackUrl.Scheme, StringComparison.OrdinalIgnoreCase)
                && string.Equals(location.Authority, callbackUrl.Authority, StringComparison.OrdinalIgnoreCase)
                && location.AbsolutePath.TrimEnd('/') == callbackUrl.AbsolutePath.TrimEnd('/');
        }
    }

    public static class AppleSignInAuthenticator
    {
        public class Options
        {
            public bool IncludeEmailScope { get; set; }

            public bool IncludeFullNameScope { get; set; }
        }

        /// <summary>
        /// Apple's native sign-in (iOS 13 or later; the app takes it only on an iPhone): Apple's
        /// sign-in service is the API replacement's sign-in page for Apple (at NORRORIO_APIURL, else
        /// http://127.0.0.1:5080/). The values come decoded, as the native sign-in gives them.
        /// </summary>
        public static async Task<WebAuthenticatorResult> AuthenticateAsync(Options options)
        {
            var callbackUrl = new Uri("norrorio://callback");
            var api = new Uri(Environment.GetEnvironmentVariable("NORRORIO_APIURL") ?? "http://127.0.0.1:5080/");
            var result = await WebAuthenticator.AuthenticateAsync(new Uri(api, "api/Authentication/ExternalLogin?provider=Apple&redirect_uri=" + Uri.EscapeDataString(callbackUrl.ToString())), callbackUrl);
            foreach (var key in new List<string>(result.Properties.Keys))
                result.Properties[key] = Uri.UnescapeDataString(result.Properties[key]);
            return result;
        }
    }
}
