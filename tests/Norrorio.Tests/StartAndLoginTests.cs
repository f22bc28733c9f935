/*
 * Covers starting the app, logging in and out, and the authentication, API and credential code
 * behind them, against the server the Phone helpers point the app at. UI tests go through LogIn,
 * Start and Tap and read the screen text they return. Controller tests call
 * AuthenticationController, APIController and CredentialsService directly after NewPhone. Request
 * counters are read before and after an action, so only that action's calls are compared.
 */
using System;
using System.Threading.Tasks;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    public class StartAndLoginTests
    {
        [Fact]
        public void StartShowsTheLoginPage()
        {
            NewPhone();
            Assert.Contains("Log in (Email)", Start());
        }

        [Fact]
        public void EmptyOrMalformedFieldsShowTheFieldErrorWithoutARequest()
        {
            // A login rejected by field checks must never reach the token endpoint, which the
            // unchanged request count shows.
            var Before = Requests("/auth/token");
            var Screen = LogIn("anna.example.com", "");

            Assert.Contains("Please check your input.", Screen);
            Assert.Equal(Before, Requests("/auth/token"));
        }

        [Fact]
        public void WrongPasswordShowsTheServersError()
        {
            Assert.Contains("Login failed", LogIn("anna@example.com", "wrong"));
        }

        [Fact]
        public void RightLoginShowsTheOverviewAndTheNextStartToo()
        {
            var Screen = LogIn("anna@example.com");
            Assert.Contains("Overview", Screen);
            Assert.Contains("Travel community", Screen);

            // A second Start after a successful login goes straight to the community overview, so
            // the login is kept across starts.
            Assert.Contains("Travel community", Start());
        }

        [Fact]
        public void LogoutGoesBackToTheLoginPage()
        {
            LogIn("anna@example.com");
            Run("menu");
            Tap("Log out");

            // After logging out, a new Start shows the login page again instead of the overview.
            Assert.Contains("Log in (Email)", Start());
        }

        [Fact]
        public void ShortRegistrationSeesTheCompleteProfileBannerAndRefreshReloads()
        {
            var Screen = LogIn("ben@example.com");
            Assert.Contains("Complete your profile", Screen);

            // The refresh must request the current interviews endpoint with id 2 one more time
            // than before.
            var Before = Requests("/api/Panelist/CurrentInterviews/2");
            Run("refresh " + Find("RefreshView"));
            Assert.Equal(Before + 1, Requests("/api/Panelist/CurrentInterviews/2"));
        }

        [Fact]
        public async Task HasValidLoginFollowsTheTokenExpiry()
        {
            NewPhone();
            // With no saved token the check is false. A token that expired a minute ago is also
            // false, and one expiring in five minutes is true, so only tokens not yet expired
            // count as a login.
            Assert.False(await AuthenticationController.HasValidLogin());

            CredentialsService.SaveLoginToken(new LoginResponse { UserID = 1, TokenExpires = DateTime.UtcNow.AddMinutes(-1) });
            Assert.False(await AuthenticationController.HasValidLogin());

            CredentialsService.SaveLoginToken(new LoginResponse { UserID = 1, TokenExpires = DateTime.UtcNow.AddMinutes(5) });
            Assert.True(await AuthenticationController.HasValidLogin());
        }

        [Fact]
        public async Task ApiControllerAnswersForTheLoggedInUserAndReadsErrors()
        {
            NewPhone();
            // The same [UID] path fails with 401 Unauthorized and a filled error message before
            // Login, and succeeds after it.
            var Denied = await APIController.SendGETRequestAsync<object>("api/Panelist/CurrentInterviews/[UID]");
            Assert.False(Denied.Success);
            Assert.Equal(System.Net.HttpStatusCode.Unauthorized, Denied.StatusCode);
            Assert.NotNull(Denied.Error.Message);

            Assert.True((await AuthenticationController.Login("anna@example.com", "Secret123!")).Item1);
            var Own = await APIController.SendGETRequestAsync<object>("api/Panelist/CurrentInterviews/[UID]");
            Assert.True(Own.Success);
        }

        [Fact]
        public async Task SavedLoginFallsBackAsTheServerAnswers()
        {
            NewPhone();
            // Without saved credentials the result is false with an empty message. An inactive
            // account returns the server's error key and keeps the saved credentials.
            Assert.Equal((false, string.Empty), await AuthenticationController.LoginWithSavedCredentials());

            CredentialsService.SaveCredentials("carl@example.com", "Secret123!");
            Assert.Equal((false, "ERROR_UserInactive"), await AuthenticationController.LoginWithSavedCredentials());
            Assert.True(await CredentialsService.HasSavedCredentials());

            CredentialsService.SaveCredentials("anna@example.com", "Secret123!");
            // With the API address changed, the login cannot reach the test server and fails, yet
            // the saved username survives. The variable is reset to ApiUrl in finally, so later
            // calls reach the test server again.
            Environment.SetEnvironmentVariable("NORRORIO_APIURL", "http://127.0.0.1:1/");
            try
            {
                Assert.False((await AuthenticationController.LoginWithSavedCredentials()).Item1);
            }
            finally
            {
                Environment.SetEnvironmentVariable("NORRORIO_APIURL", ApiUrl);
            }
            Assert.Equal("anna@example.com", await CredentialsService.GetUsername());

            // Only a password the server rejects removes the saved credentials.
            CredentialsService.SaveCredentials("anna@example.com", "wrong");
            Assert.False((await AuthenticationController.LoginWithSavedCredentials()).Item1);
            Assert.False(await CredentialsService.HasSavedCredentials());
        }
    }
}
