// Stand-in for the app server's geo spots: each user's spots (seed "GeoSpots", carrying a UserID),
// and the phone's reports kept on the spot: "Registered" (when its geofence was added) and
// "Triggered" (the transitions reported), which later reads return.
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class GeoSpotRoutes
    {
        static readonly string[] States = { "Enter", "Exit", "Dwell" };

        public static void Map(WebApplication app, Store store)
        {
            JsonObject Spot(int uid, int id) => store.Data["GeoSpots"].AsArray().Select(s => s.AsObject())
                .FirstOrDefault(s => (int)s["UserID"] == uid && (int)s["ID"] == id);

            app.MapGet("/api/GeoSpot/{uid:int}", (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                return Results.Json(store.Data["GeoSpots"].AsArray().Where(s => (int)s["UserID"] == uid));
            });

            app.MapPost("/api/GeoSpot/Registered/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var GeoSpot = Spot(uid, id);
                if (GeoSpot == null)
                    return Error(404, "Unknown geo spot.");
                GeoSpot["Registered"] = DateTime.UtcNow;
                return Empty();
            });

            app.MapPost("/api/GeoSpot/Triggered/{uid:int}/{id:int}/{state:int}", (HttpContext ctx, int uid, int id, int state) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var GeoSpot = Spot(uid, id);
                if (GeoSpot == null || state < 0 || state >= States.Length)
                    return Error(404, "Unknown geo spot or state.");
                if (GeoSpot["Triggered"] == null)
                    GeoSpot["Triggered"] = new JsonArray();
                GeoSpot["Triggered"].AsArray().Add(States[state]);
                return Empty();
            });
        }
    }
}
