// Stand-in for the app server's slogan check and BRANDPulse: the slogans / brands a user has not
// voted on yet, the dimensions to rate them on, and the votes sent.
using System.Text.Json;
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class BrandRatingRoutes
    {
        /// <summary>The store these paths answer from (the tests read the stored votes there).</summary>
        public static Store Store { get; private set; }

        public static void Map(WebApplication app, Store store)
        {
            Store = store;
            MapRating(app, store, "api/SloganCheck", "SloganChecks", "Slogans", "SloganCheckDimensions", "SloganCheckVotes", "SloganCheckID");
            MapRating(app, store, "api/BRANDPulse", "BRANDPulseBrands", "Brands", "BRANDPulseDimensions", "BRANDPulseVotes", "BrandID");
        }

        /// <summary>
        /// GET Path/{uid}: the user's items that have no vote of the user yet (as ListName) and the dimensions.
        /// POST Path/Votes/{uid}: a list of votes, each for one of those items; stored with the user's ID, all or none.
        /// </summary>
        static void MapRating(WebApplication app, Store store, string Path, string ItemsKey, string ListName, string DimensionsKey, string VotesKey, string VoteID)
        {
            var Items = store.Data[ItemsKey].AsArray();
            var Votes = store.Data[VotesKey].AsArray();
            List<JsonObject> Open(int uid) => Items.Select(x => x.AsObject())
                .Where(x => (int)x["UserID"] == uid && !Votes.Any(v => (int)v["UserID"] == uid && (int)v[VoteID] == (int)x["ID"]))
                .ToList();

            app.MapGet("/" + Path + "/{uid:int}", (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var List = new JsonArray();
                foreach (var Item in Open(uid))
                {
                    var Copy = Item.DeepClone().AsObject();
                    Copy.Remove("UserID");
                    List.Add(Copy);
                }
                return Results.Json(new JsonObject { [ListName] = List, ["Dimensions"] = store.Data[DimensionsKey].DeepClone() });
            });

            app.MapPost("/" + Path + "/Votes/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                JsonArray Sent;
                try { Sent = await JsonNode.ParseAsync(ctx.Request.Body) as JsonArray; }
                catch (JsonException) { Sent = null; }
                var OpenIDs = Open(uid).Select(x => (int)x["ID"]).ToList();
                if (Sent == null || Sent.Count == 0 || Sent.Any(v => !(v is JsonObject Vote) || Vote[VoteID] == null || !OpenIDs.Remove((int)Vote[VoteID])))
                    return Error(400, "ERROR_InvalidInput");
                foreach (var Vote in Sent)
                {
                    var Copy = Vote.DeepClone().AsObject();
                    Copy["UserID"] = uid;
                    Votes.Add(Copy);
                }
                return Empty();
            });
        }
    }
}
