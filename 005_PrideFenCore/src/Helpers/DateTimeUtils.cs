using System;

namespace PrideFen.Core.Helpers
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// Whole milliseconds from start to now, in local time as the callers take start from
        /// DateTime.Now. A start in the future gives a negative value.
        /// </summary>
        public static long ElapsedTimeInMilliseconds(DateTime start)
        {
            return (long)(DateTime.Now - start).TotalMilliseconds;
        }
    }
}
