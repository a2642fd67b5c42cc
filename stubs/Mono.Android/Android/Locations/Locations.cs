// Stand-in for Android's Android.Locations (Mono.Android): Location and LocationManager over the device's position
// (LocationManager.DeviceLocation, set by the device; null = no fix). Needs ACCESS_FINE/COARSE_LOCATION like Android.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object, IParcelable
    {
        public Location(string provider) { Provider = provider; Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
        /// <summary>
        /// Speed and Bearing are not copied here, unlike Android's copy constructor, which copies
        /// the whole fix.
        /// </summary>
        public Location(Location l) : this(l.Provider) { Latitude = l.Latitude; Longitude = l.Longitude; Altitude = l.Altitude; Accuracy = l.Accuracy; Time = l.Time; }
        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public float Accuracy { get; set; } = 10f;
        public float Speed { get; set; }
        public float Bearing { get; set; }
        public long Time { get; set; }
        public bool HasAccuracy => true;
        /// <summary>
        /// Android tracks whether an altitude was set, so 0 m still counts as an altitude there;
        /// here an altitude of exactly 0 reads as absent.
        /// </summary>
        public bool HasAltitude => Altitude != 0;
        public float DistanceTo(Location dest)
        {
            const double R = 6371000;
            double dLat = (dest.Latitude - Latitude) * Math.PI / 180, dLon = (dest.Longitude - Longitude) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Latitude * Math.PI / 180) * Math.Cos(dest.Latitude * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return (float)(R * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }
        public override string ToString() => "Location[" + Provider + " " + Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]";
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    [Register("android/location/LocationManager", DoNotGenerateAcw = true)]
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";
        public const string ProvidersChangedAction = "android.location.PROVIDERS_CHANGED";

        /// <summary>The device's position (null: no fix). Setting it notifies the listeners.</summary>
        public static Location DeviceLocation
        {
            get => sLocation;
            set
            {
                sLocation = value;
                List<ILocationListener> ls;
                lock (sListeners) ls = new List<ILocationListener>(sListeners);
                if (value != null)
                    foreach (var l in ls) ActivityThread.Post(() => l.OnLocationChanged(new Location(value)));
            }
        }
        static Location sLocation;
        public static bool LocationEnabled { get; set; } = true;
        static readonly List<ILocationListener> sListeners = new List<ILocationListener>();

        internal LocationManager() { }

        static void Check()
        {
            if (ActivityThread.CheckPermission(Android.Manifest.Permission.AccessFineLocation) != Permission.Granted
                && ActivityThread.CheckPermission(Android.Manifest.Permission.AccessCoarseLocation) != Permission.Granted)
                throw new Java.Lang.SecurityException("\"gps\" location provider requires ACCESS_FINE_LOCATION permission.");
        }

        public bool IsProviderEnabled(string provider) => LocationEnabled && provider != PassiveProvider;
        public IList<string> AllProviders => new List<string> { PassiveProvider, GpsProvider, NetworkProvider };
        public IList<string> GetProviders(bool enabledOnly) => enabledOnly && !LocationEnabled ? new List<string> { PassiveProvider } : AllProviders;

        public Location GetLastKnownLocation(string provider)
        {
            Check();
            return LocationEnabled && sLocation != null ? new Location(sLocation) { Provider = provider } : null;
        }

        /// <summary>
        /// minTime and minDistance are ignored: each DeviceLocation set reaches every listener,
        /// whereas Android limits updates by them.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            Check();
            lock (sListeners) if (!sListeners.Contains(listener)) sListeners.Add(listener);
            if (sLocation != null && LocationEnabled) ActivityThread.Post(() => listener.OnLocationChanged(new Location(sLocation) { Provider = provider }));
        }

        public void RemoveUpdates(ILocationListener listener) { lock (sListeners) sListeners.Remove(listener); }
    }
}
