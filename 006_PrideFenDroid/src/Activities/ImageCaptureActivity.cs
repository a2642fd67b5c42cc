/*
 * Shows the image capture fragment only once camera permission is held, and asks for the
 * permission first when it is missing. If the request is denied, an error dialog appears: a true
 * answer asks again, and a false answer closes the activity, so the fragment is added only after a
 * grant. The screen orientation is kept in a public property. It is set at creation and replaced
 * on each configuration change, because orientation and screen size changes are handled here
 * instead of recreating the activity.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Services;
using LocalizationConstants;

namespace PrideFen.Droid.Activities
{
    [Activity(Label = "ImageCaptureActivity", NoHistory = true, ExcludeFromRecents = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, Theme = "@style/MyTheme")]
    public class ImageCaptureActivity : XActivity
    {
        /// <summary>
        /// Set in OnCreate and replaced in OnConfigurationChanged; rotation does not recreate this
        /// activity, so OnCreate alone would leave it stale.
        /// </summary>
        public Orientation Orientation { get; private set; }

        protected override void OnCreate(Bundle pBundle)
        {
            base.OnCreate(pBundle);
            Orientation = Resources.Configuration.Orientation;

            SetContentView(Resource.Layout.ActivityFragment);
            
            // Without the permission, no fragment is added yet; OnRequestPermissionsResult adds it
            // after a grant.
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) != Permission.Granted)
            {
                RequestPermissions();
            }
            else
            {
                AddFragment();
            }
        }

        /// <summary>
        /// Called by the system when the device configuration changes while your activity is running.
        /// </summary>
        /// <param name="newConfig"></param>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            Orientation = newConfig.Orientation;
        }

        /// <summary>
        /// This is called shortly before the activity has been removed from the window manager.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Called when the activity has detected the user's press of the back key.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // Only answers to the request made in RequestPermissions are handled, so 1337 must
            // match the code used there.
            if (requestCode == 1337)
            {
                // An empty grantResults array counts as a denial, just as a refused camera
                // permission does.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    AddFragment();
                }
                else
                {
                    var localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();
                    var dialog = SimpleIoc.Default.GetInstance<IXDialogService>();
                    dialog.ShowError(localizationService.GetTextFor(LC.error_permission_denied), 
                                     localizationService.GetTextFor(LC.button_confirm),
                                     localizationService.GetTextFor(LC.button_cancel), (res) => { 
                                         // A true result repeats the request, which leads back
                                         // into this method; false closes the activity without
                                         // ever adding the fragment.
                                         if(res) 
                                         {
                                             RequestPermissions();
                                         }
                                         else
                                         {
                                             Finish();
                                         }
                                     });

                }
            }
        }

        private void RequestPermissions()
        {
            ActivityCompat.RequestPermissions(this, new string[] { Manifest.Permission.Camera }, 1337);
        }

		private void AddFragment()
		{
			// AddFragment runs either from OnCreate or after a later grant; the restore check
			// below keeps both paths from stacking a second fragment.
			var parameter = App.NavigationService.GetAndRemoveParameter(Intent);

			// A fragment restored with the activity is kept and given the parameter again.
			var restored = SupportFragmentManager.FindFragmentById(Resource.Id.content);
			if (restored != null)
			{
				if (restored is IParameter restoredParameter)
				{
					restoredParameter.Parameter = parameter;
				}
				return;
			}

			Android.Support.V4.App.Fragment fragment = (Android.Support.V4.App.Fragment)System.Activator.CreateInstance(typeof(ImageCaptureFragment));
			if (fragment is IParameter iParameter)
			{
				iParameter.Parameter = parameter;
			}
			else if (parameter != null)
			{
				// A parameter that the new fragment cannot take is treated as an error instead of
				// being silently lost.
				throw new Exception("Navigation with parameter to a fragment that not implement IParameter Interface");
			}

			SupportFragmentManager.BeginTransaction().Add(Resource.Id.content, fragment).Commit();
		}
	}
}
