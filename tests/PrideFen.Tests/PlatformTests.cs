/*
 * Each test makes a Phone, starts the app from it, drives the app with text commands through
 * Execute, and asserts on the screen text each command returns, on the server's log lines and on
 * files under the phone's server or device directory. The tests cover a push message sent while
 * the app is in the background and while it is open, and a login with a minimum app version set
 * through an environment variable. That variable is process-wide, so it is set before the Phone is
 * built and cleared in a finally block. The "device" collection keeps these tests from running
 * alongside the other tests in that collection.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// What the phone's system does to the app: push messages, a newer version on the server, the clock.
    /// </summary>
    [Collection("device")]
    public class PlatformTests
    {
        /// <summary>
        /// The command is "push message=" followed by a JSON payload, and both push tests send this
        /// same text; the enGB title and message are what the expected notification line quotes
        /// back.
        /// </summary>
        private const string Push = "push message={\"Id\":\"n-1\",\"Tags\":[\"user_alice\"],\"Title\":[{\"Key\":\"enGB\",\"Value\":\"Approval needed\"}],"
            + "\"Message\":[{\"Key\":\"enGB\",\"Value\":\"The inspection for Maria Santos waits for your approval.\"}],\"NavigationLink\":2}";

        [Fact]
        public void APushAboutADocumentOpensItsDetailUntilTheClockChangeEndsTheSession()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Assert.DoesNotContain("dialog:", Phone.LogIn(app, "alice", "alice123"));
                // Single throws unless the registrations file holds exactly one line, so the login
                // must have registered the device exactly once.
                var registration = JObject.Parse(File.ReadAllLines(Path.Combine(phone.ServerDir, "push-registrations.jsonl")).Single());
                Assert.Equal("alice", (string)registration["UserName"]);
                Assert.NotEmpty((string)registration["RegistrationId"]);

                // the splash screen takes no new start within five seconds of the last one
                app.Execute("wait 5");
                // Unlike the next test, the app is sent home first, so the push is expected as a
                // phone notification line rather than on the in-app badge.
                app.Execute("home");
                Assert.Contains("notification 0: \"Approval needed\" \"The inspection for Maria Santos waits for your approval.\"", app.Execute(Push));
                Assert.Contains("fragments: NotificationsListFragment", app.Execute("item notifications 0"));
                // Item 1 of the list that tapping the notification opened is taken as the pushed
                // document, and its detail must name the person from the push text.
                var detail = app.Execute("item NotifList_RecyclerView 1");
                Assert.Contains("fragments: NotificationDetailFragment", detail);
                Assert.Contains("\"Maria Santos\"", detail);

                // the receiver clears the session, and the app drops a push it has no session for
                app.Execute("clock");
                app.Execute("home");
                // The push text is identical to the first one, so the missing notification line
                // can only come from the cleared session.
                Assert.DoesNotContain("notification 0:", app.Execute(Push));
            }
        }

        [Fact]
        public void APushWhileTheAppIsOpenCountsOnTheBadgeAndShowsTheBannerThatReloadsTheList()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                // Right after login the badge reads "0"; the push must then show a "+" line with
                // "1".
                Assert.Contains("TextView #badge_counter_text_view \"0\"", Phone.LogIn(app, "alice", "alice123"));
                Assert.Contains("+ TextView #badge_counter_text_view \"1\"", app.Execute(Push));

                Assert.DoesNotContain("NewNotificationsLayout", app.Execute("menu badge"));
                // Once the badge screen is open, a second push adds the banner instead of only
                // counting.
                Assert.Contains("+ TextView #NewNotificationMessage \"New notifications\"", app.Execute(Push));
                Assert.Contains("- LinearLayout #NewNotificationsLayout", app.Execute("tap NewNotificationsLayout"));
                // The banner tap must add exactly one list request to the one made earlier, so a
                // tap that does not reload, or reloads twice, fails this count.
                Assert.Equal(2, phone.ServerLines().Count(l => l.Contains("GET /MobileService.svc/json/Notifications/List/alice")));
            }
        }

        [Fact]
        public void AnAppTooOldForTheServerDownloadsTheNewPackageAndAsksToInstallIt()
        {
            // Set before the Phone is constructed so that the server it starts sees a minimum of
            // 2.0; the finally block clears it even when an assertion fails, so later tests start
            // without it.
            Environment.SetEnvironmentVariable("PRIDEFEN_MIN_APP_VERSION", "2.0");
            try
            {
                using (var phone = new Phone())
                using (var app = phone.Start())
                {
                    var screen = Phone.LogIn(app, "alice", "alice123");

                    // After login the app hands an install request for a file-provider content URI
                    // to another app.
                    Assert.Contains("other app: Intent { act=android.intent.action.INSTALL_PACKAGE dat=content://com.pridefen.mobilecapture.fileprovider/", screen);
                    // The downloaded package is opened as a zip archive, and its manifest is read
                    // as plain text.
                    using (var package = ZipFile.OpenRead(Path.Combine(phone.DeviceDir, "external", "Download", "com.pridefen.mobilecapture.apk")))
                    using (var manifest = new StreamReader(package.GetEntry("AndroidManifest.xml").Open()))
                    {
                        Assert.Contains("versionName=\"2.0\"", manifest.ReadToEnd());
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRIDEFEN_MIN_APP_VERSION", null);
            }
        }
    }
}
