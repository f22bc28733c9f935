// Stand-in for the app server's social logins and for the sign-in services behind them (Facebook,
// Google, Apple): the seeded identities ("ExternalLogins" in data.json), each linked to a user by
// UserID or not (null). Who signs in at the sign-in page: the identity of the provider whose
// "SignIn" is the value of NORRORIO_SIGNIN (linked, unlinked, inactive; default linked); any other
// value (e.g. cancel) ends the sign-in without going back to the app.
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class ExternalLoginRoutes
    {
        /// <summary>The identity of the provider with that access token, or null.</summary>
        public static JsonObject FindIdentity(Store store, string Provider, string Token)
        {
            return store.Data["ExternalLogins"].AsArray().Select(i => i.AsObject())
                .FirstOrDefault(i => Token != null && string.Equals((string)i["Provider"], Provider, StringComparison.OrdinalIgnoreCase) && (string)i["AccessToken"] == Token);
        }

        public static void Map(WebApplication app, Store store)
        {
            // The sign-in page: it sends the browser back to redirect_uri with the access token, whether
            // the identity has an account here and the person's data in the fragment.
            app.MapGet("/api/Authentication/ExternalLogin", (string provider, string redirect_uri) =>
            {
                var SignIn = Environment.GetEnvironmentVariable("NORRORIO_SIGNIN") ?? "linked";
                var Identity = store.Data["ExternalLogins"].AsArray().Select(i => i.AsObject())
                    .FirstOrDefault(i => string.Equals((string)i["Provider"], provider, StringComparison.OrdinalIgnoreCase) && (string)i["SignIn"] == SignIn);
                if (Identity == null || string.IsNullOrEmpty(redirect_uri))
                    return Error(403, "The sign-in was cancelled.");

                var User = Identity["UserID"] == null ? null : store.FindUser((int)Identity["UserID"]);
                var Values = new Dictionary<string, string>()
                {
                    ["access_token"] = (string)Identity["AccessToken"],
                    ["token_type"] = "bearer",
                    ["haslocalaccount"] = User != null ? "true" : "false",
                    ["firstname"] = (string)Identity["Firstname"],
                    ["lastname"] = (string)Identity["Lastname"],
                    ["email"] = (string)Identity["EMail"]
                };
                if (User != null && !(bool)User["Active"])
                    Values["account_error"] = "ERROR_UserInactive";
                // What Apple's native sign-in gives.
                if ((string)Identity["Provider"] == "Apple")
                {
                    Values["id_token"] = (string)Identity["AccessToken"];
                    Values["user_id"] = (string)Identity["ID"];
                    Values["name"] = (string)Identity["Firstname"] + " " + (string)Identity["Lastname"];
                }
                return Results.Redirect(redirect_uri + "#" + string.Join("&", Values.Select(v => v.Key + "=" + Uri.EscapeDataString(v.Value))));
            });

            app.MapGet("/api/Authentication/ObtainLocalAccessToken", (string provider, string externalAccessToken) =>
            {
                var Identity = FindIdentity(store, provider, externalAccessToken);
                if (Identity?["UserID"] == null)
                    return Error(400, "ERROR_ExternalLoginFailed");
                return LoginOf(store, store.FindUser((int)Identity["UserID"]));
            });

            // 200: the Apple identity has an account; 404: it has none.
            app.MapGet("/api/Authentication/HasAccount", (string IdToken) =>
            {
                var Identity = FindIdentity(store, "Apple", IdToken);
                if (Identity == null)
                    return Error(400, "ERROR_ExternalLoginFailed");
                return Identity["UserID"] == null ? Error(404, "No account for this identity.") : Empty();
            });

            // The account is the one of EMail and Password, or of the linked ExternalLoginProvider and
            // ExternalLoginToken; the identity of Provider and ExternalAccessToken is linked to it.
            app.MapPost("/api/Authentication/AssignExternalLogin", async (HttpContext ctx) =>
            {
                var Body = await ReadBody(ctx);
                JsonObject User;
                if (!string.IsNullOrEmpty((string)Body["ExternalLoginProvider"]))
                {
                    var Login = FindIdentity(store, (string)Body["ExternalLoginProvider"], (string)Body["ExternalLoginToken"]);
                    User = Login?["UserID"] == null ? null : store.FindUser((int)Login["UserID"]);
                }
                else
                {
                    User = store.FindUser((string)Body["EMail"]);
                    if (User != null && (string)User["Password"] != (string)Body["Password"])
                        User = null;
                }
                if (User == null)
                    return Error(400, "ERROR_LoginFailed");
                var Identity = FindIdentity(store, (string)Body["Provider"], (string)Body["ExternalAccessToken"]);
                if (Identity == null)
                    return Error(400, "ERROR_ExternalLoginFailed");
                Identity["UserID"] = (int)User["UserID"];
                return LoginOf(store, User);
            });
        }

        /// <summary>The login answer (as auth/token gives it) for an active user.</summary>
        public static IResult LoginOf(Store store, JsonObject User)
        {
            if (!(bool)User["Active"])
                return Error(400, "ERROR_UserInactive");
            var (Token, Expires) = store.NewToken((int)User["UserID"]);
            return Results.Json(new { UserID = (int)User["UserID"], UserStateID = (int)User["UserStateID"], UserCountryID = (int)User["UserCountryID"], Token, TokenExpires = Expires });
        }
    }
}
