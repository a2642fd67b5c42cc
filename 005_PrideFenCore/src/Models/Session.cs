/*
 * State of the signed-in user's session: user, token, lifetime, refresh flags, operations,
 * e-forms, history, training data, push settings and validation warnings. The constructor only
 * creates the Operations list, so the other lists stay null until assigned. EFormsOps derives the
 * e-form operations from Operations. HistoryLogEntry.Title reads Eforms from the shared session.
 */
using System;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;
using PrideFen.Core.Models.EForms;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class Session
    {
        public User User;
        public string SessionToken;
        public DateTime ApplicationTimeToLive;
        public bool RefreshOperations;
        public bool HistoryLogNeedsRefresh;
        public bool OperationsNeedsRefresh;
        public string LastAppVersionUsed;
        public bool NotificationsEnabled;
        public EndPoint OperationsEndPoint;
        public List<Operation> Operations;
        public List<VellabexBestPracticesViewModel> TrainingData;
        public VellabexPushNotificationSettings PushNotificationSettings;
        public VersionValidation AppVersionWarning;
        public TelephonyDataValidation TelephonyDataValidation;
        public DayOfWeek StartOfWeek;
        public DateTime? LastHistoryUpdate;

        /// <summary>
        /// HistoryLogEntry.Title scans this list on every read, so it must be set before history
        /// titles are shown.
        /// </summary>
        public List<EForm> Eforms;

        public List<HistoryProcessEntry> HistoryProcesses;

        public Session() {
            // Operations starts empty, so EFormsOps returns an empty list, not null, until
            // Operations is set to null.
            Operations = new List<Operation>();
        }

        /// <summary>
        /// FindAll builds a new list each call, so adding or removing items in the result does not
        /// change Operations. The test compares each OperationZoneID with the EFormZone value cast
        /// to short.
        /// </summary>
        public List<Operation> EFormsOps => 
            Operations?.FindAll(op => op.OperationZoneID == (short)OperationZone.EFormZone);
    }

    /// <summary>
    /// Push notification settings: registration-id endpoint, hub name and endpoint, GCM sender id.
    /// </summary>
    public class VellabexPushNotificationSettings
    {
        public string RegistrationIdEndpoint { get; set; }
        public string NotificationHubName { get; set; }
        public string NotificationHubEndpoint { get; set; }
        public string GcmSenderId { get; set; }
    }
}
