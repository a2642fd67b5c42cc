using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class TelephonyValidationResponse : IResponse<List<TelephonyValidation>>
    {
        public List<TelephonyValidation> Data { get; set; }

        public Exceptions.Error Error { get; set; }

        /// <summary>
        /// Data starts as an empty list, so readers need no null check unless it is replaced with
        /// null.
        /// </summary>
        public TelephonyValidationResponse()
        {
            this.Data = new List<TelephonyValidation>();
        }
    }
}
