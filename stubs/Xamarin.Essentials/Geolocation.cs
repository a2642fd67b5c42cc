// Stand-in for Xamarin.Essentials' Geolocation, Location and the exceptions it throws. The device's position
// comes from Geolocation.DeviceLocation (set by the device program or a test), else from the environment
// variable PRIDEFEN_LOCATION="lat,lon" (invariant culture); with neither, there is no fix and both calls
// answer null, as on a phone that has never had one.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5,
    }

    public class GeolocationRequest
    {
        public GeolocationRequest()
        {
            Timeout = TimeSpan.Zero;
            DesiredAccuracy = GeolocationAccuracy.Default;
        }

        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            Timeout = TimeSpan.Zero;
            DesiredAccuracy = accuracy;
        }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            Timeout = timeout;
            DesiredAccuracy = accuracy;
        }

        public TimeSpan Timeout { get; set; }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    /// <summary>
    /// Unlike the Xamarin.Essentials Location, this one has no Speed, Course or other extra
    /// readings, and its copy constructor and ToString carry only the five values shown.
    /// </summary>
    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public Location(double latitude, double longitude, DateTimeOffset timestamp)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = timestamp;
        }

        public Location(Location point)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));
            Latitude = point.Latitude;
            Longitude = point.Longitude;
            Altitude = point.Altitude;
            Accuracy = point.Accuracy;
            Timestamp = point.Timestamp;
        }

        public DateTimeOffset Timestamp { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Altitude { get; set; }

        public double? Accuracy { get; set; }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "Latitude: {0}, Longitude: {1}, Altitude: {2}, Accuracy: {3}, Timestamp: {4}",
                Latitude, Longitude, Altitude, Accuracy, Timestamp);
    }

    public static class Geolocation
    {
        private static readonly object gate = new object();
        private static bool deviceLocationSet;
        private static Location deviceLocation;

        /// <summary>
        /// Where the device is. Setting it (null included: no fix) overrides PRIDEFEN_LOCATION; until it is set,
        /// reading parses that variable.
        /// </summary>
        public static Location DeviceLocation
        {
            get
            {
                lock (gate)
                {
                    if (deviceLocationSet)
                        return deviceLocation == null ? null : new Location(deviceLocation);
                }
                return Parse(Environment.GetEnvironmentVariable("PRIDEFEN_LOCATION"));
            }
            set
            {
                lock (gate)
                {
                    deviceLocation = value == null ? null : new Location(value);
                    deviceLocationSet = true;
                }
            }
        }

        /// <summary>Forgets a location set in code, so PRIDEFEN_LOCATION is read again.</summary>
        public static void ResetDeviceLocation()
        {
            lock (gate)
            {
                deviceLocation = null;
                deviceLocationSet = false;
            }
        }

        /// <summary>"lat,lon" in invariant culture; anything else is no fix (null).</summary>
        public static Location Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parts = text.Split(',');
            if (parts.Length < 2)
                return null;
            if (!double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) ||
                !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                return null;
            return new Location(lat, lon);
        }

        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Fix());

        public static Task<Location> GetLocationAsync() => Task.FromResult(Fix());

        /// <summary>
        /// The request's DesiredAccuracy and Timeout are ignored and the answer is immediate.
        /// Xamarin.Essentials asks the device for a fix within the timeout and can throw
        /// PermissionException or FeatureNotEnabledException, which these calls never do.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Fix());

        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();
            return Task.FromResult(Fix());
        }

        private static Location Fix()
        {
            var l = DeviceLocation;
            // Every call, GetLastKnownLocationAsync included, stamps the current time, whereas
            // Xamarin.Essentials gives a cached fix the time it was taken.
            if (l != null)
                l.Timestamp = DateTimeOffset.UtcNow;
            return l;
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }

        public FeatureNotSupportedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException()
        {
        }

        public FeatureNotEnabledException(string message) : base(message)
        {
        }

        public FeatureNotEnabledException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message)
        {
        }
    }
}
