/*
 * Maps the shared orientation setting to an Android ScreenOrientation. Portrait and Landscape each
 * still follow the sensor within their own axis.
 */
using Android.Content.PM;
using Orientation = PrideFen.Core.Models.Inputs.Configurations.Orientation;

namespace PrideFen.Droid
{
    public static class OrientationHelper
    {
        public static ScreenOrientation GetOrientation(Orientation deviceOrientation)
        {
            switch (deviceOrientation)
            {
                case Orientation.Portrait:
                    return ScreenOrientation.SensorPortrait;
                case Orientation.Landscape:
                    return ScreenOrientation.SensorLandscape;

                // Any value other than Portrait or Landscape lets the sensor rotate the screen in
                // all directions.
                default: return ScreenOrientation.FullSensor;
            }
        }
    }
}
