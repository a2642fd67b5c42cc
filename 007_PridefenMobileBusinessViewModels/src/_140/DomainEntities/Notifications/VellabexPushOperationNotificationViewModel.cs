/*
 * A notification that refers the app to mobile operations. The base type stores the id, tags,
 * title and message dictionaries, creation time and navigation link. This type adds the list of
 * operation ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities.NotificationList;

namespace Pridefen.Mobile.Business.ViewModels.Versions._140.DomainEntities.Notifications
{
    [DataContract]
    public class VellabexPushOperationNotificationViewModel : VellabexNotificationViewModel
    {
        [DataMember]
        public List<string> MobileOperationIds { get; set; }

        public VellabexPushOperationNotificationViewModel(string pId, IList<string> pTags, IDictionary<string, string> pTitle, IDictionary<string, string> pMessage, DateTime pCreationDate, CaptureLinkPage pNavigationLink, List<string> mobileOperationIds) : base(pId, pTags, pTitle, pMessage, pCreationDate, pNavigationLink)
        {
            // The list is stored by reference with no copy and no null check, so a null argument
            // leaves MobileOperationIds null.
            MobileOperationIds = mobileOperationIds;
        }
    }

}
