/*
 * Covers the login page's paths other than plain e-mail login: password reset, registration with a
 * mailed code, verification of unconfirmed accounts, social sign-in and linking an identity to an
 * account. Mailed codes are read from RegistrationRoutes.Mails under its lock. The outcome of a
 * social sign-in is chosen by setting NORRORIO_SIGNIN around the call and clearing it again in a
 * finally block. Server effects are checked by counting request lines before and after a step,
 * which shows whether the app called the API at all. Two tests call AuthenticationController
 * directly to inspect the data that each sign-in outcome returns.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Norrorio.Api;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Xamarin.Essentials;
using Xunit;
using static Norrorio.Tests.Phone;

namespace Norrorio.Tests
{
    /// <summary>
    /// The login page's other ways in: password reset, registration, code verification, social
    /// logins and linking a social identity to an account.
    /// </summary>
    public class RegistrationTests
    {
        /// <summary>The last code the server mailed to the address.</summary>
        static string Code(string EMail)
        {
            // Matching "mail to ", the address and the closing bracket keeps one address from
            // matching another that ends the same way; the code is the last space-separated word
            // of the latest such mail.
            lock (RegistrationRoutes.Mails)
                return RegistrationRoutes.Mails.Last(m => m.Contains("mail to " + EMail + "]")).Split(' ').Last();
        }

        /// <summary>Runs the sign-in with the seeded identity whose SignIn is Who (linked, unlinked, inactive; else cancelled).</summary>
        static T SignInAs<T>(string Who, Func<T> SignIn)
        {
            // The variable is cleared in finally even when the sign-in throws, so later sign-ins
            // never see a leftover choice.
            Environment.SetEnvironmentVariable("NORRORIO_SIGNIN", Who);
            try { return SignIn(); }
            finally { Environment.SetEnvironmentVariable("NORRORIO_SIGNIN", null); }
        }

        /// <summary>
        /// Unlike SignInAs, the variable stays set until the awaited sign-in has finished, not just
        /// until it has started.
        /// </summary>
        static async Task<T> SignInAsync<T>(string Who, Func<Task<T>> SignIn)
        {
            Environment.SetEnvironmentVariable("NORRORIO_SIGNIN", Who);
            try { return await SignIn(); }
            finally { Environment.SetEnvironmentVariable("NORRORIO_SIGNIN", null); }
        }

        /// <summary>
        /// A fresh phone with no saved login, started and moved to the e-mail login form.
        /// </summary>
        static string OpenMailLogin()
        {
            NewPhone();
            Start();
            return Tap("Log in (Email)");
        }

        [Fact]
        public void ForgotPasswordShowsTheServersAnswer()
        {
            OpenMailLogin();
            Type("\"Email\"", "anna@example.com");
            Assert.Contains("An e-mail to reset your password was sent to anna@example.com.", Tap("Forgot password?"));
        }

        [Fact]
        public void ForgotPasswordNeedsAnEMailAndShowsTheServersError()
        {
            OpenMailLogin();
            // The first tap comes without an e-mail, so the app rejects the input itself and sends
            // no reset request.
            var Before = Requests("/api/Panelist/ResetPassword");
            Assert.Contains("Please check your input.", Tap("Forgot password?"));
            Assert.Equal(Before, Requests("/api/Panelist/ResetPassword"));

            Type("\"Email\"", "nobody@example.com");
            var Screen = Tap("Forgot password?");
            // An unknown address is sent exactly once, and the server's refusal shows as the input
            // error without the sent message.
            Assert.Equal(Before + 1, Requests("/api/Panelist/ResetPassword"));
            Assert.Contains("Please check your input.", Screen);
            Assert.DoesNotContain("was sent", Screen);
        }

        [Fact]
        public void NewMemberRegistersEntersTheMailedCodeAndSeesTheOverview()
        {
            OpenMailLogin();
            Tap("Not a member");
            // Picks option 1 of the gender picker; the date entry is found by the "date " prefix
            // of its printed text.
            Run("pick " + Find("\"Gender\"") + " 1");
            Type("\"First name\"", "Nina");
            Type("\"Last name\"", "Lang");
            Type("\"Email\"", "nina@example.com");
            Run("type " + Find("date ") + " 1992-03-04");
            Type("\"Password\"", "Secret123!");
            Assert.Contains("Verification code", Tap("Sign up"));

            Type("\"Verification code\"", Code("nina@example.com"));
            Assert.Contains("Overview", Tap("Confirm code"));
        }

        [Fact]
        public void RegistrationTakesCountriesAndAgeBoundsFromTheServerAndShowsItsErrorsPerField()
        {
            OpenMailLogin();
            Assert.Contains("picker \"Country\": Germany (0: Germany, 1: Austria, 2: Switzerland)", Tap("Not a member"));
            // A birth date of 1900-01-01 is held to the earliest allowed date, today minus 99
            // years.
            Assert.Contains("date " + DateTime.Today.AddYears(-99).ToString("yyyy-MM-dd"), Run("type " + Find("date ") + " 1900-01-01"));

            // Gender, first and last name, e-mail and password are missing.
            Assert.Equal(5, Regex.Matches(Tap("Sign up"), "Please check your input.").Count);

            // An address that is already registered gets the server's error for that field.
            Type("\"Email\"", "anna@example.com");
            Assert.Contains("This e-mail address is already registered.", Tap("Sign up"));
        }

        [Fact]
        public void NotVerifiedLoginGoesToTheCodeWhichMustHaveSixLettersAndBeTheLastOneMailed()
        {
            // Logging in with an unverified account leads to the code form instead of the
            // overview.
            Assert.Contains("Verification code", LogIn("dana@example.com"));

            var Before = Requests("/api/Registration/Verification");
            // Five characters fail the app's length rule, so no verification request is counted.
            Type("\"Verification code\"", "k7m2q");
            Assert.Contains("Please check your input.", Tap("Confirm code"));
            Assert.Equal(Before, Requests("/api/Registration/Verification"));

            Type("\"Verification code\"", "000000");
            Assert.Contains("The code is wrong.", Tap("Confirm code"));

            Assert.Contains("A new code has been sent.", Tap("Send me a new code"));
            // A six-letter code that is not the last one mailed is refused.
            Type("\"Verification code\"", "k7m2qp");
            Assert.Contains("The code is wrong.", Tap("Confirm code"));

            // The mailed code is entered lower-cased, so letter case is ignored; success also logs
            // in, which adds one token request.
            Type("\"Verification code\"", Code("dana@example.com").ToLower());
            var Logins = Requests("/auth/token");
            Assert.Contains("Overview", Tap("Confirm code"));
            Assert.Equal(Logins + 1, Requests("/auth/token"));
        }

        [Fact]
        public void LinkedSocialAccountsLogInAndTheNextStartUsesTheSavedSocialLogin()
        {
            // Each provider's linked identity logs in on a fresh phone of its own, and the last
            // one, Apple, remains saved.
            foreach (var Provider in new[] { "Facebook", "Google", "Apple" })
            {
                NewPhone();
                Start();
                Assert.Contains("Overview", SignInAs("linked", () => Tap("Log in with " + Provider)));
            }

            // With the login token deleted, the next start signs in again through the saved
            // provider, as one more Apple token request shows.
            CredentialsService.DeleteLoginToken();
            var Before = Requests("ObtainLocalAccessToken/?provider=Apple");
            Assert.Contains("Overview", Start());
            Assert.Equal(Before + 1, Requests("ObtainLocalAccessToken/?provider=Apple"));
        }

        [Fact]
        public async Task UnlinkedGoogleUserRegistersWithTheSocialDataAndLogsIn()
        {
            NewPhone();
            Start();
            // The registration form opens already filled with the identity's first name and
            // e-mail.
            var Screen = SignInAs("unlinked", () => Tap("Log in with Google"));
            Assert.Contains("entry \"First name\": Greta", Screen);
            Assert.Contains("entry \"Email\": greta@example.com", Screen);

            Run("pick " + Find("\"Gender\"") + " 1");
            Tap("Sign up");
            Type("\"Verification code\"", Code("greta@example.com"));
            Assert.Contains("Overview", Tap("Confirm code"));
            // Once the code is confirmed, Google is saved as the login provider.
            Assert.Equal("Google", await CredentialsService.GetLoginProvider());
        }

        [Fact]
        public void CancelledOrRefusedSocialLoginStaysOnTheLoginPage()
        {
            NewPhone();
            Start();
            // A cancelled sign-in stays on the login page; an inactive account stays there as well
            // and shows the error.
            Assert.Contains("Log in with Facebook", SignInAs("cancel", () => Tap("Log in with Facebook")));

            var Screen = SignInAs("inactive", () => Tap("Log in with Google"));
            Assert.Contains("Log in with Google", Screen);
            Assert.Contains("Your account is not active yet.", Screen);
        }

        [Fact]
        public void UnlinkedFacebookIdentityIsLinkedToTheAccountOfEMailAndPassword()
        {
            NewPhone();
            Start();
            // The unlinked identity leads to a form for linking it to an existing account by
            // e-mail and password.
            SignInAs("unlinked", () => Tap("Log in with Facebook"));
            Type("\"Email\"", "anna@example.com");
            Type("\"Password\"", "wrong");
            Assert.Contains("Login failed", Tap("link it"));

            Type("\"Password\"", "Secret123!");
            // With the right password the link succeeds and logs in, so a later Facebook sign-in
            // on a fresh phone goes straight to the overview.
            Assert.Contains("Overview", Tap("link it"));

            NewPhone();
            Start();
            Assert.Contains("Overview", SignInAs("unlinked", () => Tap("Log in with Facebook")));
        }

        [Fact]
        public async Task OAuthLoginLogsInOnlyWithATokenALinkedAccountAndNoError()
        {
            NewPhone();
            // None of the failed outcomes may ask for a local token or save a provider; only the
            // linked sign-in at the end does.
            var Before = Requests("ObtainLocalAccessToken");

            var (Success, Data) = await SignInAsync("cancel", AuthenticationController.LoginGoogle);
            Assert.False(Success);
            Assert.Null(Data.Token);

            (Success, Data) = await SignInAsync("unlinked", AuthenticationController.LoginApple);
            Assert.False(Success);
            Assert.False(Data.HasLocalAccount);
            // Off an iPhone, the identity's full first name is kept as given.
            Assert.Equal(("Emma Rose", "Stone", "emma@example.com"), (Data.Firstname, Data.Lastname, Data.EMail));

            (Success, Data) = await SignInAsync("inactive", AuthenticationController.LoginGoogle);
            Assert.False(Success);
            Assert.True(Data.HasLocalAccount);
            Assert.Equal("ERROR_UserInactive", Data.Error);

            Assert.Equal(Before, Requests("ObtainLocalAccessToken"));
            Assert.False(await CredentialsService.HasSavedLoginProvider());

            Assert.True((await SignInAsync("linked", AuthenticationController.LoginGoogle)).Item1);
            Assert.Equal("Google", await CredentialsService.GetLoginProvider());
        }

        [Fact]
        public async Task AppleSignInOnAnIPhoneKeepsTheFirstAndLastWordOfTheName()
        {
            NewPhone();
            // The platform is switched to iOS for this test and set back in finally, so the tests
            // that follow run as Android again.
            DeviceInfo.Platform = DevicePlatform.iOS;
            try
            {
                var Before = Requests("/api/Authentication/HasAccount");
                var (Success, Data) = await SignInAsync("unlinked", AuthenticationController.LoginApple);

                Assert.False(Success);
                // On iOS the app asks the server once whether an account exists.
                Assert.Equal(Before + 1, Requests("/api/Authentication/HasAccount"));
                Assert.False(Data.HasLocalAccount);
                // Only the first word of the given first name remains.
                Assert.Equal(("Emma", "Stone", "emma@example.com"), (Data.Firstname, Data.Lastname, Data.EMail));
            }
            finally
            {
                DeviceInfo.Platform = DevicePlatform.Android;
            }
        }
    }
}
