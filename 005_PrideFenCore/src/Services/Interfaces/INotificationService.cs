using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._140.DomainEntities.Notifications;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Notification service.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Registers the notification services.
        /// </summary>
        void Init();

        /// <summary>
        /// Callback For the Async Error Handling
        /// </summary>
        /// <param name="ex">The exception reference.</param>
        void OnError(Exception ex);

        /// <summary>
        /// Callback For the Async Error Handling
        /// </summary>
        /// <param name="errorMessage">The exception reference.</param>
        void OnError(string errorMessage);

        /// <summary>
        /// Indicates if the notifications are fully operational so that we can register for them
        /// </summary>
        /// <returns><c>true</c>, if notification services was available, <c>false</c> otherwise.</returns>
        bool IsNotificationServicesAvailable();

        /// <summary>
        /// Last chance initialization just before registering the user
        /// </summary>
        void TryRegisterComplete();

        /// <summary>
        /// Gets the locally saved notifications.
        /// </summary>
        /// <returns>The locally saved notifications.</returns>
        /// <param name="userTags">User tags.</param>
        List<VellabexNotificationViewModel> GetLocallySavedNotifications(List<string> userTags);

        /// <summary>
        /// Gets the new notifications count.
        /// </summary>
        /// <returns>The new notifications count.</returns>
        /// <param name="userTags">User tags.</param>
        int GetNewNotificationsCount(List<string> userTags);

        /// <summary>
        /// Resets the new notifications count.
        /// </summary>
        /// <param name="userTags">User tags.</param>
        void ResetNewNotificationsCount(List<string> userTags);

        /// <summary>
        /// Registers the successfull.
        /// </summary>
        /// <returns>The successfull.</returns>
        /// <param name="registrationId">Registration identifier.</param>
        /// <param name="token">Token.</param>
        /// <param name="registrationIdRegisterEndpoint">Registration identifier register endpoint.</param>
        Task<bool> RegisterSuccessfullAsync(string registrationId, string token, string registrationIdRegisterEndpoint);

        /// <summary>
        /// Parses the notification and shows an alert view with a notification body
        /// </summary>
        /// <param name="notification">Notification.</param>
        /// <param name="optionalContextForAndroid">Optional context for android.</param>
        void ProcessNotification(VellabexNotificationViewModel notification, object optionalContextForAndroid = null);

        /// <summary>
        /// Stores a notification on the device without any push round trip. This is presumably what
        /// GetLocallySavedNotifications and the new-count methods read.
        /// </summary>
        void CreateNotificationLocally(VellabexNotificationViewModel notification);

        /// <summary>
        /// Handles a push that reports changed operations, as distinct from a document
        /// notification.
        /// </summary>
        Task ProcessPushOperationUpdateNotificationAsync(VellabexPushOperationNotificationViewModel notification);

        /// <summary>
        /// Reports whether a push asking for new operations has arrived, so callers can decide
        /// whether to refresh the operation list.
        /// </summary>
        bool HasReceivedRequestForNewOperations();
    }
}
