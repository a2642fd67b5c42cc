/*
 * A history log holding header timestamp and status and a list of entries, each with a title and a
 * string dictionary of fields.
 */
using PrideFen.Core.Managers;
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class HistoryLog
    {
        public string HeaderTimeStamp;
        public string HeaderStatus;
        public List<HistoryLogEntry> Fields;

        public HistoryLog()
        {
            // Starts with an empty list, so Fields is not null after construction.
            Fields = new List<HistoryLogEntry>();
        }
    }

    public class HistoryLogEntry
    {
        private string _title;
        public Dictionary<string, string> Fields;

        public string Title
        {
            get
            {
                // Every read scans the session's e-forms; SessionManager.Session and its Eforms
                // list must be non-null or the foreach throws.
                foreach (var form in SessionManager.Session.Eforms)
                {
                    // A stored title equal to a form's ProcessId shows as that form's Name;
                    // otherwise the stored value comes back unchanged.
                    if (form.ProcessId == _title)
                        return form.Name;
                }

                return _title;
            }

            set { _title = value; }
        }
    }
}
