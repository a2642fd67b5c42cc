/*
 * Supplies a latitude and longitude through Xamarin.Essentials and returns a 0,0 position instead
 * of throwing when no location is available. When location is turned off, it also asks the user,
 * through dialog and localization services resolved from SimpleIoc, whether to open the system
 * location settings.
 */
namespace PrideFen.Droid.Services
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Runtime;
    using GalaSoft.MvvmLight.Ioc;
    using LocalizationConstants;
    using PrideFen.Core.Services.Interfaces;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Essentials;

    [Preserve(AllMembers=true)]
    internal class LocationPlugin : ILocationPlugin
    {
        /// <summary>
        /// Uses only the cached last known fix and never requests a new one. The result can be
        /// stale, or (0,0) on a device with nothing cached.
        /// </summary>
        public async Task<Position> GetLocationAsync()
        {
            Position position;
            try
            {
                Location location = await Geolocation.GetLastKnownLocationAsync();
                position = (location != null) ? new Position(location.Latitude, location.Longitude) : new Position(0.0, 0.0);
            }
            catch (FeatureNotSupportedException)
            {
                position = new Position(0.0, 0.0);
            }
            catch (FeatureNotEnabledException)
            {
                // This is the only case that prompts the user. The call still returns (0,0)
                // whatever the user answers.
                this.ShowEnableLocationDialog();
                position = new Position(0.0, 0.0);
            }
            catch (PermissionException)
            {
                position = new Position(0.0, 0.0);
            }
            catch (Exception)
            {
                position = new Position(0.0, 0.0);
            }
            return position;
        }

        public void ShowEnableLocationDialog()
        {
            IXDialogService dialogService = SimpleIoc.Default.GetInstance<IXDialogService>();
            ILocalizationService localizationService = SimpleIoc.Default.GetInstance<ILocalizationService>();
            dialogService.ShowInfo(
                localizationService.GetTextFor(LC.message_resquest_location, 1),
                localizationService.GetTextFor(LC.button_confirm, 1),
                localizationService.GetTextFor(LC.button_cancel, 1),
                delegate (bool yes) {
                    if (yes)
                    {
                        Intent intent = new Intent("android.settings.LOCATION_SOURCE_SETTINGS");
                        // The activity is started from the application context rather than from an
                        // activity, and Android requires the NewTask flag in that case.
                        intent.AddFlags(ActivityFlags.NewTask);
                        Application.Context.StartActivity(intent);
                    }
                });
        }
    }
}
