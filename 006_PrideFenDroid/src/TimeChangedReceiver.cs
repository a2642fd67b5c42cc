using System;
using Android.Content;

namespace PrideFen.Droid
{
    /// <summary>
    /// Runs the callback it was given on each broadcast of the filter it is registered with.
    /// </summary>
    [BroadcastReceiver]
    public class TimeChangedReceiver : BroadcastReceiver
    {
        Action _timeChanged;

        public TimeChangedReceiver(Action timeChanged)
        {
            _timeChanged = timeChanged;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _timeChanged();
        }
    }
}
