// Stand-in for Google Play services' Android.Gms.Common and Android.Gms.Common.Apis (Xamarin.GooglePlayServices.Base/
// Basement): status codes, ConnectionResult, GoogleApiAvailability (always available here) and a GoogleApiClient
// that only keeps what it was built with.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
        public const int SignInRequired = 4;
        public const int InvalidAccount = 5;
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int ServiceInvalid = 9;
        public const int Canceled = 13;
        public const int Timeout = 14;

        public ConnectionResult(int statusCode)
        {
            ErrorCode = statusCode;
        }

        public int ErrorCode { get; }

        public bool IsSuccess => ErrorCode == Success;

        public override string ToString() => "ConnectionResult{statusCode=" + ErrorCode + "}";
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        private static readonly GoogleApiAvailability instance = new GoogleApiAvailability();

        public static GoogleApiAvailability Instance => instance;

        /// <summary>Google Play services are always there on this device: ConnectionResult.Success.</summary>
        public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        /// <summary>
        /// Always false, so no error is ever offered to the user for fixing; Google's
        /// GoogleApiAvailability answers true for errors the user can resolve, such as missing or
        /// outdated Play services.
        /// </summary>
        public virtual bool IsUserResolvableError(int errorCode) => false;
    }
}

namespace Android.Gms.Common.Apis
{
    using Android.Gms.Common;

    public static class CommonStatusCodes
    {
        public const int SuccessCache = -1;
        public const int Success = 0;
        public const int SignInRequired = 4;
        public const int InvalidAccount = 5;
        public const int ResolutionRequired = 6;
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int DeveloperError = 10;
        public const int Error = 13;
        public const int Interrupted = 14;
        public const int Timeout = 15;
        public const int Canceled = 16;
        public const int ApiNotConnected = 17;

        public static string GetStatusCodeString(int statusCode)
        {
            switch (statusCode)
            {
                case SuccessCache: return "SUCCESS_CACHE";
                case Success: return "SUCCESS";
                case SignInRequired: return "SIGN_IN_REQUIRED";
                case InvalidAccount: return "INVALID_ACCOUNT";
                case ResolutionRequired: return "RESOLUTION_REQUIRED";
                case NetworkError: return "NETWORK_ERROR";
                case InternalError: return "INTERNAL_ERROR";
                case DeveloperError: return "DEVELOPER_ERROR";
                case Error: return "ERROR";
                case Interrupted: return "INTERRUPTED";
                case Timeout: return "TIMEOUT";
                case Canceled: return "CANCELED";
                case ApiNotConnected: return "API_NOT_CONNECTED";
                default: return "unknown status code: " + statusCode;
            }
        }
    }

    /// <summary>com.google.android.gms.common.api.Status (bound as Statuses).</summary>
    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode) : this(statusCode, null)
        {
        }

        public Statuses(int statusCode, string statusMessage)
        {
            StatusCode = statusCode;
            StatusMessage = statusMessage;
        }

        public int StatusCode { get; }

        public string StatusMessage { get; }

        public bool IsSuccess => StatusCode <= CommonStatusCodes.Success;

        public bool IsCanceled => StatusCode == CommonStatusCodes.Canceled;

        public bool IsInterrupted => StatusCode == CommonStatusCodes.Interrupted;

        public override string ToString() =>
            "Status{statusCode=" + CommonStatusCodes.GetStatusCodeString(StatusCode) + ", message=" + StatusMessage + "}";
    }

    /// <summary>A result that is already there (nothing here runs remotely).</summary>
    public class PendingResult : Java.Lang.Object
    {
        public PendingResult(Statuses status)
        {
            Status = status;
        }

        public Statuses Status { get; }

        public Statuses Await() => Status;

        public bool IsCanceled => Status.IsCanceled;
    }

    public interface IResult : IJavaObject
    {
        Statuses Status { get; }
    }

    /// <summary>An API a GoogleApiClient can be built with (e.g. Auth.GOOGLE_SIGN_IN_API).</summary>
    public class Api : Java.Lang.Object
    {
        public Api(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    public abstract class GoogleApiClient : Java.Lang.Object
    {
        public interface IOnConnectionFailedListener : IJavaObject
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public interface IConnectionCallbacks : IJavaObject
        {
            void OnConnected(Android.OS.Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public abstract Context Context { get; }

        public abstract bool IsConnected { get; }

        public abstract void Connect();

        public abstract void Disconnect();

        public abstract bool HasConnectedApi(Api api);

        /// <summary>The options the client was built with for an API (e.g. GoogleSignInOptions), or null.</summary>
        public abstract Java.Lang.Object GetOptions(Api api);

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private readonly Dictionary<Api, Java.Lang.Object> apis = new Dictionary<Api, Java.Lang.Object>();
            private readonly List<IOnConnectionFailedListener> failedListeners = new List<IOnConnectionFailedListener>();
            private readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();
            private Android.Support.V4.App.FragmentActivity autoManageActivity;

            public Builder(Context context)
            {
                this.context = context ?? throw new ArgumentNullException(nameof(context));
            }

            public virtual Builder AddApi(Api api)
            {
                apis[api ?? throw new ArgumentNullException(nameof(api))] = null;
                return this;
            }

            public virtual Builder AddApi(Api api, Java.Lang.Object options)
            {
                apis[api ?? throw new ArgumentNullException(nameof(api))] = options;
                return this;
            }

            /// <summary>
            /// Listeners added here, through AddOnConnectionFailedListener or through
            /// EnableAutoManage are stored but never handed to the built client, so OnConnected,
            /// OnConnectionSuspended and OnConnectionFailed are never called, unlike a real
            /// GoogleApiClient.
            /// </summary>
            public virtual Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                callbacks.Add(listener);
                return this;
            }

            public virtual Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
            {
                failedListeners.Add(listener);
                return this;
            }

            /// <summary>Ties connect/disconnect to the activity; here the client is connected once built.</summary>
            public virtual Builder EnableAutoManage(Android.Support.V4.App.FragmentActivity fragmentActivity, IOnConnectionFailedListener unresolvedConnectionFailedListener)
            {
                autoManageActivity = fragmentActivity ?? throw new ArgumentNullException(nameof(fragmentActivity));
                if (unresolvedConnectionFailedListener != null)
                    failedListeners.Add(unresolvedConnectionFailedListener);
                return this;
            }

            public virtual GoogleApiClient Build()
            {
                var client = new LocalGoogleApiClient(context, new Dictionary<Api, Java.Lang.Object>(apis));
                if (autoManageActivity != null)
                    client.Connect();
                return client;
            }
        }
    }

    internal sealed class LocalGoogleApiClient : GoogleApiClient
    {
        private readonly Context context;
        private readonly Dictionary<Api, Java.Lang.Object> apis;
        private bool connected;

        public LocalGoogleApiClient(Context context, Dictionary<Api, Java.Lang.Object> apis)
        {
            this.context = context;
            this.apis = apis;
        }

        public override Context Context => context;

        public override bool IsConnected => connected;

        /// <summary>
        /// Connects synchronously and reports to no listener; a real client connects in the
        /// background and then calls its connection callbacks.
        /// </summary>
        public override void Connect() => connected = true;

        public override void Disconnect() => connected = false;

        public override bool HasConnectedApi(Api api) => connected && apis.ContainsKey(api);

        public override Java.Lang.Object GetOptions(Api api) => apis.TryGetValue(api, out var o) ? o : null;
    }
}
