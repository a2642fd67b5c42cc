/*
 * Base activity for the app's screens. At creation and on every handled configuration change, it
 * applies the language held by the localization service to Android resources, the Java default
 * locale and the thread culture. It also keeps a static reference to the most recently resumed
 * activity and reports each resume and pause to XApplication.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Support.V7.App;
using Android.Util;
using Java.Util;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Services;
using System;
using System.Globalization;
using System.Threading;
using PrideFen.Core.Services.Interfaces;
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Droid.Services;

namespace PrideFen.Droid.Activities
{
    [Activity(Label = "XActivity")]
    public class XActivity : AppCompatActivity
    {
        /// <summary>
        /// Set on each resume and not cleared on pause, so it holds the last activity that resumed.
        /// </summary>
        public static XActivity CurrentActivity { get; private set; }

        protected override void OnCreate(Android.OS.Bundle pBundle)
        {
            base.OnCreate(pBundle);

            SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);
        }

        protected override void OnResume()
        {
            base.OnResume();
            CurrentActivity = this;
			
			XApplication.SetActivityResumed();
		}
		
		protected override void OnPause()
		{
			base.OnPause();
			XApplication.SetActivityPaused();
		}

		public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);
        }

        /// <summary>
        /// Calls the AppCompatActivity back handling directly, bypassing any OnBackPressed override
        /// in a subclass.
        /// </summary>
        public void Dismiss()
        {
            base.OnBackPressed();
        }

        public void SetLocale(string locale)
        {
            // Only a two-part code such as "de-CH" is applied; "de" alone, three parts or a null
            // language leave the locale unchanged.
            string[] parts = locale?.Split('-');

            if(parts?.Length == 2)
            {
                SetLocale(parts[0], parts[1]);
            }
        }

        public void SetLocale(string language, string country)
        {
            #region Logic

            Locale vLocaleCandidate = new Locale(language, country);
            DisplayMetrics vDisplayMetrics = Resources.DisplayMetrics;
            Configuration vConfiguration = Resources.Configuration;

            //Set the new default Locale
            Locale.Default = vLocaleCandidate;
            vConfiguration.Locale = vLocaleCandidate;
            Resources.UpdateConfiguration(vConfiguration, vDisplayMetrics);
            // The culture is built from the same language and country, so .NET formatting follows
            // the Android locale.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(string.Format("{0}-{1}", language, country));

            #endregion
        }
    }
}
