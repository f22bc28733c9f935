// Stand-in for the app server's challenges: the challenges of the user's country with the user's
// state, accepting one, claiming its badge and its leaderboard; seeded under "Challenges" and
// "ChallengeParticipants" (ChallengeID, UserID, Value, BadgeClaimed) in data.json. Names, avatars
// and the badges of a profile are the community members' ("Community").
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class ChallengeRoutes
    {
        const int Ranking = 1;

        public static void Map(WebApplication app, Store store)
        {
            var Challenges = store.Data["Challenges"].AsArray();
            var Participants = store.Data["ChallengeParticipants"].AsArray();
            JsonObject Member(int uid) => store.Data["Community"]["Members"].AsArray().Select(m => m.AsObject()).FirstOrDefault(m => (int)m["UserID"] == uid);

            JsonObject Find(JsonObject User, int id) => Challenges.Select(c => c.AsObject())
                .FirstOrDefault(c => (int)c["ID"] == id && (int)c["CountryID"] == (int)User["UserCountryID"]);
            // Highest value first; a participant's place is the position in this order.
            List<JsonObject> Ranked(JsonObject Challenge) => Participants.Select(p => p.AsObject())
                .Where(p => (int)p["ChallengeID"] == (int)Challenge["ID"]).OrderByDescending(p => (int)p["Value"]).ThenBy(p => (int)p["UserID"]).ToList();
            bool Ended(JsonNode Challenge) => (DateTime)Challenge["Enddate"] < DateTime.Now;

            // The challenge as the user sees it: CurrentValue is the user's value, on a ranking the place.
            JsonObject View(HttpContext ctx, JsonObject Challenge, int uid)
            {
                var Ranks = Ranked(Challenge);
                var Own = Ranks.FindIndex(p => (int)p["UserID"] == uid);
                var Result = Challenge.DeepClone().AsObject();
                Result["Badge"]["Source"] = $"{ctx.Request.Scheme}://{ctx.Request.Host}/{(string)Challenge["Badge"]["Source"]}";
                Result["IsRegistered"] = Own >= 0;
                Result["CurrentValue"] = Own < 0 ? 0 : (int)Challenge["Type"] == Ranking ? Own + 1 : (int)Ranks[Own]["Value"];
                Result["BadgeClaimed"] = Own >= 0 && (bool)Ranks[Own]["BadgeClaimed"];
                return Result;
            }

            app.MapGet("/api/Challenge/{uid:int}", (HttpContext ctx, int uid) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                var Own = Challenges.Select(c => c.AsObject()).Where(c => (int)c["CountryID"] == (int)User["UserCountryID"]);
                return Results.Json(new JsonArray(Own.Select(c => (JsonNode)View(ctx, c, uid)).ToArray()));
            });

            // A running challenge the user has not accepted yet; the user starts with the value 0.
            app.MapPost("/api/Challenge/Accept/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                var Challenge = Find(User, id);
                if (Challenge == null || Ended(Challenge) || Ranked(Challenge).Any(p => (int)p["UserID"] == uid))
                    return Error(400, "ERROR_InvalidInput");
                Participants.Add(new JsonObject { ["ChallengeID"] = id, ["UserID"] = uid, ["Value"] = 0, ["BadgeClaimed"] = false });
                return Empty();
            });

            // Only once, and only when completed: the target reached, or a ranking ended within the first Target places.
            app.MapPost("/api/Challenge/Claim/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                var Challenge = Find(User, id);
                var Seen = Challenge == null ? null : View(ctx, Challenge, uid);
                bool Completed() => (int)Challenge["Type"] == Ranking
                    ? Ended(Challenge) && (int)Seen["CurrentValue"] <= (int)Challenge["Target"]
                    : (int)Seen["CurrentValue"] >= (int)Challenge["Target"];
                if (Seen == null || !(bool)Seen["IsRegistered"] || (bool)Seen["BadgeClaimed"] || !Completed())
                    return Error(400, "ERROR_InvalidInput");
                Ranked(Challenge).First(p => (int)p["UserID"] == uid)["BadgeClaimed"] = true;
                Member(uid)?["Badges"].AsArray().Add(Seen["Badge"].DeepClone());
                return Results.Json(Seen["Badge"]);
            });

            // The challenge with the first three places and the places next to the user's own.
            app.MapGet("/api/Challenge/Leaderboard/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                var Challenge = Find(User, id);
                if (Challenge == null)
                    return Error(404, "ERROR_InvalidInput");
                var Ranks = Ranked(Challenge);
                var Own = Ranks.FindIndex(p => (int)p["UserID"] == uid);
                var Result = View(ctx, Challenge, uid);
                Result["Ranking"] = new JsonArray(Ranks.Select((p, i) => (p, i)).Where(x => x.i < 3 || Own >= 0 && Math.Abs(x.i - Own) <= 1)
                    .Select(x => (JsonNode)new JsonObject { ["UserID"] = (int)x.p["UserID"], ["Place"] = x.i + 1, ["Value"] = (int)x.p["Value"],
                        ["Name"] = (string)Member((int)x.p["UserID"])?["Name"] ?? (string)store.FindUser((int)x.p["UserID"])?["Account"]["Firstname"], ["Avatar"] = (string)Member((int)x.p["UserID"])?["Avatar"] }).ToArray());
                return Results.Json(Result);
            });
        }
    }
}
