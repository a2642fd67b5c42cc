/*
 * Holds two independent flags, one for operations and one for forms, both set through the
 * constructor.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
    public class LoadNewOperationsResponse
    {
        public bool Operations { get; set; }

        public bool Forms { get; set; }

        public LoadNewOperationsResponse(bool pOperations, bool forms)
        {
            Operations = pOperations;
            Forms = forms;
        }
    }
}
