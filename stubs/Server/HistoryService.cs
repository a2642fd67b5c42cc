// Stand-in for the app's backend: the submission history, computed from the stored submissions
// when asked. A chart's context (which forms, which period) is in its URL; dates, processes and
// states found in the request body take precedence when present.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public partial class Handlers
    {
        private class ChartScope
        {
            public string Id;
            public string Name;
            public List<string> Processes;
            public DateTime Start;
            public DateTime End;
        }

        private List<int> ValidStates()
        {
            return new List<int> { 2 };
        }

        private List<int> ProcessingStates()
        {
            return new List<int> { 1 };
        }

        private List<int> InvalidStates()
        {
            return State.Settings.SubmissionStates.Keys
                    .Select(k => int.Parse(k, CultureInfo.InvariantCulture))
                    .Where(s => s > 2).OrderBy(s => s).ToList();
        }

        /// <summary>
        /// A chart id is "{all|formId}.{week|month}"; null when it names nothing the user has.
        /// </summary>
        private ChartScope Scope(UserRecord pUser, string pChartId)
        {
            if (string.IsNullOrEmpty(pChartId) || pChartId.LastIndexOf('.') <= 0)
            {
                return null;
            }
            string key = pChartId.Substring(0, pChartId.LastIndexOf('.'));
            string period = pChartId.Substring(pChartId.LastIndexOf('.') + 1);
            List<JObject> forms = State.FormsOf(pUser);
            if (key != "all")
            {
                forms = forms.Where(f => string.Equals((string)f["ID"], key, StringComparison.OrdinalIgnoreCase)).ToList();
                if (forms.Count == 0)
                {
                    return null;
                }
            }
            DateTime today = DateTime.UtcNow.Date;
            DateTime start;
            DateTime end;
            string name;
            if (period == "week")
            {
                int back = ((int)today.DayOfWeek - State.Settings.StartOfWeek + 7) % 7;
                start = today.AddDays(-back);
                end = start.AddDays(7);
                name = "This week";
            }
            else if (period == "month")
            {
                start = new DateTime(today.Year, today.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                end = start.AddMonths(1);
                name = "This month";
            }
            else
            {
                return null;
            }
            return new ChartScope
            {
                Id = pChartId,
                Name = name,
                Processes = forms.Select(f => (string)f["ProcessId"]).ToList(),
                Start = DateTime.SpecifyKind(start, DateTimeKind.Utc),
                End = DateTime.SpecifyKind(end.AddSeconds(-1), DateTimeKind.Utc)
            };
        }

        /// <summary>
        /// The body's own processes and dates, when it has them, replace the URL's.
        /// </summary>
        private static void ApplyBody(ChartScope pScope, JToken pBody)
        {
            List<string> processes = Wire.Strings(Wire.Find(pBody, "Processes", "ProcessIds"));
            if (processes.Count > 0)
            {
                pScope.Processes = processes;
            }
            DateTime? start = Wire.Date(Wire.Find(pBody, "Start", "StartDate"));
            DateTime? end = Wire.Date(Wire.Find(pBody, "End", "EndDate"));
            if (start.HasValue)
            {
                pScope.Start = start.Value;
            }
            if (end.HasValue)
            {
                pScope.End = end.Value;
            }
        }

        private List<SubmissionRecord> SubmissionsIn(UserRecord pUser, ChartScope pScope)
        {
            return State.Submissions
                    .Where(s => string.Equals(s.UserName, pUser.UserName, StringComparison.OrdinalIgnoreCase))
                    .Where(s => pScope.Processes.Any(p => string.Equals(p, s.ProcessId, StringComparison.OrdinalIgnoreCase)))
                    .Where(s => s.CreatedAt >= pScope.Start && s.CreatedAt <= pScope.End)
                    .ToList();
        }

        private JObject Chart(HttpContext pContext, ChartScope pScope)
        {
            return new JObject
            {
                ["Name"] = pScope.Name,
                ["Endpoint"] = Wire.EndPoint(Wire.Service(pContext, "/History/Count/" + Uri.EscapeDataString(pScope.Id))),
                ["DestinationAddress"] = "",
                ["StartDate"] = pScope.Start,
                ["EndDate"] = pScope.End,
                ["ValidStates"] = new JArray(ValidStates()),
                ["InvalidStates"] = new JArray(InvalidStates()),
                ["ProcessingStates"] = new JArray(ProcessingStates()),
                ["Processes"] = new JArray(pScope.Processes),
                ["Childs"] = new JArray()
            };
        }

        /// <summary>
        /// C13: POST History → one process for all the user's forms and one per form, each with a
        /// chart for this week and one for this month.
        /// </summary>
        public async Task History(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            var processes = new JArray();
            lock (State.Gate)
            {
                var keys = new List<Tuple<string, string>> { Tuple.Create("all", "All forms") };
                keys.AddRange(State.FormsOf(user).Select(f => Tuple.Create((string)f["ID"], (string)f["Name"])));
                foreach (var key in keys)
                {
                    processes.Add(new JObject
                    {
                        ["Name"] = key.Item2,
                        ["Description"] = key.Item2,
                        ["Childs"] = new JArray(Chart(pContext, Scope(user, key.Item1 + ".week")), Chart(pContext, Scope(user, key.Item1 + ".month")))
                    });
                }
            }
            await Wire.Send(pContext, new JObject
            {
                ["Name"] = "History",
                ["Description"] = "Submissions sent from the app",
                ["Childs"] = processes
            });
        }

        /// <summary>
        /// C14: POST History/Count/{chartId} → OK, NOT OK (with one child per failure reason, each
        /// leading to its list) and PROCESSING.
        /// </summary>
        public async Task CountSubmissions(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JToken body = await Body(pContext);
            if (body == null)
            {
                return;
            }
            JArray result;
            lock (State.Gate)
            {
                ChartScope scope = Scope(user, Wire.Route(pContext, "chart"));
                if (scope == null)
                {
                    result = null;
                }
                else
                {
                    ApplyBody(scope, body);
                    List<int> valid = StatesOr(body, "ValidStates", ValidStates());
                    List<int> invalid = StatesOr(body, "InvalidStates", InvalidStates());
                    List<int> processing = StatesOr(body, "ProcessingStates", ProcessingStates());
                    List<SubmissionRecord> submissions = SubmissionsIn(user, scope);
                    var reasons = new JArray();
                    foreach (int state in invalid)
                    {
                        int count = submissions.Count(s => s.State == state);
                        if (count > 0)
                        {
                            JObject reason = CountEntry(State.StateName(state), count, new List<int> { state }, scope);
                            reason["Endpoint"] = Wire.EndPoint(Wire.Service(pContext, "/History/Submissions/"
                                    + Uri.EscapeDataString(scope.Id) + "/" + state.ToString(CultureInfo.InvariantCulture)));
                            reasons.Add(reason);
                        }
                    }
                    JObject notOk = CountEntry("NOT OK", submissions.Count(s => invalid.Contains(s.State)), invalid, scope);
                    notOk["Childs"] = reasons;
                    result = new JArray(
                            CountEntry("OK", submissions.Count(s => valid.Contains(s.State)), valid, scope),
                            notOk,
                            CountEntry("PROCESSING", submissions.Count(s => processing.Contains(s.State)), processing, scope));
                }
            }
            if (result == null)
            {
                await Wire.Error(pContext, 404, "There is no such chart.");
                return;
            }
            await Wire.Send(pContext, result);
        }

        private static List<int> StatesOr(JToken pBody, string pName, List<int> pDefault)
        {
            List<int> states = Wire.Ints(Wire.Find(pBody, pName));
            return states.Count > 0 ? states : pDefault;
        }

        private static JObject CountEntry(string pTitle, int pTotal, List<int> pStates, ChartScope pScope)
        {
            return new JObject
            {
                ["Title"] = pTitle,
                ["Total"] = pTotal,
                ["States"] = new JArray(pStates),
                ["Processes"] = new JArray(pScope.Processes),
                ["DestinationAddress"] = "",
                ["Endpoint"] = null,
                ["Childs"] = new JArray()
            };
        }

        /// <summary>
        /// C15: POST History/Submissions/{chartId}/{state} → the matching submissions, newest
        /// first: [{Title: processId, Data: [{Key, Value}]}] with the date, the reason and the
        /// fields the form marks UseInLog.
        /// </summary>
        public async Task ListSubmissions(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JToken body = await Body(pContext);
            if (body == null)
            {
                return;
            }
            int state;
            int.TryParse(Wire.Route(pContext, "state"), NumberStyles.Integer, CultureInfo.InvariantCulture, out state);
            var list = new JArray();
            lock (State.Gate)
            {
                ChartScope scope = Scope(user, Wire.Route(pContext, "chart"));
                if (scope != null)
                {
                    ApplyBody(scope, body);
                    foreach (SubmissionRecord submission in SubmissionsIn(user, scope).Where(s => s.State == state).OrderByDescending(s => s.CreatedAt))
                    {
                        list.Add(new JObject { ["Title"] = submission.ProcessId, ["Data"] = LogData(submission) });
                    }
                }
            }
            await Wire.Send(pContext, list);
        }

        private JArray LogData(SubmissionRecord pSubmission)
        {
            var data = new JArray();
            var keys = new HashSet<string>();
            Action<string, string> add = (key, value) =>
            {
                if (keys.Add(key))
                {
                    data.Add(new JObject { ["Key"] = key, ["Value"] = value ?? "" });
                }
            };
            add("Creation Date", pSubmission.CreatedAt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            add("Time", pSubmission.CreatedAt.ToString("HH:mm", CultureInfo.InvariantCulture));
            add("Reason", pSubmission.Reason);
            JObject form = State.FindForm(pSubmission.OperationId);
            if (form != null)
            {
                foreach (JObject field in EForms.Fields(form).Where(f => (bool)f["UseInLog"]))
                {
                    List<string> values;
                    pSubmission.Fields.TryGetValue(EForms.FieldKey(field), out values);
                    add((string)field["Title"], values == null ? "" : string.Join(", ", values));
                }
            }
            return data;
        }
    }
}
