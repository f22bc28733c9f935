// Stand-in for the app server's mini survey paths: a user's own surveys (create, end, delete),
// other members' questions to answer, answers counted into results with demographic breaks,
// likes and reports. Seeded from data.json "MiniSurveys", "MiniSurveyBreaks" and
// "MiniSurveyReportReasons"; each survey keeps its "Answers" (UserID, QuestionItemID),
// "Votes" (UserID: 1 like, -1 dislike) and "Reports".
using System.Text.Json.Nodes;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class MiniSurveyRoutes
    {
        const int Active = 1, Finished = 2;
        const int MultipleChoice = 1, Quiz = 2;

        public static void Map(WebApplication app, Store store)
        {
            var Surveys = store.Data["MiniSurveys"].AsArray();
            var Breaks = store.Data["MiniSurveyBreaks"].AsArray();
            var Reasons = store.Data["MiniSurveyReportReasons"].AsArray();

            JsonObject Find(int ID) => Surveys.Select(s => s.AsObject()).FirstOrDefault(s => (int)s["ID"] == ID);
            IEnumerable<JsonNode> Questions(JsonNode Survey) => Survey["Questions"].AsArray();
            IEnumerable<JsonNode> Items(JsonNode Question) => Question["QuestionItems"].AsArray();
            IEnumerable<JsonNode> Answers(JsonNode Survey) => Survey["Answers"].AsArray();
            bool Answered(JsonNode Survey, JsonNode Question, int UserID) => Answers(Survey).Any(a => (int)a["UserID"] == UserID && Items(Question).Any(i => (int)i["ID"] == (int)a["QuestionItemID"]));
            int VotesOf(JsonNode Survey, int ItemID, Func<int, bool> Who) => Answers(Survey).Count(a => (int)a["QuestionItemID"] == ItemID && Who((int)a["UserID"]));
            List<int> Participants(JsonNode Survey) => Answers(Survey).Select(a => (int)a["UserID"]).Distinct().ToList();

            // A survey as the user sees it: the counts, the user's own vote and the creator.
            JsonObject View(JsonObject Survey, int UserID, Func<JsonNode, bool> ShowQuestion)
            {
                var Votes = Survey["Votes"].AsObject();
                var Vote = Votes.TryGetPropertyValue(UserID.ToString(), out var V) ? (int)V : 0;
                var Creator = store.FindUser((int)Survey["UserID"]);
                return new JsonObject
                {
                    ["ID"] = (int)Survey["ID"],
                    ["GUID"] = (string)Survey["GUID"],
                    ["Name"] = (string)Survey["Name"],
                    ["State"] = (int)Survey["State"],
                    ["CreationDate"] = (string)Survey["CreationDate"],
                    ["Creator"] = new JsonObject { ["ID"] = (int)Creator["UserID"], ["Avatar"] = null, ["Nickname"] = (string)Creator["Account"]["Firstname"] },
                    ["Liked"] = Vote == 1,
                    ["Disliked"] = Vote == -1,
                    ["Likes"] = Votes.Count(v => (int)v.Value == 1),
                    ["Dislikes"] = Votes.Count(v => (int)v.Value == -1),
                    ["Participations"] = Participants(Survey).Count,
                    ["Questions"] = new JsonArray(Questions(Survey).Where(ShowQuestion).Select(q => (JsonNode)new JsonObject
                    {
                        ["ID"] = (int)q["ID"],
                        ["Name"] = (string)q["Name"],
                        ["Order"] = (int)q["Order"],
                        ["QuestionType"] = (int)q["QuestionType"],
                        ["QuestionItems"] = new JsonArray(Items(q).Select(i => (JsonNode)new JsonObject
                        {
                            ["ID"] = (int)i["ID"],
                            ["Name"] = (string)i["Name"],
                            ["Order"] = (int)i["Order"],
                            ["QuizAnswer"] = (bool)i["QuizAnswer"],
                            ["Votes"] = VotesOf(Survey, (int)i["ID"], _ => true)
                        }).ToArray())
                    }).ToArray())
                };
            }

            app.MapGet("/api/MiniSurvey/Own/{uid:int}", (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                return Results.Json(new JsonArray(Surveys.Select(s => s.AsObject()).Where(s => (int)s["UserID"] == uid)
                    .OrderByDescending(s => (string)s["CreationDate"]).Select(s => (JsonNode)View(s, uid, _ => true)).ToArray()));
            });

            // Name of the survey is its first question; it is active at once.
            app.MapPost("/api/MiniSurvey/Create/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var NewQuestions = (Body["Questions"] as JsonArray)?.ToList() ?? new List<JsonNode>();
                bool Valid(JsonNode q) => !string.IsNullOrWhiteSpace((string)q["Name"]) && q["QuestionItems"] is JsonArray a && a.Count >= 2
                    && a.All(i => !string.IsNullOrWhiteSpace((string)i["Name"]))
                    && ((int)q["QuestionType"] != Quiz || a.Count(i => (bool)i["QuizAnswer"]) == 1);
                if (NewQuestions.Count == 0 || !NewQuestions.All(Valid))
                    return Error(400, "ERROR_InvalidInput");

                int NextID(IEnumerable<JsonNode> Nodes) => Nodes.Select(n => (int)n["ID"]).DefaultIfEmpty(0).Max() + 1;
                int QuestionID = NextID(Surveys.SelectMany(Questions)), ItemID = NextID(Surveys.SelectMany(Questions).SelectMany(Items));
                var Survey = new JsonObject
                {
                    ["ID"] = NextID(Surveys),
                    ["GUID"] = Guid.NewGuid().ToString(),
                    ["UserID"] = uid,
                    ["Name"] = (string)NewQuestions[0]["Name"],
                    ["State"] = Active,
                    ["CreationDate"] = DateTime.Now.ToString("s"),
                    ["Questions"] = new JsonArray(NewQuestions.OrderBy(q => (int)q["Order"]).Select(q => (JsonNode)new JsonObject
                    {
                        ["ID"] = QuestionID++,
                        ["Name"] = (string)q["Name"],
                        ["Order"] = (int)q["Order"],
                        ["QuestionType"] = (int)q["QuestionType"],
                        ["QuestionItems"] = new JsonArray(Items(q).Select(i => (JsonNode)new JsonObject
                        {
                            ["ID"] = ItemID++,
                            ["Name"] = (string)i["Name"],
                            ["Order"] = (int)i["Order"],
                            ["QuizAnswer"] = (bool)i["QuizAnswer"]
                        }).ToArray())
                    }).ToArray()),
                    ["Answers"] = new JsonArray(),
                    ["Votes"] = new JsonObject(),
                    ["Reports"] = new JsonArray()
                };
                Surveys.Add(Survey);
                return Empty();
            });

            app.MapPost("/api/MiniSurvey/End/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Survey = Find(id);
                if (Survey == null || (int)Survey["UserID"] != uid)
                    return Error(404, "ERROR_InvalidInput");
                if ((int)Survey["State"] != Active)
                    return Error(400, "ERROR_InvalidInput");
                Survey["State"] = Finished;
                return Empty();
            });

            app.MapPost("/api/MiniSurvey/Delete/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Survey = Find(id);
                if (Survey == null || (int)Survey["UserID"] != uid)
                    return Error(404, "ERROR_InvalidInput");
                Surveys.Remove(Survey);
                return Empty();
            });

            // Other members' active surveys the user did not report, with the questions not yet answered.
            app.MapGet("/api/MiniSurvey/Participation/{uid:int}", (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Open = Surveys.Select(s => s.AsObject())
                    .Where(s => (int)s["State"] == Active && (int)s["UserID"] != uid && !s["Reports"].AsArray().Any(r => (int)r["UserID"] == uid))
                    .Select(s => View(s, uid, q => !Answered(s, q, uid)))
                    .Where(s => s["Questions"].AsArray().Count > 0);
                return Results.Json(new JsonArray(Open.Select(s => (JsonNode)s).ToArray()));
            });

            // Body: the question's ID and the chosen items' IDs; answer: the survey with that question counted.
            app.MapPost("/api/MiniSurvey/Answer/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var Survey = Surveys.Select(s => s.AsObject()).FirstOrDefault(s => Questions(s).Any(q => (int)q["ID"] == (int?)Body["ID"]));
                if (Survey == null || (int)Survey["State"] != Active)
                    return Error(404, "ERROR_InvalidInput");
                var Question = Questions(Survey).First(q => (int)q["ID"] == (int)Body["ID"]);
                var Chosen = ((Body["QuestionItems"] as JsonArray) ?? new JsonArray()).Select(i => (int)i["ID"]).Distinct().ToList();
                if (Chosen.Count == 0 || Chosen.Any(id => !Items(Question).Any(i => (int)i["ID"] == id))
                    || Chosen.Count > 1 && (int)Question["QuestionType"] != MultipleChoice || Answered(Survey, Question, uid))
                    return Error(400, "ERROR_InvalidInput");
                foreach (var id in Chosen)
                    Survey["Answers"].AsArray().Add(new JsonObject { ["UserID"] = uid, ["QuestionItemID"] = id });
                return Results.Json(View(Survey, uid, q => q == Question));
            });

            // Body: the survey's ID with Liked / Disliked; replaces the user's vote.
            app.MapPost("/api/MiniSurvey/Like/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var Survey = Find((int?)Body["ID"] ?? 0);
                if (Survey == null)
                    return Error(404, "ERROR_InvalidInput");
                Survey["Votes"][uid.ToString()] = (bool?)Body["Liked"] == true ? 1 : (bool?)Body["Disliked"] == true ? -1 : 0;
                return Empty();
            });

            app.MapGet("/api/MiniSurvey/ReportReasons", () => Results.Json(Reasons));

            app.MapPost("/api/MiniSurvey/Report/{uid:int}", async (HttpContext ctx, int uid) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Body = await ReadBody(ctx);
                var Survey = Find((int?)Body["MiniSurveyID"] ?? 0);
                var Reason = (int?)Body["ReportReasonID"];
                if (Survey == null || !Reasons.Any(r => (int)r["ID"] == Reason))
                    return Error(400, "ERROR_InvalidInput");
                Survey["Reports"].AsArray().Add(new JsonObject { ["UserID"] = uid, ["ReportReasonID"] = Reason });
                return Empty();
            });

            // The owner's result: votes per item in total and per break value (gender, age group of the participants).
            app.MapGet("/api/MiniSurvey/Result/{uid:int}/{id:int}", (HttpContext ctx, int uid, int id) =>
            {
                if (store.Authorized(ctx, uid) == null)
                    return Unauthorized();
                var Survey = Find(id);
                if (Survey == null || (int)Survey["UserID"] != uid)
                    return Error(404, "ERROR_InvalidInput");

                var Values = Breaks.SelectMany(b => b["Values"].AsArray()).ToList();
                bool InBreak(JsonNode Value, int UserID)
                {
                    var Account = store.FindUser(UserID)?["Account"];
                    if (Account == null)
                        return false;
                    if (Value["Gender"] != null)
                        return (string)Value["Gender"] == (string)Account["Gender"];
                    var Birthday = Account["Birthday"].GetValue<DateTime>();
                    var Age = (int)((DateTime.Today - Birthday).TotalDays / 365.25);
                    return Age >= (int)Value["MinAge"] && Age <= (int)Value["MaxAge"];
                }
                JsonObject PerValue(Func<JsonNode, int> Count) => new JsonObject(Values.Select(v => new KeyValuePair<string, JsonNode>(((int)v["ID"]).ToString(), Count(v))));

                var People = Participants(Survey);
                return Results.Json(new JsonObject
                {
                    ["MiniSurveyGUID"] = (string)Survey["GUID"],
                    ["Participations"] = People.Count,
                    ["Questions"] = new JsonArray(Questions(Survey).Select(q => (JsonNode)new JsonObject
                    {
                        ["Name"] = (string)q["Name"],
                        ["Order"] = (int)q["Order"],
                        ["QuestionType"] = (int)q["QuestionType"],
                        ["QuestionItems"] = new JsonArray(Items(q).Select(i => (JsonNode)new JsonObject
                        {
                            ["Name"] = (string)i["Name"],
                            ["Order"] = (int)i["Order"],
                            ["QuizAnswer"] = (bool)i["QuizAnswer"],
                            ["Votes"] = VotesOf(Survey, (int)i["ID"], _ => true),
                            ["Breaks"] = PerValue(v => VotesOf(Survey, (int)i["ID"], u => InBreak(v, u)))
                        }).ToArray())
                    }).ToArray()),
                    ["Breaks"] = new JsonArray(Breaks.Select(b => (JsonNode)new JsonObject
                    {
                        ["Values"] = new JsonArray(b["Values"].AsArray().Select(v => (JsonNode)new JsonObject { ["ID"] = (int)v["ID"], ["Name"] = (string)v["Name"] }).ToArray())
                    }).ToArray()),
                    ["UserBreaks"] = PerValue(v => People.Count(u => InBreak(v, u)))
                });
            });
        }
    }
}
