/*
 * A label with a short id and text content, serialized as data members.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Notifications
{
    [DataContract]
    public class Label
    {
        #region Data Members

        [DataMember]
        public short Id { get; set; }
        [DataMember]
        public string Content { get; set; }

        #endregion Data Members

    }
}
