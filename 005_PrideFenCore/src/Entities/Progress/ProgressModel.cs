/*
 * Tracks progress across steps; each CurrentProgress set raises ProgressChanged with the maximum,
 * the new value and the current step's description.
 */
namespace PrideFen.Core.Entities.Progress
{
	using System;
	using System.Collections.Generic;

	public class ProgressModel
	{
		private readonly int _maxProgress;
		private int _currentProgress;

		public int CurrentStep { get; set; }

		public List<StepProgress> Steps { get; set; }

		public int CurrentProgress
		{
			get { return _currentProgress; }
			set
			{
				_currentProgress = value;
				// Steps must hold an entry at index CurrentStep.
				OnProgressChanged(new ProgresChangedArgs(_maxProgress, _currentProgress, Steps[CurrentStep].Description));
			}
		}

		public event EventHandler<ProgresChangedArgs> ProgressChanged;

		public ProgressModel(List<StepProgress> pSteps, int pMaxProgress)
		{
			_maxProgress = pMaxProgress;
			Steps = pSteps;
		}

		protected virtual void OnProgressChanged(ProgresChangedArgs e)
		{
			ProgressChanged?.Invoke(this, e);
		}

		public void NextStep()
		{
			// Progress comes from the step being left, so the first call reports 0; with 4 steps
			// and max 100, step 2 gives 200 / 4 = 50.
			CurrentProgress = CurrentStep * _maxProgress / Steps.Count;
			if(CurrentStep + 1 < Steps.Count)
			{
				CurrentStep++;
			}
		}
	}
}
