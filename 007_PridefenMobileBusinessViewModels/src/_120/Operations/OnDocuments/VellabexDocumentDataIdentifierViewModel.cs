/*
 * Names one viewable document field by its label and its numeric field id.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    [DataContract]
    public class VellabexDocumentDataIdentifierViewModel
    {
        /// <summary>
        /// The setters are private, so the values come from the constructor; DataMember still lets
        /// serializers write them.
        /// </summary>
        [DataMember]
        public string Label { get; private set; }

        [DataMember]
        public int FieldId { get; private set; }

        public VellabexDocumentDataIdentifierViewModel(string pLabel, int pFieldId)
        {
            Label = pLabel;
            FieldId = pFieldId;
        }
    }
}
