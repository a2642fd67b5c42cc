/*
 * A static lookup point that gives the rest of the app its services. Each property asks the
 * MvvmLight SimpleIoc default container for one interface type on every read, and nothing is
 * cached here. The result is cast with "as", so an object that does not implement the requested
 * interface comes back as null rather than throwing. Because of this, every service must be
 * registered in SimpleIoc.Default before any of these properties is read.
 */
using GalaSoft.MvvmLight.Ioc;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Plugin.DeviceInfo;
using PCLStorage;
using PhoneNumbers;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;

namespace PrideFen.Core.Services
{
    public static class ServiceManager
    {
        public static IXNavigationService NavigationService
        {
            get { return SimpleIoc.Default.GetService(typeof(IXNavigationService)) as IXNavigationService; }
        }

        public static IXDialogService DialogService
        {
            get { return SimpleIoc.Default.GetService(typeof(IXDialogService)) as IXDialogService; }
        }

        public static IWebService WebService
        {
            get { return SimpleIoc.Default.GetService(typeof(IWebService)) as IWebService; }
        }

        public static ISharedPreferencesService SharedPreferencesService
        {
            get { return SimpleIoc.Default.GetService(typeof(ISharedPreferencesService)) as ISharedPreferencesService; }
        }

        public static ICacheService CacheService
        {
            get { return SimpleIoc.Default.GetService(typeof(ICacheService)) as ICacheService; }
        }

        public static IBackgroundService BackgroundService
        {
            get { return SimpleIoc.Default.GetService(typeof(IBackgroundService)) as IBackgroundService; }
        }

        /// <summary>
        /// Unlike the other properties, this one's name does not match its interface; it still
        /// resolves ILocalizationService.
        /// </summary>
        public static ILocalizationService NewLocalizationService
        {
            get { return SimpleIoc.Default.GetService(typeof(ILocalizationService)) as ILocalizationService; }
        }

        public static IPdfService PdfService
        {
            get { return SimpleIoc.Default.GetService(typeof(IPdfService)) as IPdfService; }
        }

        public static IImageService ImageService
        {
            get { return SimpleIoc.Default.GetService(typeof(IImageService)) as IImageService; }
        }

        public static INotificationService NotificationService
        {
            get { return SimpleIoc.Default.GetService(typeof(INotificationService)) as INotificationService; }
        }
    }
}
