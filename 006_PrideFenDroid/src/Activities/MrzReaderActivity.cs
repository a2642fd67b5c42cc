/*
 * Shows the MRZ reader fragment in a landscape, full-screen activity that keeps the screen on.
 * OnCreate reads the navigation parameter, then either adds the fragment at once or first asks for
 * the camera permission. The permission callback adds the fragment if the permission is granted.
 * Otherwise it shows an error dialog: confirming asks again, and cancelling closes the activity.
 * The parameter reaches the fragment through IParameter. When the parameter is an
 * MrzReaderComponent, the activity also keeps it so that back navigation can call
 * RollbackMRZReadingAffect on it.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Droid.Fragments;
using PrideFen.Droid.Services;
using GalaSoft.MvvmLight.Ioc;

namespace PrideFen.Droid.Activities
{
    /// <summary>
    /// With NoHistory the activity leaves the back stack once the user navigates away. ScreenSize
    /// changes are handled in place instead of recreating the activity.
    /// </summary>
    [Activity(Label = "MrzReaderActivity", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize, Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Landscape, NoHistory = true, ExcludeFromRecents = true)]
    public class MrzReaderActivity : XActivity
    {
         private MrzReaderComponent _mrzReaderComponent;
         private object _parameter;
        public object Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;
                if (_parameter != null)
                {
                    // A parameter of any other type leaves the component null, and OnBackPressed
                    // then has nothing to roll back.
                    _mrzReaderComponent = _parameter as MrzReaderComponent;
                }
            }
        }

        protected override void OnCreate(Bundle pBundle)
        {
            base.OnCreate(pBundle);
            SetContentView(Resource.Layout.ACT_FragmentContainer);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            // The parameter is read before the permission check, so _parameter is already set when
            // AddFragment runs later from OnRequestPermissionsResult.
            Parameter = App.NavigationService.GetAndRemoveParameter(Intent);

         
            // Both enum values are cast to int and compared as numbers.
            if((int)ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) != (int) Android.Content.PM.Permission.Granted)
            {
                RequestPermissions();
                // The fragment is not added here; OnRequestPermissionsResult adds it once the user
                // grants the permission.
                return;
            }
                AddFragment();

        }
        private void AddFragment()
        {
            // A fragment restored with the activity is kept and given the parameter again.
            var restored = SupportFragmentManager.FindFragmentById(Resource.Id.FL_Fragment);
            if (restored != null)
            {
                if (restored is IParameter restoredParam)
                {
                    restoredParam.Parameter = _parameter;
                }
                return;
            }
            // Activator needs MrzReaderFragment to have a public parameterless constructor.
            var fragment = (Android.Support.V4.App.Fragment)Activator.CreateInstance(typeof(MrzReaderFragment));
            if (fragment is IParameter param)
            {
                param.Parameter = _parameter;
            }
            else if (_parameter != null)
            {
                // The activity throws only when a non-null parameter cannot be delivered; a null
                // parameter with a fragment that lacks IParameter passes silently.
                throw new Exception("Navigation with parameter to a fragment that does not implement IParameter Interface");
            }

            SupportFragmentManager.BeginTransaction().Add(Resource.Id.FL_Fragment, fragment).Commit();
        }

        private void RequestPermissions()
        {
            // Request code 1337 must match the check in OnRequestPermissionsResult, or a grant
            // would be treated as a denial.
            ActivityCompat.RequestPermissions(this,new string[] {Manifest.Permission.Camera},1337);
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // An empty grantResults array, as Android returns when the request is interrupted,
            // falls to the error dialog like a denial.
            if (requestCode == 1337 && grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                AddFragment();
            }
            else
            {
                var ls = SimpleIoc.Default.GetInstance<ILocalizationService>();
                SimpleIoc.Default.GetInstance<IXDialogService>().ShowError(ls.GetTextFor(LocalizationConstants.LC.error_permission_denied), ls.GetTextFor(LocalizationConstants.LC.button_confirm),ls.GetTextFor(LocalizationConstants.LC.button_cancel), result =>
                {
                            // If the user keeps confirming while the permission stays denied, the
                            // request and the dialog repeat until the user cancels.
                            if (!result)
                            {
                                Finish();
                            }
                            else
                            {
                                RequestPermissions();
                            }
                });
            }
        }

        public override void OnBackPressed()
        {
            // The null-conditional call covers a parameter that was missing or was not an
            // MrzReaderComponent.
            _mrzReaderComponent?.RollbackMRZReadingAffect();
            Finish();
            base.OnBackPressed();
        }
        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

        }
    }
}
