/*
 * Pairs an operation id with its access-rule text and implements the common access-rule interface.
 * Both values are set by the only constructor.
 */
using Pridefen.Mobile.Business.ViewModels.Versions.Common;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
{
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
