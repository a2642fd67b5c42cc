using System;
using Android.Content;

namespace PrideFen.Droid
{
    /// <summary>
    /// Holds the callback it was given; nothing else here raises it.
    /// </summary>
    [BroadcastReceiver]
    public class TimeChangedReceiver
    {
        Action _timeChanged;

        public TimeChangedReceiver(Action timeChanged)
        {
            _timeChanged = timeChanged;
        }
    }
}
