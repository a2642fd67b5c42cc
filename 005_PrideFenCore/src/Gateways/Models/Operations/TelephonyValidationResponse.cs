/*
 * Response carrying a TelephonyDataValidation or an Error, built through either constructor.
 */
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class TelephonyValidationResponse : Response<TelephonyDataValidation>
    {
        public TelephonyValidationResponse(TelephonyDataValidation pData) : base(pData) { }

        public TelephonyValidationResponse(Exceptions.Error pError) : base(pError) { }
    }
}
