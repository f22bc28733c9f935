// Stand-in for the app's server (the API behind the setting APIUrl, http://127.0.0.1:5080/):
// the paths the app's controllers call, in memory, seeded from data.json.
// Another address: `dotnet run --project stubs/Api -- --urls http://127.0.0.1:5081` or ASPNETCORE_URLS.
using System.Text.Json.Nodes;
using Norrorio.Api;
using static Norrorio.Api.Http;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
// The app reads PascalCase names (its models and the error object {"Message": ...}).
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);

var app = builder.Build();
var store = new Store(Path.Combine(AppContext.BaseDirectory, "data.json"));
var gate = new SemaphoreSlim(1);

app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("Norrorio API stand-in listening on " + string.Join(", ", app.Urls)));

// One request at a time (the store is not thread-safe); each request is logged as one line.
app.Use(async (ctx, next) =>
{
    await gate.WaitAsync();
    try { await next(); }
    finally
    {
        gate.Release();
        var Line = $"{ctx.Request.Method} {ctx.Request.Path}{ctx.Request.QueryString} {ctx.Response.StatusCode}";
        lock (Store.Requests)
            Store.Requests.Add(Line);
        Console.WriteLine(Line);
    }
});


app.MapPost("/auth/token", async (HttpContext ctx) =>
{
    if (!ctx.Request.HasFormContentType)
        return Error(400, "ERROR_LoginFailed");
    var Form = await ctx.Request.ReadFormAsync();
    var User = store.FindUser((string)Form["username"]);
    if (Form["grant_type"] != "password" || User == null || (string)User["Password"] != Form["password"])
        return Error(400, "ERROR_LoginFailed");
    return ExternalLoginRoutes.LoginOf(store, User);
});

app.MapGet("/api/Panelist/ResetPassword", (string email) =>
{
    if (store.FindUser(email) == null)
        return Error(404, "ERROR_InvalidInput");
    return Results.Json($"An e-mail to reset your password was sent to {email}.");
});

app.MapGet("/api/Panelist/CurrentInterviews/{uid:int}", (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    return User == null ? Unauthorized() : Results.Json(User["CurrentInterviews"]);
});

// The partner links point at this same server, so the widget's absolute-URL request comes back here.
app.MapGet("/api/Carousel/PartnerLinks/{uid:int}", (HttpContext ctx, int uid) =>
{
    if (store.Authorized(ctx, uid) == null)
        return Unauthorized();
    var Links = Enumerable.Range(1, store.PartnerSurveys.Count).Select(n => $"{ctx.Request.Scheme}://{ctx.Request.Host}/partner/{n}/surveys?uid={uid}");
    return Results.Json(Links);
});

app.MapGet("/partner/{n:int}/surveys", (int n) =>
{
    if (n < 1 || n > store.PartnerSurveys.Count)
        return Error(404, "Unknown partner.");
    return Results.Json(store.PartnerSurveys[n - 1]);
});

app.MapPost("/api/Push/Register/{uid:int}", async (HttpContext ctx, int uid) =>
{
    if (store.Authorized(ctx, uid) == null)
        return Unauthorized();
    store.PushDevices[uid] = await ReadBody(ctx);
    return Empty();
});

app.MapGet("/api/Push/Device/{uid:int}", (HttpContext ctx, int uid) =>
{
    if (store.Authorized(ctx, uid) == null)
        return Unauthorized();
    return store.PushDevices.TryGetValue(uid, out var Device) ? Results.Json(Device) : Error(404, "No push device registered.");
});

app.MapGet("/api/Account/Info/{uid:int}", (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    return User == null ? Unauthorized() : Results.Json(User["Account"]);
});

// The posted fields replace the stored ones (the e-mail is the login's too); a field that fails its
// check gets its error key in the answer ({"Success": false, "ErrorEMail": ...}) and nothing is stored.
app.MapPost("/api/Account/Update/{uid:int}", async (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    if (User == null)
        return Unauthorized();
    var Body = await ReadBody(ctx);
    var Errors = new JsonObject();
    if (string.IsNullOrWhiteSpace((string)Body["Firstname"]))
        Errors["ErrorFirstname"] = "ERROR_Required";
    if (string.IsNullOrWhiteSpace((string)Body["Lastname"]))
        Errors["ErrorLastname"] = "ERROR_Required";
    var EMail = ((string)Body["EMail"])?.Trim();
    if (EMail == null || !System.Text.RegularExpressions.Regex.IsMatch(EMail, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
        Errors["ErrorEMail"] = "ERROR_InvalidEMail";
    else if (store.FindUser(EMail) is var Other && Other != null && Other != User)
        Errors["ErrorEMail"] = "ERROR_EMailInUse";
    if (!DateTime.TryParse((string)Body["Birthday"], out var Birthday) || Birthday > DateTime.Today || Birthday.Year < 1900)
        Errors["ErrorBirthday"] = "ERROR_InvalidBirthday";
    if (!string.IsNullOrEmpty((string)Body["Zip"]) && !((string)Body["Zip"]).All(char.IsDigit))
        Errors["ErrorZip"] = "ERROR_InvalidInput";
    if (Errors.Count > 0)
    {
        Errors["Success"] = false;
        return Results.Json(Errors);
    }
    foreach (var (Key, Value) in Body)
        User["Account"][Key] = Value?.DeepClone();
    User["Account"]["EMail"] = EMail;
    User["EMail"] = EMail;
    return Results.Json(new { Success = true });
});

// Body {"OldPassword": "...", "NewPassword": "..."}; the new password is the one the next login checks.
// A wrong old or a short new password gets its error key in the answer ({"Success": false, ...}).
app.MapPost("/api/Account/ChangePassword/{uid:int}", async (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    if (User == null)
        return Unauthorized();
    var Body = await ReadBody(ctx);
    if ((string)Body["OldPassword"] != (string)User["Password"])
        return Results.Json(new { Success = false, ErrorOldPassword = "ERROR_WrongPassword" });
    if (((string)Body["NewPassword"] ?? "").Length < 8)
        return Results.Json(new { Success = false, ErrorNewPassword = "ERROR_PasswordTooShort" });
    User["Password"] = (string)Body["NewPassword"];
    return Results.Json(new { Success = true });
});

app.MapPost("/api/Account/CancelMembership/{uid:int}", (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    if (User == null)
        return Unauthorized();
    User["Account"]["MembershipCancelled"] = true;
    return Empty();
});

app.MapPost("/api/Account/ReactivateMembership/{uid:int}", (HttpContext ctx, int uid) =>
{
    var User = store.Authorized(ctx, uid);
    if (User == null)
        return Unauthorized();
    User["Account"]["MembershipCancelled"] = false;
    return Empty();
});

// Each area of the app has its paths in a file of its own.
RegistrationRoutes.Map(app, store);
ExternalLoginRoutes.Map(app, store);
GeoSpotRoutes.Map(app, store);
BrandRatingRoutes.Map(app, store);
OffersAndAdsRoutes.Map(app, store);
MiniSurveyRoutes.Map(app, store);
CommunityRoutes.Map(app, store);
ChallengeRoutes.Map(app, store);

app.Run();
