/*
 * Wraps a single settable text description of a progress step, given at construction.
 */
using System;

namespace PrideFen.Core.Entities.Progress
{
    public class StepProgress {
        public string Description { get; set; }
        public StepProgress(string pDescription)
        {
            this.Description = pDescription;
        }
    }
}
