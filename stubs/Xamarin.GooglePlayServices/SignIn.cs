// Stand-in for Google Play services' sign-in (Android.Gms.Auth.Api, Android.Gms.Auth.Api.SignIn;
// Xamarin.GooglePlayServices.Auth). GetSignInIntent names SignInHubActivity; started for a result, that activity
// answers at once with the account the device holds and finishes:
//   - SignInHubActivity.DeviceAccount when set in code (by the device program or a test), else
//   - the environment variable PRIDEFEN_GOOGLE_ACCOUNT,
// each written "email|idtoken" (a value without '|' is both the e-mail and the ID token). With no account (null or
// empty) the answer is Result.Canceled with status GoogleSignInStatusCodes.SignInCancelled, as when the user closes
// Google's account picker.
using System;
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Auth.Api
{
    using Android.Gms.Auth.Api.SignIn;

    public static class Auth
    {
        public static readonly Android.Gms.Common.Apis.Api GOOGLE_SIGN_IN_API = new Android.Gms.Common.Apis.Api("Auth.GOOGLE_SIGN_IN_API");

        public static readonly IGoogleSignInApi GoogleSignInApi = new LocalGoogleSignInApi();
    }
}

namespace Android.Gms.Auth.Api.SignIn
{
    public static class GoogleSignInStatusCodes
    {
        public const int SignInFailed = 12500;
        public const int SignInCancelled = 12501;
        public const int SignInCurrentlyInProgress = 12502;

        public static string GetStatusCodeString(int statusCode)
        {
            switch (statusCode)
            {
                case SignInFailed: return "A non-recoverable sign in failure occurred";
                case SignInCancelled: return "Sign in action cancelled";
                case SignInCurrentlyInProgress: return "Sign-in in progress";
                default: return CommonStatusCodes.GetStatusCodeString(statusCode);
            }
        }
    }

    public class GoogleSignInOptions : Java.Lang.Object
    {
        /// <summary>
        /// Requests only the user id, so RequestsProfile is false here; Google's DEFAULT_SIGN_IN
        /// asks for the basic profile as well.
        /// </summary>
        public static readonly GoogleSignInOptions DefaultSignIn = new GoogleSignInOptions(true, false, false, null, null);
        public static readonly GoogleSignInOptions DefaultGamesSignIn = new GoogleSignInOptions(false, false, false, null, null);

        private GoogleSignInOptions(bool requestId, bool requestEmail, bool requestProfile, string serverClientId, string idTokenClientId)
        {
            RequestsId = requestId;
            RequestsEmail = requestEmail;
            RequestsProfile = requestProfile;
            ServerClientId = serverClientId;
            IdTokenClientId = idTokenClientId;
        }

        public bool RequestsId { get; }

        public bool RequestsEmail { get; }

        public bool RequestsProfile { get; }

        public string ServerClientId { get; }

        /// <summary>The client id given to RequestIdToken; null when no ID token was asked for.</summary>
        public string IdTokenClientId { get; }

        public bool RequestsIdToken => IdTokenClientId != null;

        public class Builder : Java.Lang.Object
        {
            private bool requestId;
            private bool requestEmail;
            private bool requestProfile;
            private string serverClientId;
            private string idTokenClientId;

            public Builder()
            {
            }

            public Builder(GoogleSignInOptions googleSignInOptions)
            {
                if (googleSignInOptions == null)
                    throw new ArgumentNullException(nameof(googleSignInOptions));
                requestId = googleSignInOptions.RequestsId;
                requestEmail = googleSignInOptions.RequestsEmail;
                requestProfile = googleSignInOptions.RequestsProfile;
                serverClientId = googleSignInOptions.ServerClientId;
                idTokenClientId = googleSignInOptions.IdTokenClientId;
            }

            public virtual Builder RequestId()
            {
                requestId = true;
                return this;
            }

            public virtual Builder RequestEmail()
            {
                requestEmail = true;
                return this;
            }

            public virtual Builder RequestProfile()
            {
                requestProfile = true;
                return this;
            }

            public virtual Builder RequestIdToken(string serverClientId)
            {
                if (string.IsNullOrEmpty(serverClientId))
                    throw new ArgumentException("serverClientId must not be empty", nameof(serverClientId));
                requestId = true;
                idTokenClientId = serverClientId;
                this.serverClientId = serverClientId;
                return this;
            }

            public virtual Builder RequestServerAuthCode(string serverClientId)
            {
                this.serverClientId = serverClientId;
                return this;
            }

            public virtual GoogleSignInOptions Build() =>
                new GoogleSignInOptions(requestId, requestEmail, requestProfile, serverClientId, idTokenClientId);
        }
    }

    public class GoogleSignInAccount : Java.Lang.Object
    {
        public GoogleSignInAccount(string id, string idToken, string email, string displayName)
        {
            Id = id;
            IdToken = idToken;
            Email = email;
            DisplayName = displayName;
        }

        public string Id { get; }

        public string IdToken { get; }

        public string Email { get; }

        public string DisplayName { get; }

        /// <summary>
        /// The given name is the whole display name, and family name, server auth code and photo
        /// URL are always null, whereas Google's account fills them from the user's profile and the
        /// server auth code request.
        /// </summary>
        public string GivenName => DisplayName;

        public string FamilyName => null;

        public string ServerAuthCode => null;

        public Android.Net.Uri PhotoUrl => null;

        public override string ToString() => "GoogleSignInAccount{" + Email + "}";
    }

