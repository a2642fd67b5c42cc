using System;

namespace PrideFen.Core.Helpers
{
    /// <summary>
    /// Calls the callback with state once after dueTime milliseconds, then every period
    /// milliseconds; a period of -1 (or 0) fires only once. Dispose stops any call that has not
    /// started yet, and may be called from inside the callback. Callbacks run on a pool thread.
    /// Internal, like the TimerCallback delegate it takes.
    /// </summary>
    internal sealed class Timer : IDisposable
    {
        private readonly System.Threading.Timer _timer;

        public Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            _timer = new System.Threading.Timer(s => callback(s), state, dueTime, period > 0 ? period : System.Threading.Timeout.Infinite);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
