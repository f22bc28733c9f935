// Stand-in for the app server's community paths: member profiles with their followers and follows
// in pages, following, reports, the local champ, the user's own community and the avatar pictures.
// A member's followers are the members whose "Follows" name them, so a follow changes both lists.
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class CommunityRoutes
    {
        // A 1x1 PNG: every avatar is this placeholder picture.
        static readonly byte[] AvatarPicture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        public static void Map(WebApplication app, Store store)
        {
            var Community = store.Data["Community"];
            var Members = Community["Members"].AsArray();
            var PageSize = (int)Community["PageSize"];

            JsonObject Member(int ID) => Members.Select(m => m.AsObject()).FirstOrDefault(m => (int)m["UserID"] == ID);
            bool Joined(JsonObject M) => M != null && (bool)M["CommunityConsent"];
            List<int> Follows(int ID) => Member(ID)?["Follows"].AsArray().Select(f => (int)f).Where(f => Joined(Member(f))).ToList() ?? new List<int>();
            List<int> Follower(int ID) => Members.Where(m => Joined(m.AsObject()) && Follows((int)m["UserID"]).Contains(ID)).Select(m => (int)m["UserID"]).ToList();
            // Follow is the viewer's follow state; null on the viewer's own row and for a viewer outside the community.
            bool? FollowState(int Viewer, int ID) => ID == Viewer || !Joined(Member(Viewer)) ? null : Follows(Viewer).Contains(ID);
            JsonObject Row(int Viewer, int ID)
            {
                var M = Member(ID);
                return new JsonObject { ["ID"] = ID, ["Avatar"] = (string)M["Avatar"], ["Name"] = (string)M["Name"], ["Follow"] = FollowState(Viewer, ID) };
            }
            JsonArray Rows(int Viewer, IEnumerable<int> IDs) => new JsonArray(IDs.Select(id => (JsonNode)Row(Viewer, id)).ToArray());

            app.MapGet("/api/Community/Profile/{uid:int}", (HttpContext ctx, int uid, int? ProfileID) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var ID = ProfileID ?? uid;
                var M = Member(ID);
                if (M == null)
                    return Error(404, "ERROR_InvalidInput");
                var Follower_ = Follower(ID);
                var Follows_ = Follows(ID);
                return Results.Json(new JsonObject
                {
                    ["Avatar"] = (string)M["Avatar"], ["Name"] = (string)M["Name"], ["Follow"] = FollowState(uid, ID),
                    ["Follower"] = Follower_.Count, ["Follows"] = Follows_.Count, ["Rank"] = (string)M["Rank"], ["RankColor"] = (string)M["RankColor"],
                    ["UserFollower"] = Rows(uid, Follower_.Take(PageSize)), ["UserFollows"] = Rows(uid, Follows_.Take(PageSize)),
                    ["UserMiniSurvey"] = M["MiniSurveys"].DeepClone(), ["Badges"] = M["Badges"].DeepClone()
                });
            });

            app.MapGet("/api/Community/Follower/{uid:int}", (HttpContext ctx, int uid, int? ProfileID, int? Skip) =>
                store.Authorized(ctx, uid) == null ? Unauthorized() : Results.Json(Rows(uid, Follower(ProfileID ?? uid).Skip(Skip ?? 0).Take(PageSize))));

            app.MapGet("/api/Community/Follows/{uid:int}", (HttpContext ctx, int uid, int? ProfileID, int? Skip) =>
                store.Authorized(ctx, uid) == null ? Unauthorized() : Results.Json(Rows(uid, Follows(ProfileID ?? uid).Skip(Skip ?? 0).Take(PageSize))));

            // Body {"UserID": ..., "Follow": true|false}; only members of the community follow, never themselves.
            app.MapPost("/api/Community/Follow/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var ID = (int?)Body["UserID"] ?? 0;
                if (ID == uid || !Joined(Member(uid)) || !Joined(Member(ID)))
                    return Error(400, "ERROR_InvalidInput");
                var Own = Member(uid)["Follows"].AsArray();
                var Present = Own.FirstOrDefault(f => (int)f == ID);
                if (((bool?)Body["Follow"] ?? false) && Present == null)
                    Own.Add(ID);
                else if (!((bool?)Body["Follow"] ?? false) && Present != null)
                    Own.Remove(Present);
                return Empty();
            });

            app.MapGet("/api/Community/MyCommunity/{uid:int}", (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Follower_ = Follower(uid);
                var Follows_ = Follows(uid);
                return Results.Json(new JsonObject
                {
                    ["CommunityConsent"] = Joined(Member(uid)), ["SearchPageSize"] = PageSize, ["FollowerCount"] = Follower_.Count, ["FollowsCount"] = Follows_.Count,
                    ["Follower"] = Rows(uid, Follower_), ["Follows"] = Rows(uid, Follows_), ["RecommendedFollows"] = new JsonArray()
                });
            });

            app.MapGet("/api/Community/ReportReasons", () => Results.Json(Community["ReportReasons"]));

            // Body {"UserID": ..., "ReportReasonID": ...}; the report is kept under "Reports".
            app.MapPost("/api/Community/Report/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var ID = (int?)Body["UserID"] ?? 0;
                var Reason = (int?)Body["ReportReasonID"] ?? 0;
                if (ID == uid || Member(ID) == null || !Community["ReportReasons"].AsArray().Any(r => (int)r["ID"] == Reason))
                    return Error(400, "ERROR_InvalidInput");
                Community["Reports"].AsArray().Add(new JsonObject { ["ReporterID"] = uid, ["UserID"] = ID, ["ReportReasonID"] = Reason });
                return Empty();
            });

            // The local champ: the community member of the user's country with the most mini survey participants.
            app.MapGet("/api/Community/LocalChamp/{uid:int}", (HttpContext ctx, int uid) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                var Champ = Members.Select(m => m.AsObject())
                    .Where(m => Joined(m) && (int)m["CountryID"] == (int)User["UserCountryID"] && (int)m["MiniSurveyParticipants"] > 0)
                    .OrderByDescending(m => (int)m["MiniSurveyParticipants"]).ThenBy(m => (int)m["UserID"]).FirstOrDefault();
                return Results.Json(new JsonObject
                {
                    ["Champ"] = Champ == null ? null : Row(uid, (int)Champ["UserID"]),
                    ["Participants"] = Champ == null ? 0 : (int)Champ["MiniSurveyParticipants"],
                    ["OwnParticipants"] = (int?)Member(uid)?["MiniSurveyParticipants"] ?? 0
                });
            });

            app.MapGet("/api/Account/Avatar/{avatar}", (string avatar) => Results.File(AvatarPicture, "image/png"));
        }
    }
}