    public class GoogleSignInResult : Java.Lang.Object, IResult
    {
        public GoogleSignInResult(GoogleSignInAccount signInAccount, Statuses status)
        {
            SignInAccount = signInAccount;
            Status = status ?? throw new ArgumentNullException(nameof(status));
        }

        public GoogleSignInAccount SignInAccount { get; }

        public Statuses Status { get; }

        public bool IsSuccess => Status.IsSuccess;
    }

    public interface IGoogleSignInApi : IJavaObject
    {
        Intent GetSignInIntent(GoogleApiClient client);

        GoogleSignInResult GetSignInResultFromIntent(Intent data);

        PendingResult SignOut(GoogleApiClient client);

        PendingResult RevokeAccess(GoogleApiClient client);
    }

    internal sealed class LocalGoogleSignInApi : Java.Lang.Object, IGoogleSignInApi
    {
        public Intent GetSignInIntent(GoogleApiClient client)
        {
            if (client == null)
                throw new ArgumentNullException(nameof(client));
            var intent = new Intent(client.Context, typeof(SignInHubActivity));
            intent.SetAction("com.google.android.gms.auth.GOOGLE_SIGN_IN");
            var options = client.GetOptions(Auth.GOOGLE_SIGN_IN_API) as GoogleSignInOptions;
            if (options?.IdTokenClientId != null)
                intent.PutExtra(SignInHubActivity.ExtraClientId, options.IdTokenClientId);
            return intent;
        }

        public GoogleSignInResult GetSignInResultFromIntent(Intent data)
        {
            if (data == null)
                return new GoogleSignInResult(null, new Statuses(GoogleSignInStatusCodes.SignInCancelled));
            var code = data.GetIntExtra(SignInHubActivity.ExtraStatus, GoogleSignInStatusCodes.SignInCancelled);
            if (code != CommonStatusCodes.Success)
                return new GoogleSignInResult(null, new Statuses(code));
            var email = data.GetStringExtra(SignInHubActivity.ExtraEmail);
            // The e-mail doubles as the account Id here; Google gives a separate user id rather
            // than the address.
            var account = new GoogleSignInAccount(
                email,
                data.GetStringExtra(SignInHubActivity.ExtraIdToken),
                email,
                data.GetStringExtra(SignInHubActivity.ExtraDisplayName));
            SignInHubActivity.SignedIn = account;
            return new GoogleSignInResult(account, new Statuses(CommonStatusCodes.Success));
        }

        /// <summary>
        /// The client is ignored and need not be connected; the pending result holds Success at
        /// once, while Google's sign-out goes through the connected client.
        /// </summary>
        public PendingResult SignOut(GoogleApiClient client)
        {
            SignInHubActivity.SignedIn = null;
            return new PendingResult(new Statuses(CommonStatusCodes.Success));
        }

        /// <summary>
        /// Only clears SignedIn, as SignOut does; no granted access is withdrawn, unlike Google's
        /// call, which also removes what the app was granted.
        /// </summary>
        public PendingResult RevokeAccess(GoogleApiClient client)
        {
            SignInHubActivity.SignedIn = null;
            return new PendingResult(new Statuses(CommonStatusCodes.Success));
        }
    }

    /// <summary>
    /// Google's account picker (com.google.android.gms.auth.api.signin.internal.SignInHubActivity). It shows
    /// nothing: on create it sets its result from the device's account and finishes.
    /// </summary>
    [Activity(Label = "Google sign-in", NoHistory = true, ExcludeFromRecents = true)]
    public class SignInHubActivity : Activity
    {
        internal const string ExtraStatus = "googleSignInStatus";
        internal const string ExtraEmail = "googleSignInEmail";
        internal const string ExtraIdToken = "googleSignInIdToken";
        internal const string ExtraDisplayName = "googleSignInDisplayName";
        internal const string ExtraClientId = "googleSignInClientId";

        /// <summary>
        /// The device's Google account, "email|idtoken". Null: read PRIDEFEN_GOOGLE_ACCOUNT; empty: no account.
        /// </summary>
        public static string DeviceAccount { get; set; }

        /// <summary>The account of the last successful sign-in, cleared by SignOut/RevokeAccess.</summary>
        public static GoogleSignInAccount SignedIn { get; internal set; }

        /// <summary>(email, idToken) of the device's account, or null when it has none.</summary>
        public static Tuple<string, string> CurrentDeviceAccount()
        {
            var value = DeviceAccount ?? System.Environment.GetEnvironmentVariable("PRIDEFEN_GOOGLE_ACCOUNT");
            if (string.IsNullOrWhiteSpace(value))
                return null;
            var bar = value.IndexOf('|');
            if (bar < 0)
                return Tuple.Create(value.Trim(), value.Trim());
            var email = value.Substring(0, bar).Trim();
            var token = value.Substring(bar + 1).Trim();
            if (email.Length == 0 && token.Length == 0)
                return null;
            return Tuple.Create(email, token.Length == 0 ? email : token);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var account = CurrentDeviceAccount();
            var data = new Intent();
            if (account == null)
            {
                data.PutExtra(ExtraStatus, GoogleSignInStatusCodes.SignInCancelled);
                SetResult(Result.Canceled, data);
            }
            else
            {
                data.PutExtra(ExtraStatus, CommonStatusCodes.Success);
                data.PutExtra(ExtraEmail, account.Item1);
                data.PutExtra(ExtraIdToken, account.Item2);
                var at = account.Item1.IndexOf('@');
                data.PutExtra(ExtraDisplayName, at > 0 ? account.Item1.Substring(0, at) : account.Item1);
                SetResult(Result.Ok, data);
            }
            Finish();
        }
    }
}
