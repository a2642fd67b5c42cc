/*
 * Drives the app on the device through the screens reached from the menu and the notification
 * badge: the notification list and its swipe workflow, the performance chart, the history log of
 * unsent forms, the training list and the first-login tutorial. Each test starts a Phone, which
 * runs its own server process and data folder, then logs in and sends text commands through
 * Execute. Execute returns the screen as text, and the tests assert on that text and on the lines
 * the server printed. The "device" collection makes these tests run one at a time with the other
 * device tests.
 */
using System.Linq;
using PrideFen.Device;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The screens beside the forms, as a user reaches them on the device: notifications, history, training and the
    /// tutorial.
    /// </summary>
    [Collection("device")]
    public class DrawerScreenTests
    {
        /// <summary>
        /// The approval is made by swiping the first notification's title, and it is only checked
        /// on the server after the undo popup has had time to close.
        /// </summary>
        [Fact]
        public void ANotificationIsOpenedAndApprovedThroughItsWorkflow()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                var list = app.Execute("menu badge");
                Assert.Contains("fragments: NotificationsListFragment", list);
                Assert.Contains("#notificationTitle.1 \"Approval needed\"", list);

                // Item 2 of the recycler view opens the notification's detail, and the asserts
                // read its header subtitle and its third metadata value.
                var detail = app.Execute("item NotifList_RecyclerView 2");
                Assert.Contains("#headerSubTitle \"The inspection for Maria Santos waits for your approval.\"", detail);
                Assert.Contains("#notification_detail_metadata_item_value.2 \"maria.santos@example.com\"", detail);
                // Going back returns to the list, which the swipe below needs.
                app.Execute("back");

                // A drag from x 10 to x 300 along one row is a swipe to the right, and the undo
                // popup reports it as "Approved".
                Assert.Contains("#NotListUndoPopupStateTextView \"Approved\"", app.Execute("draw notificationTitle.1 10,10 300,10"));
                // The server line below is read only after this wait, because the second test
                // shows that a swipe can still be undone before it is sent.
                app.Execute("wait 6");

                Assert.Contains(phone.ServerLines(), l => l.Contains("document change by alice: done, now Approved"));
                // Reopening the list shows that the approved notification has gone from it.
                Assert.DoesNotContain("\"Approval needed\"", app.Execute("menu badge"));
            }
        }

        /// <summary>
        /// The swipe is undone with the undo button, which brings the title back, and then the row
        /// is swiped from x 300 to x 10, to the left, which is sent as a rejection.
        /// </summary>
        [Fact]
        public void AnApprovalUndoneStaysInTheListAndARejectionThenReachesTheServer()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu badge");
                app.Execute("draw notificationTitle.1 10,10 300,10");

                Assert.Contains("#notificationTitle.1 \"Approval needed\"", app.Execute("tap NotListUndoButton"));
                app.Execute("draw notificationTitle.1 300,10 10,10");
                app.Execute("wait 6");
                // These three points drag straight down the swipe container, a pull to refresh the
                // list.
                app.Execute("draw swipeContainer 200,40 200,300 200,600");

                var log = phone.ServerLines();
                Assert.DoesNotContain(log, l => l.Contains("now Approved"));
                Assert.Contains(log, l => l.Contains("document change by alice: done, now Rejected"));
                // Exactly two list requests are expected over the whole test, however many swipes
                // and undos came before.
                Assert.Equal(2, log.Count(l => l.Contains("GET /MobileService.svc/json/Notifications/List/alice")));
            }
        }

        /// <summary>
        /// The form is assigned on the server before login so that it is listed. The chart reads
        /// "0" before anything is sent and "1" in both its ok values after one online submission.
        /// </summary>
        [Fact]
        public void TheChartCountsWhatTheServerStoredAndANewSubmissionChangesIt()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                phone.Assign("alice", "quick-quote");
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                Assert.Contains("#okVal \"0\"", app.Execute("tap MainMenuCloseMenuPerformanceLayoutId"));
                app.Execute("back");

                // The quote helpers from EFormJobTests open the assigned form at list item 1,
                // accept its terms and send it up to the PDF screen.
                EFormJobTests.OpenQuote(app, "Acme");
                EFormJobTests.SubmitQuote(app);
                app.Execute("tap eform_pdf_submit");
                // Two message boxes follow the PDF submit, and both must be closed before the menu
                // can be reached.
                app.Execute("tap msgboxokbutton");
                app.Execute("tap msgboxokbutton");
                app.Execute("menu home");
                var chart = app.Execute("tap MainMenuCloseMenuPerformanceLayoutId");

                Assert.Contains("#tvtitle \"This week\"", chart);
                Assert.Contains("#okVal \"1\"", chart);
                Assert.Contains("#okVal.1 \"1\"", chart);
            }
        }

        /// <summary>
        /// With the network off, the incident form at list item 3 cannot be sent and stays pending.
        /// The chart's pending value then reads "1", and its arrow opens the history log with the
        /// form's title and typed text.
        /// </summary>
        [Fact]
        public void TheHistoryLogListsAFormJustSentThatWaitsForTheNetwork()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                app.Execute("tap MainMenuCloseMenuPerformanceLayoutId");
                app.Execute("back");
                app.Execute("network off");
                app.Execute("item listView1 3");
                app.Execute("type inputRow Water on the floor");
                app.Execute("tap screen_eform_submit");
                app.Execute("tap msgboxokbutton");
                app.Execute("tap msgboxokbutton");
                app.Execute("menu home");
                Assert.Contains("#pendentVal \"1\"", app.Execute("tap MainMenuCloseMenuPerformanceLayoutId"));

                var log = app.Execute("tap pendentArrowButton");

                Assert.Contains("fragments: HistoryLogFragment", log);
                Assert.Contains("#history_log_header \"Incident report\"", log);
                Assert.Contains("TextView \"Water on the floor\"", log);
            }
        }

        /// <summary>
        /// The training list shows numbered best-practice titles. Opening item 0 hands a VIEW
        /// intent for the server's Training path to another app.
        /// </summary>
        [Fact]
        public void TheTrainingAreaListsTheBestPracticesAndOpensOne()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                var list = app.Execute("tap MainMenuCloseMenuTrainingLayoutId");
                Assert.Contains("#trainDataRowTitle \"1. Photograph the whole meter\"", list);
                Assert.Contains("#trainDataRowTitle.2 \"3. Working without network\"", list);

                var opened = app.Execute("item dataRecyclerView 0");

                Assert.Contains("other app: Intent { act=android.intent.action.VIEW dat=http://127.0.0.1:8089/MobileService.svc/json/Training/bp-photos", opened);
            }
        }

        /// <summary>
        /// This login is typed by hand instead of using Phone.LogIn, because Phone.LogIn would skip
        /// the tutorial without showing it. The switch-user entry and its confirmation return to
        /// the login screen, and the second login must land on the form list.
        /// </summary>
        [Fact]
        public void TheTutorialIsShownAtAUsersFirstLogInOnly()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                app.Execute("type username_edit_text alice");
                app.Execute("type password_edit_text alice123");
                Assert.Contains("fragments: TutorialFragment", app.Execute("tap LoginButton"));
                app.Execute("tap TutorialSkipButton");
                app.Execute("menu home");
                app.Execute("tap MainMenuCloseMenuSwitchUserLayoutId");
                app.Execute("tap msgboxokbutton");

                app.Execute("type username_edit_text alice");
                app.Execute("type password_edit_text alice123");
                var screen = app.Execute("tap LoginButton");

                Assert.Contains("fragments: EFormListFragment", screen);
                Assert.DoesNotContain("TutorialFragment", screen);
            }
        }
    }
}
