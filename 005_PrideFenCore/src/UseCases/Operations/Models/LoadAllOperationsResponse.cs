/*
 * Holds two separate success flags, one for operations and one for templates, so each is reported
 * independently.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
    public class LoadAllOperationsResponse
    {
        public bool Operations { get; set; }

        public bool Templates { get; set; }

        public LoadAllOperationsResponse(bool pOperations, bool pTemplates)
        {
            Operations = pOperations;
            Templates = pTemplates;
        }
    }
}
