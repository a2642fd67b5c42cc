/*
 * Times named events with Xamarin Insights: starting creates and starts a timer handle kept in a
 * shared static map under the event name, and stopping looks it up, stops it and removes it.
 * Untimed events go straight to Insights.
 */
using System.Collections.Generic;
using Xamarin;

namespace Xlytics
{
    public static class TrackerManager
    {
        public static Dictionary<string, ITrackHandle> TrackedEvents = new Dictionary<string, ITrackHandle>();

        public static void StartTrackingEvent(string eventName, Dictionary<string, string> data = null)
        {
            // Restarting a name drops its earlier handle so that Add below does not throw on a
            // duplicate key.
            if (TrackedEvents.ContainsKey(eventName))
            {
                TrackedEvents.Remove(eventName);
            }

            var handle = Insights.TrackTime(eventName, data);
            handle.Start();

            TrackedEvents.Add(eventName, handle);
        }

        public static void StopTrackingEvent(string eventName)
        {
            // Stopping a name that was never started, or was already stopped, does nothing.
            if (!TrackedEvents.ContainsKey(eventName))
            {
                return;
            }

            TrackedEvents[eventName].Stop();
            TrackedEvents.Remove(eventName);
        }

        public static void TrackEvent(string eventName, Dictionary<string, string> data = null)
        {
            Insights.Track(eventName, data);
        }
    }
}
