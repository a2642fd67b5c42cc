/*
 * Holds a geographic fix as plain settable properties: latitude and longitude always have values,
 * while altitude and speed are nullable so a source can leave them unknown. The two-argument
 * constructor sets only the coordinates and leaves accuracy, heading and timestamp at their type
 * defaults.
 */
namespace PrideFen.Core.Services.Interfaces
{
	using System;

	public class Position
	{
		public Position ()
		{
		}

		public Position (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public Position (double accuracy, double? altitude, double altitudeAccuracy, double heading, double latitude, double longitude, double? speed, DateTimeOffset timestamp)
		{
			Accuracy = accuracy;
			Altitude = altitude;
			AltitudeAccuracy = altitudeAccuracy;
			Heading = heading;
			Latitude = latitude;
			Longitude = longitude;
			Speed = speed;
			Timestamp = timestamp;
		}

		public double Accuracy { get; set; }


		public double? Altitude { get; set; }


		public double AltitudeAccuracy { get; set; }


		public double Heading { get; set; }
	
		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public double? Speed { get; set; }

		public DateTimeOffset Timestamp { get; set; }
	}
}
