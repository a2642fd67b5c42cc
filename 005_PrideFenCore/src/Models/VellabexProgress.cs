/*
 * Tracks progress through a number of equal steps and raises ProgressChanged with the overall
 * value. Each step is given an equal share of MaxProgress, and progress within the current step is
 * added to the shares of the steps already done. Setting ProgressSteps resets MaxProgress to 100
 * per step, so a step's progress is then reported on a 0 to 100 scale.
 */
using System;

namespace PrideFen.Core.Models
{
    public class VellabexProgress
    {
        public int MaxProgress;

        private int _progressSteps;
        private int _currentStep;
        public int Progress;
        public int CurrentStepProgess;
        public string Title;

        public event EventHandler<VellabexProgresChangedArgs> ProgressChanged;

        public VellabexProgress(int maxProgress, int progressSteps = 0)
        {
            MaxProgress = maxProgress;
            _progressSteps = progressSteps;

            // Steps are counted from 1, so the first step adds no completed-step offset.
            _currentStep = 1;
        }

        public int CurrentStep
        {
            get
            {
                return _currentStep;
            }
            set
            {
                // Changing the step resets its progress to 0 but raises no event until the next
                // report.
                _currentStep = value;

                CurrentStepProgess = 0;
            }
        }

        public float StepMaxProgress
        {
            // Gives a finite value only when the step count is non-zero; the constructor's default
            // of 0 steps must be replaced first.
            get { return (float) MaxProgress/_progressSteps; }
        }

        public int ProgressSteps
        {
            get { return _progressSteps; }
            set
            {
                _progressSteps = value;

                // Overrides any MaxProgress passed to the constructor; 3 steps give 300.
                MaxProgress = value*100;

                // Recomputes Progress with the new step size and raises the event.
                ReportStepProgress(CurrentStepProgess);
            }
        }

        public void ReportStepProgress(int value)
        {
            CurrentStepProgess = value;
            // Example: 3 steps, MaxProgress 300, step 2, value 40 gives 100 × 1 + 40 = 140.
            Progress = (int)(StepMaxProgress * (CurrentStep - 1) + value);

            if (ProgressChanged != null)
            {
                // The event sends MaxProgress, the overall Progress and Title, not the value
                // within the step.
                ProgressChanged(this, new VellabexProgresChangedArgs(MaxProgress, Progress, Title));
            }
        }

        public class VellabexProgresChangedArgs
        {
            public int Progress;
            public int MaxProgress;
            public string Title;

            public VellabexProgresChangedArgs(int maxProgress, int progress, string title)
            {
                MaxProgress = maxProgress;
                Progress = progress;
                Title = title;
            }
        }
    }
}
