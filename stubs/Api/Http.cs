// Stand-in for the app server's answers: the error object the app reads ({"Message": ...}) and
// the request body as JSON.
using System.Text.Json.Nodes;

namespace Norrorio.Api
{
    public static class Http
    {
        public static IResult Error(int StatusCode, string Message) => Results.Json(new { Message }, statusCode: StatusCode);

        public static IResult Unauthorized() => Error(401, "Authorization has been denied for this request.");

        public static IResult Empty() => Results.Json(new { });

        public static async Task<JsonObject> ReadBody(HttpContext ctx)
        {
            try { return (await JsonNode.ParseAsync(ctx.Request.Body)) as JsonObject ?? new JsonObject(); }
            catch (System.Text.Json.JsonException) { return new JsonObject(); }
        }
    }
}
