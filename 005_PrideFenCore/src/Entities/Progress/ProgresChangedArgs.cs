/*
 * Holds one progress update: current value, maximum and title, kept in public mutable fields.
 */
using System;

namespace PrideFen.Core.Entities.Progress
{
    public class ProgresChangedArgs
    {
        public int Progress;
        public int MaxProgress;
        public string Title;
        /// <summary>
        /// Takes the maximum first and the current value second, which is the reverse of the field
        /// order.
        /// </summary>
        public ProgresChangedArgs(int pMaxProgress, int pProgress, string pTitle)
        {
            this.MaxProgress = pMaxProgress;
            this.Progress = pProgress;
            this.Title = pTitle;
        }
    }
}
