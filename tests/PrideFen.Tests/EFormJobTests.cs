/*
 * Drives the e-form screens on the device: which forms are listed, a form's pages and field kinds,
 * the page checks and their messages, the terms screen, and sending online, offline or, for a
 * freemium user, as a shared PDF. The helpers at the end (FillCustomer, SetDate, OpenQuote,
 * SubmitQuote) are also used by DrawerScreenTests. On the list, item 0 is the three-page customer
 * form, and once the quick quote is assigned it is item 1. Server effects are read back through
 * Phone's submission records and report file.
 */
using System.IO;
using System.Linq;
using PrideFen.Device;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The e-forms as a user works with them on the device: the list, a form's pages and fields, its checks, sending
    /// it online or offline, the terms and the PDF, and a freemium user's report.
    /// </summary>
    [Collection("device")]
    public class EFormJobTests
    {
        /// <summary>
        /// The first login happens before the assignment exists, so the form can only appear
        /// because the list is read again at the next login, after switching user.
        /// </summary>
        [Fact]
        public void AFormGivenOnTheServerIsListedAtTheNextLogIn()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                // Phone.LogIn returns the screen left after login, with the tutorial already
                // skipped.
                Assert.DoesNotContain("\"Quick quote\"", Phone.LogIn(app, "alice", "alice123"));

                phone.Assign("alice", "quick-quote");
                app.Execute("menu home");
                app.Execute("tap MainMenuCloseMenuSwitchUserLayoutId");
                app.Execute("tap msgboxokbutton");

                Assert.Contains("\"Quick quote\"", Phone.LogIn(app, "alice", "alice123"));
            }
        }

        [Fact]
        public void OpeningAFormShowsItsPagesAndFields()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                var screen = app.Execute("item listView1 0");

                Assert.Contains("fragments: EFormFragment", screen);
                Assert.Contains("ViewPager #eformViewPager page 0 of 3", screen);
                Assert.Contains("#title_bar_text_view \"Customer\"", screen);
                Assert.Contains("\"Tax number\"", screen);
                Assert.Contains("EditText (hint: 9 digits)", screen);
                Assert.Contains("Switch #logicRowSwitch [ ]", screen);
            }
        }

        /// <summary>
        /// For this user, LogIn stops on the password-change screen, because that screen has no
        /// tutorial button. The password is changed, the confirmation closed and the tutorial
        /// skipped by hand before the form is opened. The form then shows a help-number message box
        /// instead of EFormFragment.
        /// </summary>
        [Fact]
        public void APhoneTheUsersRuleDoesNotNameCannotOpenTheForm()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "carla", "carla123");
                app.Execute("type old_edit_text carla123");
                app.Execute("type new_password_edittext carla456");
                app.Execute("type repeat_password_edittext carla456");
                app.Execute("tap OKbtnchangepasw");
                app.Execute("tap msgboxokbutton");
                app.Execute("tap TutorialSkipButton");
                var screen = app.Execute("item listView1 0");

                Assert.Contains("#msgboxhelpNumberContent \"+33100000000\"", screen);
                Assert.DoesNotContain("EFormFragment", screen);
            }
        }

        /// <summary>
        /// FillCustomer fills page 0 so that page 1 ("Visit") can be reached. There, each remaining
        /// field kind is set in turn: spinner, switch, two dates, a decimal, text and an amount.
        /// </summary>
        [Fact]
        public void EveryPlainFieldKindIsFilledAndThePagesFollow()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 0");
                FillCustomer(app, "123456789");
                Assert.Contains("#title_bar_text_view \"Visit\"", app.Execute("item eformViewPager 1"));

                Assert.Contains("\"Other reason\"", app.Execute("item inputSpinner 3"));
                Assert.Contains("[x]", app.Execute("tap logicRowSwitch"));
                SetDate(app, "inputRow.4", "2026-12-10");
                SetDate(app, "inputRow.5", "2026-12-11");
                app.Execute("type inputRow.6 1.5");
                app.Execute("type inputRow.7 A leak");
                // The amount is shown with a thousands separator: 1250.50 is displayed as
                // "1,250.50".
                Assert.Contains("\"1,250.50\"", app.Execute("type inputRow.8 1250.50"));
                // the last decimal deleted stays deleted
                Assert.Contains("\"1,250.5\"", app.Execute("type inputRow.8 1250.5"));
                // Moving on to page 2 shows an information box about the dates. The screen under
                // it still shows the start date as "10/12/2026", so 2026-12-10 is displayed day
                // first.
                var screen = app.Execute("item eformViewPager 2");

                Assert.Contains("#title_bar_text_view \"Evidence\"", screen);
                Assert.Contains("#msgboxmessagecontent \"The visit dates are checked.\"", screen);
                Assert.Contains("\"10/12/2026\"", app.Screen());
            }
        }

        /// <summary>
        /// Moving on from an empty page 0 shows a message box. Every required field also shows its
        /// message, and those messages are counted below.
        /// </summary>
        [Fact]
        public void EachBrokenCheckShowsItsMessageAndKeepsThePage()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 0");
                app.Execute("item eformViewPager 1");
                app.Execute("tap msgboxokbutton");
                // a required box typed into loses its message
                var required = app.Screen().Split("This field is required.").Length;
                app.Execute("type inputRow Maria Silva");
                Assert.Equal(required - 1, app.Screen().Split("This field is required.").Length);
                // The tax number 312345678 starts with 3, which the expected message does not
                // allow, and the e-mail below has no "@". Together they trigger the summary
                // message and keep the view on page 0.
                FillCustomer(app, "312345678");
                app.Execute("type inputRow.2 maria-at-example");
                Assert.Contains("\"Some fields are missing or invalid. Please correct them.\"", app.Execute("item eformViewPager 1"));
                app.Execute("tap msgboxokbutton");
                var page = app.Screen();
                Assert.Contains("page 0 of 3", page);
                Assert.Contains("\"This is not an e-mail address.\"", page);
                Assert.Contains("\"This tax number does not exist: it has 9 digits and starts with 1, 2, 5, 6, 8 or 9.\"", page);

                app.Execute("type inputRow.2 maria@example.com");
                app.Execute("type inputRow.1 123456789");
                app.Execute("item eformViewPager 1");
                SetDate(app, "inputRow.4", "2026-12-10");
                // The end date, the 9th, is before the start date, the 10th, which is a page-level
                // error shown in the page's error view.
                SetDate(app, "inputRow.5", "2026-12-09");
                var screen = app.Execute("item eformViewPager 2");
                // The screens from moving on and from closing the box are joined, so the asserts
                // see what both showed.
                screen += app.Execute("tap msgboxokbutton");

                Assert.Contains("#screen_eform_page_error \"The visit cannot end before it starts.\"", screen);
                Assert.Contains("\"This field is required.\"", screen);
                Assert.Contains("page 1 of 3", screen);
            }
        }

        /// <summary>
        /// The assigned quote opens on its terms screen. The acceptance box is unchecked but
        /// enabled there, and checking it opens the form itself.
        /// </summary>
        [Fact]
        public void TheTermsMustBeAcceptedBeforeTheFormOpens()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                phone.Assign("alice", "quick-quote");
                Phone.LogIn(app, "alice", "alice123");
                var screen = app.Execute("item listView1 1");

                Assert.Contains("fragments: EFormTermsFragment", screen);
                Assert.Contains("CheckBox #check_accept [ ]", screen);
                Assert.DoesNotContain("#check_accept [ ] (disabled)", screen);
                Assert.Contains("fragments: EFormFragment", app.Execute("tap check_accept"));
            }
        }

        /// <summary>
        /// OpenQuote puts 10 in the third row. A discount of 20 is refused with the unit-price
        /// message, and a discount of 5 passes on to the PDF screen with an enabled Submit button.
        /// </summary>
        [Fact]
        public void ASubmissionOnlineGoesThroughThePdfAndTheServerStoresItsValues()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                phone.Assign("alice", "quick-quote");
                Phone.LogIn(app, "alice", "alice123");
                OpenQuote(app, "Acme");
                app.Execute("type inputRow.3 20");
                Assert.Contains("\"The discount cannot be more than the unit price.\"", SubmitQuote(app));
                app.Execute("type inputRow.3 5");

                var screen = SubmitQuote(app);
                Assert.Contains("fragments: EFormPdfFragment", screen);
                Assert.Contains("Button #eform_pdf_submit \"Submit\"", screen);
                Assert.DoesNotContain("#eform_pdf_submit \"Submit\" (disabled)", screen);
                app.Execute("tap eform_pdf_submit");

                Assert.Contains("\"The form was submitted successfully.\"", app.Execute("tap msgboxokbutton"));
                // Single requires exactly one stored record. Each field is kept as an array under
                // its keyword, and only the first element is compared.
                var record = phone.ServerSubmissions.Single();
                Assert.Equal(2, (int)record["State"]);
                Assert.Equal("Acme", (string)record["Fields"]["client_name"][0]);
                Assert.Equal("5", (string)record["Fields"]["discount"][0]);
            }
        }

        /// <summary>
        /// The network is off from before the form is opened. After the PDF submit, one box says
        /// the form is saved for later and the next shows "1 record waiting to be sent." Nothing
        /// reaches the server until the network comes back.
        /// </summary>
        [Fact]
        public void AFormSentOfflineIsQueuedAndTheSyncSendsItWhenTheNetworkComesBack()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                phone.Assign("alice", "quick-quote");
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("network off");
                OpenQuote(app, "Offline Ltd");
                SubmitQuote(app);
                app.Execute("tap eform_pdf_submit");
                Assert.Contains("It has been saved and will be sent automatically", app.Execute("tap msgboxokbutton"));
                Assert.Contains("\"1 record waiting to be sent.", app.Execute("tap msgboxokbutton"));
                Assert.Empty(phone.ServerSubmissions);

                app.Execute("network on");

                // The record is read right after "network on" returns, with no other step in
                // between, so the sync must already have uploaded it.
                Assert.Equal("Offline Ltd", (string)phone.ServerSubmissions.Single()["Fields"]["client_name"][0]);
                Assert.DoesNotContain("record waiting to be sent", app.Screen());
            }
        }

        /// <summary>
        /// This freemium user's quote is list item 0. Submitting it opens a share chooser listing
        /// the mail app, and choosing item 0 writes a line to the server's freemium report. No
        /// submission record is stored.
        /// </summary>
        [Fact]
        public void AFreemiumUsersFormIsSharedAsAPdfAndReported()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "bruno", "bruno123");
                OpenQuote(app, "Acme", 0);
                SubmitQuote(app);
                app.Execute("tap eform_pdf_submit");
                Assert.Contains("items [com.google.android.gm]", app.Execute("tap msgboxokbutton"));
                app.Execute("dialog 0");

                var report = File.ReadAllText(Path.Combine(phone.ServerDir, "freemium-reports.jsonl"));
                Assert.Contains("\"EformType\":\"quick-quote\"", report);
                Assert.Contains("\"IntentAppSent\":\"com.google.android.gm\"", report);
                Assert.Empty(phone.ServerSubmissions);
            }
        }

        /// <summary>
        /// Fills page 0 of the customer form in field order: name, tax number, e-mail and birth
        /// date. The tax number is a parameter so that tests can give a valid or an invalid one.
        /// </summary>
        internal static void FillCustomer(AppProcess pApp, string pTaxNumber)
        {
            pApp.Execute("type inputRow Maria Silva");
            pApp.Execute("type inputRow.1 " + pTaxNumber);
            pApp.Execute("type inputRow.2 maria@example.com");
            SetDate(pApp, "inputRow.3", "1990-05-17");
        }

        /// <summary>
        /// Tapping the row opens a date picker. The date is typed into it in year-month-day form
        /// and confirmed with the dialog's positive button.
        /// </summary>
        internal static void SetDate(AppProcess pApp, string pRow, string pDate)
        {
            pApp.Execute("tap " + pRow);
            pApp.Execute("type DatePicker " + pDate);
            pApp.Execute("dialog positive");
        }

        /// <summary>
        /// pItem defaults to 1, where the assigned quote sits for a user who also has the customer
        /// form. The terms are accepted first, because the form does not open otherwise.
        /// </summary>
        internal static void OpenQuote(AppProcess pApp, string pClient, int pItem = 1)
        {
            pApp.Execute("item listView1 " + pItem);
            pApp.Execute("tap check_accept");
            pApp.Execute("type inputRow " + pClient);
            pApp.Execute("type inputRow.2 10");
        }

        /// <summary>
        /// The two screens are joined so that callers can assert on either the submit result or
        /// what follows the closed message box.
        /// </summary>
        internal static string SubmitQuote(AppProcess pApp)
        {
            return pApp.Execute("tap screen_eform_submit") + pApp.Execute("tap msgboxokbutton");
        }
    }
}
