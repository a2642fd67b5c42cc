/*
 * Maps one Pridefen field, by integer id, to an external field identified by an
 * ExternalFieldIdViewModel object.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexFieldMapperViewModel
    {
        #region Construtors

        /// <summary>
        /// The only constructor takes both ids, and the type has no parameterless constructor.
        /// </summary>
        public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
        {
            PridefenFieldId = pPridefenFieldId;
            ExternalFieldId = pExternalFieldId;
        }

        #endregion Construtors

        #region Data Members

        [DataMember]
        public int PridefenFieldId { get; set; }

        [DataMember]
        public ExternalFieldIdViewModel ExternalFieldId { get; set; }

        #endregion Data Members
    }
}
