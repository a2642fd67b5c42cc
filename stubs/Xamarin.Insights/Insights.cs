// Stand-in for the Xamarin.Insights package (not served here): reports and tracked events are
// written to the log (standard error), one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        /// <summary>
        /// This stub ignores the API key, the context and the unique-identifier flag and only logs
        /// the call, while the real Insights uses the key to identify the app to its service.
        /// </summary>
        public static void Initialize(string apiKey, object appContext, bool ensureUniqueIdentifier)
        {
            Log("Initialize");
        }

        public static void Report(Exception exception, Severity warningLevel = Severity.Warning)
        {
            Report(exception, (IDictionary<string, string>)null, warningLevel);
        }

        public static void Report(Exception exception, string key, string value, Severity warningLevel = Severity.Warning)
        {
            Report(exception, new Dictionary<string, string> { { key, value } }, warningLevel);
        }

        public static void Report(Exception exception, IDictionary<string, string> extraData, Severity warningLevel = Severity.Warning)
        {
            string what = exception == null ? "(no exception)" : exception.GetType().FullName + ": " + exception.Message;
            Log("Report " + warningLevel + " " + what + Format(extraData));
        }

        public static void Track(string trackIdentifier, IDictionary<string, string> table = null)
        {
            Log("Track " + trackIdentifier + Format(table));
        }

        public static ITrackHandle TrackTime(string identifier, IDictionary<string, string> table = null)
        {
            return new TrackHandle(identifier, table);
        }

        internal static string Format(IDictionary<string, string> data)
        {
            if (data == null || data.Count == 0)
            {
                return "";
            }
            return " {" + string.Join(", ", data.Select(pair => pair.Key + "=" + pair.Value)) + "}";
        }

        internal static void Log(string message)
        {
            Console.Error.WriteLine("[Insights] " + message.Replace("\r", " ").Replace("\n", " "));
        }
    }
}
