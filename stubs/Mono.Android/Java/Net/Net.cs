// Stand-in for Android's Java.Net (Mono.Android): URL and HttpURLConnection over HttpClient (real requests),
// URI, InetAddress and NetworkInterface over System.Net, SocketException. Also Java.Security's exception base
// (the app imports the namespace).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Android.Runtime;

namespace Java.Net
{
    public partial class SocketException : Java.IO.IOException
    {
        public SocketException() { }
        public SocketException(string message) : base(message) { }
    }

    public partial class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }

    public partial class UnknownHostException : Java.IO.IOException
    {
        public UnknownHostException() { }
        public UnknownHostException(string message) : base(message) { }
    }

    [Register("java/net/URI", DoNotGenerateAcw = true)]
    public sealed class URI : Java.Lang.Object
    {
        readonly string mValue;
        /// <summary>
        /// Any string is accepted here, unlike java.net.URI, which throws URISyntaxException on
        /// text that is not a valid URI.
        /// </summary>
        public URI(string str) { mValue = str ?? throw new Java.Lang.NullPointerException(); }
        public static URI Create(string str) => new URI(str);
        public string Scheme => Uri.TryCreate(mValue, UriKind.Absolute, out var u) ? u.Scheme : null;
        public string Path => Uri.TryCreate(mValue, UriKind.Absolute, out var u) ? u.AbsolutePath : mValue;
        public string Host => Uri.TryCreate(mValue, UriKind.Absolute, out var u) ? u.Host : null;
        public URL ToURL() => new URL(mValue);
        public override string ToString() => mValue;
    }

    [Register("java/net/URL", DoNotGenerateAcw = true)]
    public sealed class URL : Java.Lang.Object
    {
        readonly Uri mUri;
        public URL(string spec)
        {
            if (!Uri.TryCreate(spec, UriKind.Absolute, out mUri))
                throw new MalformedURLException("no protocol: " + spec);
        }
        public URL(URL context, string spec) : this(new Uri(context.mUri, spec).ToString()) { }
        public string Protocol => mUri.Scheme;
        public string Host => mUri.Host;
        public int Port => mUri.IsDefaultPort ? -1 : mUri.Port;
        public string Path => mUri.AbsolutePath;
        public string File => mUri.PathAndQuery;
        public string Query => mUri.Query.TrimStart('?') is string q && q.Length > 0 ? q : null;
        public URLConnection OpenConnection()
        {
            if (mUri.Scheme == "http" || mUri.Scheme == "https") return new HttpURLConnection(this);
            throw new Java.IO.IOException("unsupported protocol " + mUri.Scheme);
        }
        public Stream OpenStream() => OpenConnection().InputStream;
        public URI ToURI() => new URI(mUri.ToString());
        public override string ToString() => mUri.ToString();
    }

    [Register("java/net/URLConnection", DoNotGenerateAcw = true)]
    public abstract class URLConnection : Java.Lang.Object
    {
        protected URLConnection(URL url) { Url = url; }
        public URL Url { get; }
        public bool DoInput { get; set; } = true;
        public bool DoOutput { get; set; }
        public bool UseCaches { get; set; } = true;
        public int ConnectTimeout { get; set; }
        public int ReadTimeout { get; set; }
        public abstract void Connect();
        public abstract Stream InputStream { get; }
        public abstract Stream OutputStream { get; }
        public abstract string GetHeaderField(string name);
        public abstract void SetRequestProperty(string key, string value);
        public virtual string ContentType => GetHeaderField("Content-Type");
        public virtual int ContentLength => int.TryParse(GetHeaderField("Content-Length"), out var n) ? n : -1;
    }

    public enum HttpStatus { Ok = 200, Created = 201, MovedPerm = 301, MovedTemp = 302, SeeOther = 303, NotModified = 304, BadRequest = 400, Unauthorized = 401, Forbidden = 403, NotFound = 404, InternalError = 500 }

    /// <summary>A real HTTP request through HttpClient (the device's network).</summary>
    [Register("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
    public class HttpURLConnection : URLConnection
    {
        /// <summary>The handler requests go through (the device may swap it, e.g. to go offline).</summary>
        public static Func<HttpMessageHandler> HandlerFactory { get; set; } = () => new HttpClientHandler { AllowAutoRedirect = false };

        readonly Dictionary<string, string> mRequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        HttpResponseMessage mResponse;
        MemoryStream mBody;
        byte[] mResponseBytes;

        protected internal HttpURLConnection(URL url) : base(url) { }

        public string RequestMethod { get; set; } = "GET";
        public bool InstanceFollowRedirects { get; set; } = true;
        public static bool FollowRedirects { get; set; } = true;

        public override void SetRequestProperty(string key, string value) => mRequestHeaders[key] = value;
        public void AddRequestProperty(string key, string value) => mRequestHeaders[key] = mRequestHeaders.TryGetValue(key, out var v) ? v + "," + value : value;
        public string GetRequestProperty(string key) => mRequestHeaders.TryGetValue(key, out var v) ? v : null;

        public override void Connect()
        {
            if (mResponse != null) return;
            var uri = new Uri(Url.ToString());
            for (int hops = 0; ; hops++)
            {
                using var client = new HttpClient(HandlerFactory(), true);
                // Both timeouts are summed into one HttpClient timeout over the whole request,
                // unlike Java, which applies the connect and read timeouts separately.
                if (ConnectTimeout > 0 || ReadTimeout > 0) client.Timeout = TimeSpan.FromMilliseconds(Math.Max(ConnectTimeout, 0) + Math.Max(ReadTimeout, 0));
                var req = new HttpRequestMessage(new HttpMethod(RequestMethod), uri);
                foreach (var h in mRequestHeaders)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value))
                    {
                        req.Content ??= new ByteArrayContent(mBody?.ToArray() ?? new byte[0]);
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                if (mBody != null && req.Content == null) req.Content = new ByteArrayContent(mBody.ToArray());
                try
                {
                    mResponse = client.Send(req);
                    mResponseBytes = mResponse.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
                catch (HttpRequestException e)
                {
                    throw new Java.IO.IOException(e.Message);
                }
                catch (System.Threading.Tasks.TaskCanceledException e)
                {
                    throw new SocketTimeoutException(e.Message);
                }
                var code = (int)mResponse.StatusCode;
                // Redirects stop after five hops here, and the static FollowRedirects is never
                // read, so InstanceFollowRedirects starts true even when FollowRedirects is false;
                // in Java the instance default comes from the static flag.
                if (InstanceFollowRedirects && code >= 300 && code < 400 && mResponse.Headers.Location != null && hops < 5)
                {
                    uri = new Uri(uri, mResponse.Headers.Location);
                    mResponse = null;
                    continue;
                }
                return;
            }
        }

        public int ResponseCode { get { Connect(); return (int)mResponse.StatusCode; } }
        public string ResponseMessage { get { Connect(); return mResponse.ReasonPhrase; } }

        public override string GetHeaderField(string name)
        {
            Connect();
            if (mResponse.Headers.TryGetValues(name, out var v)) return v.LastOrDefault();
            if (mResponse.Content.Headers.TryGetValues(name, out v)) return v.LastOrDefault();
            return null;
        }

        public override Stream InputStream
        {
            get
            {
                Connect();
                if ((int)mResponse.StatusCode >= 400)
                    throw new Java.IO.FileNotFoundException(Url.ToString());
                return new MemoryStream(mResponseBytes ?? new byte[0], false);
            }
        }

        public Stream ErrorStream
        {
            get
            {
                // Unlike Java's getErrorStream, which does not connect and gives null before a
                // connection exists, this getter connects; an error response with no body also
                // gives an empty stream here rather than null.
                Connect();
                return (int)mResponse.StatusCode >= 400 ? new MemoryStream(mResponseBytes ?? new byte[0], false) : null;
            }
        }

        public override Stream OutputStream => mBody ??= new MemoryStream();

        public void Disconnect()
        {
            mResponse?.Dispose();
        }
    }

    public partial class SocketTimeoutException : Java.IO.IOException
    {
        public SocketTimeoutException() { }
        public SocketTimeoutException(string message) : base(message) { }
    }

    [Register("java/net/InetAddress", DoNotGenerateAcw = true)]
    public class InetAddress : Java.Lang.Object, Java.IO.ISerializable
    {
        readonly System.Net.IPAddress mAddress;
        internal InetAddress(System.Net.IPAddress a) { mAddress = a; }
        public string HostAddress => mAddress.ToString();
        /// <summary>
        /// This is always the address text, with no reverse lookup; Java's getHostName gives the
        /// name passed to getByName, and Java's toString prints that name before the slash.
        /// </summary>
        public string HostName => mAddress.ToString();
        public byte[] GetAddress() => mAddress.GetAddressBytes();
        public bool IsLoopbackAddress => System.Net.IPAddress.IsLoopback(mAddress);
        public static InetAddress GetByName(string host)
        {
            // This is always a plain InetAddress, never the Inet4Address or Inet6Address that Java
            // returns, so type checks on the result fail.
            try { return new InetAddress(System.Net.Dns.GetHostAddresses(host).First()); }
            catch (Exception e) { throw new UnknownHostException(host + ": " + e.Message); }
        }
        public override string ToString() => "/" + mAddress;
    }

    public sealed class Inet4Address : InetAddress { internal Inet4Address(System.Net.IPAddress a) : base(a) { } }
    public sealed class Inet6Address : InetAddress { internal Inet6Address(System.Net.IPAddress a) : base(a) { } }

    [Register("java/net/NetworkInterface", DoNotGenerateAcw = true)]
    public sealed class NetworkInterface : Java.Lang.Object
    {
        readonly System.Net.NetworkInformation.NetworkInterface mNi;
        NetworkInterface(System.Net.NetworkInformation.NetworkInterface ni) { mNi = ni; }

        public static Java.Util.IEnumeration NetworkInterfaces
        {
            get
            {
                try
                {
                    return new Java.Util.Enumeration(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Select(n => (Java.Lang.Object)new NetworkInterface(n)).ToList());
                }
                catch (Exception e) { throw new SocketException(e.Message); }
            }
        }

        public string Name => mNi.Name;
        public string DisplayName => mNi.Description;
        public bool IsUp => mNi.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up;
        public bool IsLoopback => mNi.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback;
        public byte[] GetHardwareAddress()
        {
            var b = mNi.GetPhysicalAddress().GetAddressBytes();
            return b.Length == 0 ? null : b;
        }
        public Java.Util.IEnumeration InetAddresses
            => new Java.Util.Enumeration(mNi.GetIPProperties().UnicastAddresses.Select(a => (Java.Lang.Object)(a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? new Inet6Address(a.Address) : new Inet4Address(a.Address))).ToList());
    }
}

namespace Java.Security
{
    public partial class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
    }
}
