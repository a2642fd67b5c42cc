/*
 * Identifies one document field by a label and an integer field id.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
{
    [DataContract]
    public class VellabexDocumentDataIdentifierViewModel
    {
        #region Data Members

        /// <summary>
        /// The private setters mean both values can be set only by the constructor.
        /// </summary>
        [DataMember]
        public string Label { get; private set; }

        [DataMember]
        public int FieldId { get; private set; }

        #endregion Data Members

        #region Constructors


        public VellabexDocumentDataIdentifierViewModel(string pLabel, int pFieldId)
        {
            Label = pLabel;
            FieldId = pFieldId;
        }

        #endregion Constructors
    }
}
