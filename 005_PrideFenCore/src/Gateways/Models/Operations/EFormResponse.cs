/*
 * Response carrying one EForm or an Error, one per constructor.
 */
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;

namespace PrideFen.Core.Gateways.Models.Operations
{
    public class EFormResponse : Response<PrideFen.Core.Models.EForms.EForm>
    {
        public EFormResponse(PrideFen.Core.Models.EForms.EForm pData) : base(pData) { }

        public EFormResponse(Exceptions.Error pError) : base(pError) { }
    }
}
