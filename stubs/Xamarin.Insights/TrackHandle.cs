// Stand-in for the Xamarin.Insights package (not served here): a timed event, logged when stopped.
using System.Collections.Generic;
using System.Diagnostics;

namespace Xamarin
{
    public interface ITrackHandle
    {
        IDictionary<string, string> Data { get; }

        void Start();
        void Stop();
    }

    internal class TrackHandle : ITrackHandle
    {
        private readonly string identifier;
        private readonly Stopwatch watch = new Stopwatch();
        private readonly Dictionary<string, string> data;

        public TrackHandle(string identifier, IDictionary<string, string> table)
        {
            this.identifier = identifier;
            data = table == null ? new Dictionary<string, string>() : new Dictionary<string, string>(table);
        }

        public IDictionary<string, string> Data
        {
            get { return data; }
        }

        public void Start()
        {
            watch.Restart();
        }

        /// <summary>Logs the time since Start; does nothing when not started.</summary>
        public void Stop()
        {
            if (!watch.IsRunning)
            {
                return;
            }
            watch.Stop();
            Insights.Log("TrackTime " + identifier + " " + watch.ElapsedMilliseconds + " ms" + Insights.Format(data));
        }
    }
}
