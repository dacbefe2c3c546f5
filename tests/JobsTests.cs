/*
 * Drives the whole app through its screens, one user task per test: each test starts the app,
 * types, presses, taps or answers dialogs through the UserOnPhone helpers, then checks the current
 * page, its texts and any open alerts. In the Texts format a page title line comes first, then
 * indented element texts, with entries shown as their placeholder in brackets and buttons in angle
 * brackets. The server, environment variables, device storage file and service provider are shared
 * across tests, so the assembly turns off parallel runs. Every action first asserts that no dialog
 * is open, so each alert must be answered before the next step.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using galtatix.Galleries.Views;
using galtatix.Match.Domain.Interfaces;
using galtatix.Match.Views;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Users.Views;
using Xunit;
using static galtatix.Tests.UserOnPhone;

namespace galtatix.Tests
{
    /// <summary>
    /// Each job as a user does it, from App on the phone stand-in, against the service stand-in.
    /// </summary>
    public class JobsTests
    {
        [Fact]
        public void StartShowsTheLoginPageWithTheStoredCredentials()
        {
            // A first start deletes the storage file, so both entries start empty.
            Start();
            Assert.IsType<LoginPage>(Page);
            Assert.Equal(new[] { "LoginPage: ", "  [Email] ", "  [Password] ", "  <Login>" }, Texts);

            SignIn();
            // Starting again without deleting the file shows the email in full and the password
            // masked, one asterisk for each of its nine characters.
            Start(firstStart: false);

            Assert.Equal(new[] { "LoginPage: ", $"  [Email] {Email}", "  [Password] *********", "  <Login>" }, Texts);
        }

        [Fact]
        public void SignInReachesTheGalleriesOrShowsWhatIsWrong()
        {
            Start();
            SignIn(email: "");
            Assert.Equal(new[] { "The email cannot be null or empty" }, Alerts);
            // Needed before signing in again, because the next Type asserts that no dialog is
            // open.
            Answer("Accept");

            SignIn(password: "Wrong1234");
            Assert.Equal(new[] { "The user and the password do not match" }, Alerts);
            Answer("Accept");
            Assert.IsType<LoginPage>(Page);

            SignIn();
            Assert.IsType<GalleriesPage>(Page);
        }

        [Fact]
        public void GalleriesShowWhatTheServiceHoldsWithALockWhereNoMatchIsAllowed()
        {
            Start();
            SignIn();

            // Each gallery shows name, description, an optional lock icon and a subject count; the
            // test name ties the lock to galleries where matching is not allowed.
            Assert.Equal(new[]
            {
                "GalleriesPage: Galleries",
                "  Staff", "  People who work in the building", "  3",
                "  Visitors", "  Visitors registered at the front desk", "  2",
                "  Contractors", "  Staff of the maintenance contractors", "  (LockFill)", "  2",
                "  Archive", "  Former staff", "  (LockFill)", "  1"
            }, Texts);
        }

        [Fact]
        public void GalleriesRenewAnExpiredAccessToken()
        {
            // A separate server whose access tokens last two seconds, so the test can wait for one
            // to expire without slowing the others.
            Start(server: StartServer("--AccessTokenLifetime=00:00:02"));
            SignIn();
            var expired = Service<ITokenRepository>().Access();
            // Sleeps until 100 ms past the stored expiry, so the refresh runs with an expired
            // access token.
            Thread.Sleep(expired.Expiry.AddMilliseconds(100) - DateTime.UtcNow);

            PullToRefresh();

            // A new JWT with no alert shows the token was renewed quietly and the list still
            // loaded.
            Assert.NotEqual(expired.Jwt, Service<ITokenRepository>().Access().Jwt);
            Assert.Empty(Alerts);
            Assert.Contains("  Visitors", Texts);
        }

        [Fact]
        public void GalleriesReturnToLoginWhenTheSessionIsGone()
        {
            Start();
            SignIn();
            // With no tokens left, no refresh can succeed, so the app shows the session alert and
            // goes back to login.
            Service<ITokenRepository>().Clean();

            PullToRefresh();

            Assert.Equal(new[] { "Your session has expired, please log in again" }, Alerts);
            Assert.IsType<LoginPage>(Page);
        }

        [Fact]
        public void TappingAGalleryOpensItsMatchPageUnlessItIsLocked()
        {
            Start();
            SignIn();

            Tap("Contractors");
            // The locked gallery ignores the tap, so the galleries page stays.
            Assert.IsType<GalleriesPage>(Page);

            Tap("Staff");
            Assert.Equal(Staff, ((MatchViewModel)Page.BindingContext).GalleryId);
            Assert.Equal(new[]
            {
                "MatchPage: Matches", "  Staff", "  People who work in the building", "  <Match>", "  3",
                "  The number of subjects for matching must be greater than 1."
            }, Texts);
        }

        [Fact]
        public void MatchSendsThePhotoThatTheCameraTakes()
        {
            Start();
            SignIn();
            Tap("Staff");
            // Subject 2 of the first gallery in data.json, written to a temp file that both the
            // camera and the library return.
            PhotoOnDevice(SubjectPhoto(0, 2));

            Press("Match");
            Answer("Take a photo");

            Assert.IsType<MatchResultPage>(Page);
            // The match gallery repository keeps the gallery the photo was sent to, as a Guid
            // parsed from the Staff id.
            Assert.Equal(Guid.Parse(Staff), Service<IMatchGalleryRepository>().Restore().Gallery);
        }

        [Fact]
        public void MatchShowsWhyAPhotoIsRefusedOrNotAllowedAndSendsNothingWhenCancelled()
        {
            Start();
            SignIn();
            Tap("Staff");
            // Empty bytes give a photo with no face in it, whichever source is chosen.
            PhotoOnDevice(new byte[0]);

            Press("Match");
            Answer("Choose library");
            Assert.Equal(new[] { "Your photo does not contain at least one face. Take another photo." }, Alerts);
            Answer("Accept");

            // With permission denied, the camera and the library each give their own alert, so
            // both sources are tried.
            Environment.SetEnvironmentVariable("DEVICE_PERMISSION", "denied");
            Press("Match");
            Answer("Take a photo");
            Assert.Equal(new[] { "The app does not allow to use the camera of your phone.\nEnable it from the settings app and send it a new match." }, Alerts);
            Answer("Accept");
            Press("Match");
            Answer("Choose library");
            Assert.Equal(new[] { "The app does not allow use to access your photo library.\nEnable it from the settings app and send it a new match." }, Alerts);
            Answer("Accept");
            Environment.SetEnvironmentVariable("DEVICE_PERMISSION", null);

            Press("Match");
            Answer("Cancel");
            // With no photo set, choosing the library gives no photo, and the test expects no
            // alert and the match page to stay.
            Environment.SetEnvironmentVariable("DEVICE_PHOTO", null);
            Press("Match");
            Answer("Choose library");
            Assert.Empty(Alerts);
            Assert.IsType<MatchPage>(Page);
        }

        [Fact]
        public void MatchResultsListTheCandidatesOrSayNoneMatched()
        {
            Start();
            SignIn();
            Tap("Staff");
            PhotoOnDevice(SubjectPhoto(0, 1));
            Press("Match");
            Answer("Choose library");

            // A subject's own photo matches that subject with a score of 100.
            Assert.Equal(new[]
            {
                "MatchResultPage: ", "  Pablo", "  García", "  23456789B", "  Score:", "  100", "  <Matches / Go Back>"
            }, Texts);

            Press("Matches / Go Back");
            Assert.IsType<MatchPage>(Page);

            // A subject from the second gallery is searched in the Staff gallery and is expected
            // not to match.
            PhotoOnDevice(SubjectPhoto(1, 0));
            Press("Match");
            Answer("Choose library");
            Assert.Equal(new[] { "MatchResultPage: ", "  Your photo was not matched.", "  <Matches / Go Back>" }, Texts);
        }

        [Fact]
        public void AboutOpensTheWebPageAndSignsOut()
        {
            Start();
            SignIn();
            OpenTab("About");
            Assert.IsType<AboutPage>(Page);

            // The browser call is seen only as console output, so Console.Out is captured and then
            // restored in finally, so that a failing press does not leave the other tests writing
            // into this StringWriter.
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                Press("Learn more");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("[browser] opens https://learn.microsoft.com/en-us/dotnet/", printed.ToString().Trim());

            Press("Logout");
            // Logout removes the stored access token as well as returning to the login page.
            Assert.Null(Service<ITokenRepository>().Access());
            Assert.IsType<LoginPage>(Page);
        }

        [Fact]
        public void ASpanishDeviceShowsTheSpanishTexts()
        {
            var culture = CultureInfo.CurrentUICulture;
            // The UI culture belongs to the thread the tests share, so it is restored in finally.
            CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
            try
            {
                Start();
                // Pressing Login with both entries empty shows the Spanish placeholders and the
                // Spanish validation alert.
                Press("Login");

                Assert.Equal(new[] { "LoginPage: ", "  [Correo electrónico] ", "  [Contraseña] ", "  <Login>" }, Texts);
                Assert.Equal(new[] { "El correo electrónico no puede ser vacío" }, Alerts);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }
    }
}
