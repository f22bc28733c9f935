// Stand-in for the app server's offers and ads: a user's offers (offerwall) and ads (AdTrack),
// seeded under "Offers" and "AdTracks" in data.json, the media files they name (media/), and the
// user's gaming world with the ad SDK's key ("PlaytimeHash").
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.StaticFiles;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class OffersAndAdsRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("/api/Offerwall/Offers/{uid:int}", (HttpContext ctx, int uid) =>
                store.Authorized(ctx, uid) == null ? Unauthorized() : Results.Json(OfUser(ctx, store.Data["Offers"], uid)));

            app.MapGet("/api/AdTrack/Ads/{uid:int}", (HttpContext ctx, int uid) =>
                store.Authorized(ctx, uid) == null ? Unauthorized() : Results.Json(OfUser(ctx, store.Data["AdTracks"], uid)));

            // The gaming world of a user whose registration is complete: the account's sex and age
            // and the SDK key; a short registration (states 126 to 128) has none.
            app.MapGet("/api/Offerwall/Gamingworld/{uid:int}", (HttpContext ctx, int uid) =>
            {
                var User = store.Authorized(ctx, uid);
                if (User == null)
                    return Unauthorized();
                if ((int)User["UserStateID"] is >= 126 and <= 128)
                    return Error(404, "No gaming world for this user.");
                var Birthday = User["Account"]["Birthday"].GetValue<DateTime>();
                var Age = DateTime.Today.Year - Birthday.Year;
                if (Birthday.Date > DateTime.Today.AddYears(-Age))
                    Age--;
                return Results.Json(new { Gender = (string)User["Account"]["Gender"], Age, PlaytimeHash = (string)store.Data["PlaytimeHash"] });
            });

            app.MapGet("/media/{file}", (string file) =>
            {
                var Path = System.IO.Path.Combine(AppContext.BaseDirectory, "media", System.IO.Path.GetFileName(file));
                if (!File.Exists(Path))
                    return Error(404, "Unknown file.");
                new FileExtensionContentTypeProvider().TryGetContentType(Path, out var Type);
                return Results.File(Path, Type ?? "application/octet-stream");
            });
        }

        /// <summary>
        /// The entries of the user; media paths ("media/...") in Icon and Multimedia become
        /// addresses on this server.
        /// </summary>
        static JsonArray OfUser(HttpContext ctx, JsonNode Entries, int uid)
        {
            string Url(JsonNode Path) => Path == null ? null : $"{ctx.Request.Scheme}://{ctx.Request.Host}/{(string)Path}";
            var Result = new JsonArray();
            foreach (var Entry in Entries.AsArray().Where(e => (int)e["UserID"] == uid).Select(e => e.DeepClone().AsObject()))
            {
                if (Entry.ContainsKey("Icon"))
                    Entry["Icon"] = Url(Entry["Icon"]);
                if (Entry["Multimedia"] is JsonArray Files)
                    Entry["Multimedia"] = new JsonArray(Files.Select(f => (JsonNode)Url(f)).ToArray());
                Result.Add(Entry);
            }
            return Result;
        }
    }
}
