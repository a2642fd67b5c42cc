using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    /// <summary>
    /// Pairs an operation id with an access rule string, through the IVellabexOpDocAccessRule contract.
    /// </summary>
    [DataContract]
    public class VellabexOpDocAccessRule : IVellabexOpDocAccessRule
    {
        [DataMember]
        public string OperationId { get; set; } 

        [DataMember]
        public string AccessRule { get; set; }

        public VellabexOpDocAccessRule(string pOperationId, string pAccessRule)
        {
            OperationId = pOperationId;
            AccessRule = pAccessRule;
        }
    }
}
