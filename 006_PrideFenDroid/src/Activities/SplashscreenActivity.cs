/*
 * Launcher screen that records whether the app was opened from a notification, then asks for six
 * runtime permissions before moving on to MainActivity. A notification id read from the intent
 * extras is stored in static fields of XApplication. Navigation happens in OnResume when all
 * permissions are already granted, or after any answer to the request, granted or not. Navigate
 * starts MainActivity and closes this screen.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;

namespace PrideFen.Droid.Activities
{
    [Activity(Label = "@string/app_name", 
        MainLauncher = true,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustPan,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, 
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Theme.AppCompat.Light.NoActionBar.FullScreen")]
    public class SplashscreenActivity : XActivity
    {
        protected override void OnCreate(Bundle pBundle)
        {
            base.OnCreate(pBundle);

            SetContentView(Resource.Layout.Splashscreen);

            // A deep link is recorded only when type is "notification" and notification_id is
            // non-blank. If a type extra of any other kind is present, the XApplication fields
            // keep their earlier values; they are reset only when there is no type extra at all.
            if (Intent?.Extras != null && Intent.Extras.ContainsKey("type"))
            {
                if (Intent.Extras.GetString("type", "").Equals("notification") && Intent.Extras.ContainsKey("notification_id"))
                {
                    string vNotificationId = Intent.Extras.GetString("notification_id", "");
                    if (!string.IsNullOrWhiteSpace(vNotificationId))
                    {
                        XApplication.HasDeepLink = true;
                        XApplication.NotificationId = vNotificationId;
                    }
                }
            }
            else
            {
                XApplication.HasDeepLink = false;
                XApplication.NotificationId = string.Empty;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // After the answer has led on to navigation, the closing screen asks nothing again.
            if (IsFinishing)
                return;

            // The request is made when any of the six permissions is denied; if all are granted,
            // no request is made and navigation happens straight away.
            if (    ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadPhoneState) != Permission.Granted
                 || ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadContacts) != Permission.Granted
                 || ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) != Permission.Granted
                 || ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) != Permission.Granted
                 || ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) != Permission.Granted 
                 || ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                // All six permissions are requested together even if only one is missing; 101
                // comes back as the request code, which the result handler does not check.
                ActivityCompat.RequestPermissions(this, 
                                                  new string[]
                                                  {
                                                      Manifest.Permission.ReadPhoneState, 
                                                      Manifest.Permission.ReadContacts, 
                                                      Manifest.Permission.Camera,
                                                      Manifest.Permission.ReadExternalStorage,
                                                      Manifest.Permission.WriteExternalStorage,
                                                      Manifest.Permission.AccessFineLocation
                                                  },
                                                  101);
            }
            else
            {
                Navigate();
            }
        }

        /// <summary>
        /// The grant results are not inspected: any answer, including denial of all six
        /// permissions, leads on to MainActivity.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            Navigate();
        }

        private void Navigate()
        {
            Intent vMainActivityIntent = new Intent(this, typeof(MainActivity));
            vMainActivityIntent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NoAnimation);
            StartActivity(vMainActivityIntent);

            // Closing the splash screen after starting MainActivity means back from MainActivity
            // does not return to it.
            Finish();
        }
    }
}
