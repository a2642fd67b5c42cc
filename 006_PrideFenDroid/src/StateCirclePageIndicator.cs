using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using PrideFen.Core.ViewModels;

namespace PrideFen.Droid
{
    /// <summary>
    /// Page dots for the e-form pager where each page can carry a state, for example a page with
    /// errors. A page whose state has a colour set with SetStateColor is filled with that colour;
    /// other pages look as in CirclePageIndicator.
    /// </summary>
    public class StateCirclePageIndicator : CirclePageIndicator
    {
        private readonly Dictionary<State, Paint> _statePaints = new Dictionary<State, Paint>();
        private readonly Dictionary<int, State> _pageStates = new Dictionary<int, State>();

        public StateCirclePageIndicator(Context context) : base(context)
        {
        }

        public StateCirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetStateColor(State state, Color color)
        {
            var paint = new Paint();
            paint.AntiAlias = true;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = color;
            _statePaints[state] = paint;
            Invalidate();
        }

        /// <summary>
        /// Sets the state of one page; Normal clears it.
        /// </summary>
        public void SetPageState(int page, State state)
        {
            if (state == State.Normal)
            {
                _pageStates.Remove(page);
            }
            else
            {
                _pageStates[page] = state;
            }
            Invalidate();
        }

        public State GetPageState(int page)
        {
            return _pageStates.TryGetValue(page, out State state) ? state : State.Normal;
        }

        protected override Paint GetPageFillPaint(int page)
        {
            if (_pageStates.TryGetValue(page, out State state) && _statePaints.TryGetValue(state, out Paint paint))
            {
                return paint;
            }
            return base.GetPageFillPaint(page);
        }
    }
}
