// Stand-in for the app server's data store: users, login tokens, current interviews, accounts,
// partner surveys and push devices, kept in memory and seeded from data.json.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace Norrorio.Api
{
    public class Store
    {
        readonly JsonArray Users;

        /// <summary>The whole seed document; an area keeps its data under a key of its own.</summary>
        public JsonNode Data { get; }
        // Tokens are signed rather than kept, so they stay valid when the server restarts (as the
        // app keeps its token across starts).
        static readonly byte[] TokenKey = System.Text.Encoding.UTF8.GetBytes("norrorio-api-stand-in");

        /// <summary>The server's log: one line a request (method, path, status).</summary>
        public static List<string> Requests { get; } = new();

        public JsonArray PartnerSurveys { get; }

        public Dictionary<int, JsonNode> PushDevices { get; } = new();

        public Store(string File)
        {
            Data = JsonNode.Parse(System.IO.File.ReadAllText(File));
            Users = Data["Users"].AsArray();
            PartnerSurveys = Data["PartnerSurveys"].AsArray();
        }

        public JsonObject FindUser(string EMail)
        {
            return Users.Select(u => u.AsObject()).FirstOrDefault(u => string.Equals((string)u["EMail"], EMail?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public JsonObject FindUser(int UserID)
        {
            return Users.Select(u => u.AsObject()).FirstOrDefault(u => (int)u["UserID"] == UserID);
        }

        /// <summary>The user of the request's bearer token when that user is UserID, else null.</summary>
        public JsonObject Authorized(HttpContext ctx, int UserID)
        {
            var Header = ctx.Request.Headers.Authorization.ToString();
            var User = Header.StartsWith("Bearer ") ? UserOfToken(Header.Substring(7)) : null;
            return User != null && (int)User["UserID"] == UserID ? User : null;
        }

        /// <summary>A signed token for the user, valid for one day: "UserID.ExpiryTicks.Signature".</summary>
        public (string Token, DateTime Expires) NewToken(int UserID)
        {
            var Expires = DateTime.UtcNow.AddDays(1);
            var Payload = UserID + "." + Expires.Ticks;
            return (Payload + "." + Sign(Payload), Expires);
        }

        static string Sign(string Payload) => Convert.ToHexString(HMACSHA256.HashData(TokenKey, System.Text.Encoding.UTF8.GetBytes(Payload)));

        /// <summary>The user a token belongs to, or null when the token is not one of ours or expired.</summary>
        public JsonObject UserOfToken(string Token)
        {
            var Parts = (Token ?? "").Split('.');
            if (Parts.Length != 3 || Sign(Parts[0] + "." + Parts[1]) != Parts[2] || !long.TryParse(Parts[1], out var Ticks) || Ticks <= DateTime.UtcNow.Ticks)
                return null;
            return FindUser(int.Parse(Parts[0]));
        }
    }
}
