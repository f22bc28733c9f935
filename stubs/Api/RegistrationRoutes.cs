// Stand-in for the app server's registration: the registration info (countries, age bounds), the
// sign-up, which keeps a verification code for the new user and "mails" it (printed to the server's
// log), the check of that code and a new code on request.
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using static Norrorio.Api.Http;

namespace Norrorio.Api
{
    public static class RegistrationRoutes
    {
        const string CodeLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>The mails the server sent, one line each, as printed to its log.</summary>
        public static List<string> Mails { get; } = new();

        public static void Map(WebApplication app, Store store)
        {
            var Info = store.Data["Registration"];

            app.MapGet("/api/Registration/Info", () =>
            {
                var Answer = Info.DeepClone().AsObject();
                Answer["RegStart"] = DateTime.UtcNow;
                return Results.Json(Answer);
            });

            // A wrong field answers 200 with Success false and the field's error (what the app reads).
            app.MapPost("/api/Registration/Register", async (HttpContext ctx) =>
            {
                var Body = await ReadBody(ctx);
                var Provider = (string)Body["SocialMediaProvider"];
                var Identity = ExternalLoginRoutes.FindIdentity(store, Provider, (string)Body["SocialMediaToken"]);
                if (!string.IsNullOrEmpty(Provider) && (Identity == null || Identity["UserID"] != null))
                    return Error(400, "ERROR_ExternalLoginFailed");

                var SexID = (int?)Body["SexID"] ?? 0;
                var Firstname = ((string)Body["Firstname"])?.Trim();
                var Lastname = ((string)Body["Lastname"])?.Trim();
                var EMail = ((string)Body["Email"])?.Trim();
                var CountryID = (int?)Body["CountryID"] ?? 0;
                var Birthday = (DateTime?)Body["Birthday"] ?? DateTime.MinValue;
                var Password = (string)Body["Password"];
                var Age = DateTime.Today.Year - Birthday.Year;
                if (Birthday.Date > DateTime.Today.AddYears(-Age))
                    Age--;

                var Message = new JsonObject { ["Success"] = false };
                if (SexID != 1 && SexID != 2)
                    Message["ErrorGender"] = "ERROR_InvalidInput";
                if (string.IsNullOrEmpty(Firstname))
                    Message["ErrorFirstname"] = "ERROR_InvalidInput";
                if (string.IsNullOrEmpty(Lastname))
                    Message["ErrorLastname"] = "ERROR_InvalidInput";
                if (EMail == null || !Regex.IsMatch(EMail, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                    Message["ErrorEMail"] = "ERROR_InvalidInput";
                else if (store.FindUser(EMail) != null)
                    Message["ErrorEMail"] = "ERROR_EMailInUse";
                if (!Info["Countries"].AsArray().Any(c => (int)c["ID"] == CountryID))
                    Message["ErrorCountry"] = "ERROR_InvalidInput";
                if (Age < (int)Info["MinAge"] || Age > (int)Info["MaxAge"])
                    Message["ErrorBirthdate"] = "ERROR_InvalidInput";
                // A social sign-up may leave the password empty; it then gets one nobody knows.
                var NoPassword = Identity != null && string.IsNullOrEmpty(Password);
                if (!NoPassword && (Password == null || Password.Length < 8))
                    Message["ErrorPassword"] = "ERROR_InvalidInput";
                if (Message.Count > 1)
                    return Results.Json(Message);

                var Users = store.Data["Users"].AsArray();
                var UserID = Users.Max(u => (int)u["UserID"]) + 1;
                var User = new JsonObject
                {
                    ["UserID"] = UserID,
                    ["EMail"] = EMail,
                    ["Password"] = NoPassword ? Convert.ToHexString(RandomNumberGenerator.GetBytes(16)) : Password,
                    ["Active"] = true,
                    ["UserStateID"] = 100,
                    ["UserCountryID"] = CountryID,
                    ["LanguageID"] = (int?)Body["LanguageID"] ?? 0,
                    ["Account"] = new JsonObject
                    {
                        ["Firstname"] = Firstname, ["Lastname"] = Lastname, ["EMail"] = EMail, ["Gender"] = SexID == 1 ? "male" : "female",
                        ["Birthday"] = Birthday, ["Street"] = "", ["Zip"] = "", ["City"] = "", ["CountryID"] = CountryID,
                        ["Newsletter"] = false, ["MembershipCancelled"] = false
                    },
                    ["CurrentInterviews"] = new JsonArray()
                };
                Users.Add(User);
                if (Identity != null)
                    Identity["UserID"] = UserID;
                SendCode(User);
                return Results.Json(new { Success = true, UserID });
            });

            // Body: UserVerification (EMail and Password, or Provider and Token, and the Code).
            app.MapPost("/api/Registration/Verification", async (HttpContext ctx) =>
            {
                var Body = await ReadBody(ctx);
                var User = UserOf(store, Body);
                if (User == null)
                    return Error(400, "ERROR_LoginFailed");
                if ((string)User["VerificationCode"] != (string)Body["Code"])
                    return Error(400, "WrongCode");
                User.Remove("VerificationCode");
                User["UserStateID"] = 200;
                return Empty();
            });

            app.MapPost("/api/Registration/RequestVerificationMail", async (HttpContext ctx) =>
            {
                var User = UserOf(store, await ReadBody(ctx));
                if (User == null)
                    return Error(400, "ERROR_LoginFailed");
                if (User["VerificationCode"] == null)
                    return Error(400, "ERROR_InvalidInput");
                SendCode(User);
                return Empty();
            });
        }

        /// <summary>The user of e-mail and password, or of the linked social identity (Provider, Token).</summary>
        static JsonObject UserOf(Store store, JsonObject Body)
        {
            if (!string.IsNullOrEmpty((string)Body["Provider"]))
            {
                var Identity = ExternalLoginRoutes.FindIdentity(store, (string)Body["Provider"], (string)Body["Token"]);
                return Identity?["UserID"] == null ? null : store.FindUser((int)Identity["UserID"]);
            }
            var User = store.FindUser((string)Body["EMail"]);
            return User != null && (string)User["Password"] == (string)Body["Password"] ? User : null;
        }

        /// <summary>A new six-letter code replaces the old one and is "mailed" (printed to the log).</summary>
        static void SendCode(JsonObject User)
        {
            var Code = new string(Enumerable.Range(0, 6).Select(_ => CodeLetters[RandomNumberGenerator.GetInt32(CodeLetters.Length)]).ToArray());
            User["VerificationCode"] = Code;
            var Mail = $"[mail to {(string)User["EMail"]}] Your verification code: {Code}";
            lock (Mails)
                Mails.Add(Mail);
            Console.WriteLine(Mail);
        }
    }
}
