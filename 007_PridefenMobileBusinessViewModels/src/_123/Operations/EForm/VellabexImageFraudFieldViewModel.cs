/*
 * Image field with a warning message and a Warned flag.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        #region Constructors

        /// <summary>
        /// Takes only the message. Warned starts false, and Images starts empty from the base
        /// constructor.
        /// </summary>
        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            WarningMessage = pWarningMessage;
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public bool Warned { get; set; }

        #endregion Data Members
    }
}
