/*
 * Each test makes a Phone, starts the app from it, acts as a user through "tap", "type" and "menu"
 * commands, and asserts on the returned screen text and on the server's recorded sessions,
 * passwords and log lines. One test passes false to the Phone constructor and expects no server
 * call at all. One test starts the app twice on the same Phone to check that the saved session
 * carries over. The drawer test uses the ChangePassword helper for its two attempts. The Google
 * test sets an environment variable before each start and clears it in a finally block.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using PrideFen.Device;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The app from its launcher to log in, the drawer menu and log out, as a user does it on the device.
    /// </summary>
    [Collection("device")]
    public class StartTests
    {
        [Fact]
        public void StartShowsTheLoginScreen()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                // Screen with no command before it gives the first screen after start.
                var screen = app.Screen();

                Assert.Contains("fragments: LoginFragment", screen);
                Assert.Contains("EditText #username_edit_text", screen);
                Assert.Contains("EditText #password_edit_text", screen);
                Assert.Contains("Button #LoginButton", screen);
            }
        }

        [Fact]
        public void LoggingInShowsTheUsersOperationsFromTheServer()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                var screen = app.Screen();

                Assert.Contains("fragments: EFormListFragment", screen);
                Assert.Contains("\"Site inspection\"", screen);
                Assert.Contains("\"Identity check\"", screen);
                // The missing operation shows that the list holds only this user's operations, not
                // every one the server has.
                Assert.DoesNotContain("\"Quick quote\"", screen);
            }
        }

        [Fact]
        public void AWrongPasswordShowsTheServersRefusal()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "wrong");
                var screen = app.Screen();

                Assert.Contains("\"The user name or the password is wrong.\"", screen);
                Assert.Contains("fragments: LoginFragment", screen);
                // An empty session list shows that the refused login left nothing open on the
                // server.
                Assert.Empty(phone.ServerSessions);
            }
        }

        [Fact]
        public void AnEmptyUserNameIsRefusedByTheAppWithoutCallingTheServer()
        {
            // No server runs: a call to it would end in the "cannot reach the server" message instead.
            using (var phone = new Phone(false))
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "", "alice123");
                var screen = app.Screen();

                // No server runs, so this message can only be the app's own check on the empty
                // field.
                Assert.Contains("#msgboxmessagecontent \"Introduza o nome de utilizador, por favor.\"", screen);
            }
        }

        [Fact]
        public void TheSavedSessionGoesStraightToTheListOnTheNextStart()
        {
            using (var phone = new Phone())
            {
                using (var app = phone.Start())
                {
                    // This first app is disposed after login without logging out, so the session
                    // it saved is what the second start must find.
                    Phone.LogIn(app, "alice", "alice123");
                }
                // The second process starts on the same Phone, so it sees the state the first one
                // left.
                using (var app = phone.Start())
                {
                    var screen = app.Screen();

                    Assert.Contains("fragments: EFormListFragment", screen);
                    Assert.Contains("\"Site inspection\"", screen);
                }
            }
        }

        [Fact]
        public void TheDrawerShowsTheUserAndChangesThePassword()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                Assert.Contains("#MainMenuCloseUserData \"alice\"", app.Execute("menu home"));

                // The confirmation differs from the new password, so the change must be refused.
                ChangePassword(app, "alice123", "secret99", "secret98");
                Assert.Contains("#msgboxmessagecontent", app.Screen());
                // The server's entry for the user is still null, so the refused change never
                // reached it.
                Assert.Null(phone.ServerPasswords["alice"]);
                // The dialog is dismissed so that the second ChangePassword starts from the screen
                // beneath it.
                app.Execute("tap msgboxokbutton");

                ChangePassword(app, "alice123", "secret99", "secret99");
                // With a matching confirmation, the server now records the new password.
                Assert.Equal("secret99", (string)phone.ServerPasswords["alice"]);
            }
        }

        [Fact]
        public void TheProfileSavedWithANewLanguageReloadsTheAppInIt()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                // Opening the profile from the drawer shows the saved region before anything is
                // edited.
                Assert.Contains("#EditProfileRegionEditText \"Lisboa\"", app.Execute("tap MainMenuOpenImageViewId"));
                // Everything after the field id is typed, spaces included.
                app.Execute("type EditProfileNameEditText Alice F. Ferreira");
                app.Execute("tap EditProfileLanguagePT");
                app.Execute("tap EditProfileSaveButton");
                var screen = app.Execute("tap msgboxokbutton");

                // A Portuguese toolbar title after the dialog is closed shows that the app
                // reloaded in the chosen language.
                Assert.Contains("#MainToolbarId \"Formulários\"", screen);
                // The server log must show that the profile update was answered with 200.
                Assert.Contains(phone.ServerLines(), l => l.Contains("UpdateProfile -> 200"));
            }
        }

        [Fact]
        public void AGoogleAccountLogsInOnlyWithATokenTheServerKnows()
        {
            try
            {
                using (var phone = new Phone())
                {
                    // Set inside the Phone's using block but before Start, so only the app started
                    // next picks up this account and token.
                    Environment.SetEnvironmentVariable("PRIDEFEN_GOOGLE_ACCOUNT", "someone@example.com|google-id-token-unknown");
                    using (var app = phone.Start())
                    {
                        // A token the server does not know ends in a dialog and opens no session.
                        Assert.Contains("#msgboxmessagecontent", app.Execute("tap googleButton"));
                        Assert.Empty(phone.ServerSessions);
                    }
                    Environment.SetEnvironmentVariable("PRIDEFEN_GOOGLE_ACCOUNT", "alice@pridefen.example|google-id-token-alice");
                    using (var app = phone.Start())
                    {
                        // With a known token the Google login goes straight to the tutorial and
                        // opens exactly one session.
                        Assert.Contains("fragments: TutorialFragment", app.Execute("tap googleButton"));
                        Assert.Single(phone.ServerSessions);
                    }
                }
            }
            finally
            {
                // Cleared in finally so that an assertion failure cannot leave the account set for
                // later tests.
                Environment.SetEnvironmentVariable("PRIDEFEN_GOOGLE_ACCOUNT", null);
            }
        }

        [Fact]
        public void AForgottenPasswordIsResetWithThePinTheServerSent()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                app.Execute("tap reset_password");
                app.Execute("type EnterUsernameEditText bruno");
                app.Execute("tap EnterUsernameContinueButton");
                app.Execute("tap msgboxokbutton");
                // The PIN is read from the server's log text; if no line matches, the group value
                // is empty and an empty PIN is typed.
                var pin = Regex.Match(string.Join("\n", phone.ServerLines()), @"PIN for bruno: (\d+)").Groups[1].Value;
                app.Execute("type HiddenPinEditText " + pin);
                app.Execute("type NewPasswordEditText newpass1");
                // The confirmation differs from the new password, so the first attempt must be
                // refused with a dialog.
                app.Execute("type NewPasswordConfirmEditText newpass2");
                Assert.Contains("#msgboxmessagecontent", app.Execute("tap PinLoginButton"));
                Assert.Null(phone.ServerPasswords["bruno"]);
                app.Execute("tap msgboxokbutton");

                // Only the confirmation is retyped; the test relies on the PIN and new password
                // fields keeping what was typed before the refusal.
                app.Execute("type NewPasswordConfirmEditText newpass1");

                Assert.Contains("fragments: TutorialFragment", app.Execute("tap PinLoginButton"));
                // The server now holds the new password, and the user lands on the tutorial.
                Assert.Equal("newpass1", (string)phone.ServerPasswords["bruno"]);
            }
        }

        /// <summary>
        /// Fills and submits the change-password form that opens from the profile screen; the
        /// drawer test reaches that screen after "menu home". Old, new and confirmation values are
        /// passed through unchanged, so a test chooses whether they match.
        /// </summary>
        private static void ChangePassword(AppProcess pApp, string pOld, string pNew, string pConfirm)
        {
            pApp.Execute("tap MainMenuOpenImageViewId");
            pApp.Execute("tap EditProfileContainer2");
            pApp.Execute("type old_edit_text " + pOld);
            pApp.Execute("type new_password_edittext " + pNew);
            pApp.Execute("type repeat_password_edittext " + pConfirm);
            pApp.Execute("tap OKbtnchangepasw");
        }

        [Fact]
        public void LoggingOutReturnsToLoginAndEndsTheServersSession()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                // Exactly one server session exists after login, so the empty list at the end can
                // only come from the logout.
                Assert.Single(phone.ServerSessions);

                app.Execute("menu home");
                app.Execute("tap MainMenuCloseMenuSwitchUserLayoutId");
                // Confirming the switch-user dialog is what logs the user out; the fragment and
                // the server session are both checked after it.
                var screen = app.Execute("tap msgboxokbutton");

                Assert.Contains("fragments: LoginFragment", screen);
                Assert.Empty(phone.ServerSessions);
            }
        }
    }
}
