// Stand-in for the app's backend: documents and the notifications about them. A document has a
// numeric state and an audit trail; the document operations say, with a rule such as
// "state==1||state==4", on which states they apply, and the change operation moves a document
// with a transformation such as "state=2".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public partial class Handlers
    {
        private static readonly Regex Condition = new Regex(@"^\s*state\s*(==|!=|>=|<=|>|<)\s*(\d+)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Transformation = new Regex(@"^\s*state\s*=\s*(\d+)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// True when the rule admits the state. A rule is conditions joined by "&amp;&amp;", and
        /// such groups joined by "||"; an empty rule admits every state.
        /// </summary>
        public static bool RuleAllows(string pRule, long pState)
        {
            if (string.IsNullOrWhiteSpace(pRule))
            {
                return true;
            }
            foreach (string alternative in pRule.Split(new[] { "||" }, StringSplitOptions.None))
            {
                bool all = true;
                foreach (string part in alternative.Split(new[] { "&&" }, StringSplitOptions.None))
                {
                    Match match = Condition.Match(part);
                    if (!match.Success)
                    {
                        all = false;
                        break;
                    }
                    long value = long.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                    switch (match.Groups[1].Value)
                    {
                        case "==": all &= pState == value; break;
                        case "!=": all &= pState != value; break;
                        case ">=": all &= pState >= value; break;
                        case "<=": all &= pState <= value; break;
                        case ">": all &= pState > value; break;
                        default: all &= pState < value; break;
                    }
                }
                if (all)
                {
                    return true;
                }
            }
            return false;
        }

        private JObject NotificationOperation(HttpContext pContext)
        {
            return new JObject
            {
                ["Id"] = "Notifications",
                ["ConcreteOperationID"] = "Notifications",
                ["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Notifications")),
                ["Name"] = "Notifications",
                ["Description"] = "Notifications",
                ["OperationType"] = new JObject { ["ID"] = 10, ["Name"] = "NotificationList" },
                ["OperationZoneID"] = 10,
                ["Order"] = 901,
                ["IconUrl"] = Wire.Service(pContext, "/Icon/Notifications"),
                ["Enable"] = true,
                ["Misc"] = new JObject()
            };
        }

        /// <summary>
        /// The change-workflow and view operations, "__type" first, as children of the
        /// notifications operation.
        /// </summary>
        private JArray DocumentOperations(HttpContext pContext)
        {
            var children = new JArray();
            foreach (ChangeOperation change in State.Documents.ChangeOperations)
            {
                children.Add(new JObject
                {
                    ["__type"] = EForms.TypeName("VellabexOpMobileChangeDocumentWorkflowViewModel"),
                    ["Id"] = change.Id,
                    ["Name"] = change.Name,
                    ["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Documents/Change/" + Uri.EscapeDataString(change.Id))),
                    ["Enable"] = true,
                    ["AcceptanceRules"] = change.AcceptanceRules,
                    ["AcceptMobileChangeDocument"] = new JObject { ["RulesModification"] = change.Accept },
                    ["RejectMobileChangeDocument"] = new JObject { ["RulesModification"] = change.Reject }
                });
            }
            foreach (ViewOperation view in State.Documents.ViewOperations)
            {
                children.Add(new JObject
                {
                    ["__type"] = EForms.TypeName("VellabexOpMobileViewDocumentViewModel"),
                    ["Id"] = view.Id,
                    ["Name"] = view.Name,
                    ["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Documents/View/" + Uri.EscapeDataString(view.Id))),
                    ["Enable"] = true,
                    ["ShowAuditTrail"] = view.ShowAuditTrail,
                    ["ViewableFields"] = new JArray(view.ViewableFields.Select(f => new JObject { ["Label"] = f.Label, ["FieldId"] = f.FieldId })),
                    ["AcceptanceRules"] = view.AcceptanceRules,
                    ["DocumentMetadataEndpoint"] = Wire.EndPoint(Wire.Service(pContext, "/Documents/Metadata"))
                });
            }
            return children;
        }

        private DocumentRecord DocumentFor(UserRecord pUser, string pGuid)
        {
            return State.Documents.Documents.FirstOrDefault(d => string.Equals(d.Guid, pGuid, StringComparison.OrdinalIgnoreCase)
                    && d.Users.Any(u => string.Equals(u, pUser.UserName, StringComparison.OrdinalIgnoreCase)));
        }

        private static JObject DocumentId(DocumentRecord pDocument)
        {
            return new JObject
            {
                ["DocumentGuid"] = pDocument.Guid,
                ["DocumentProcessGuid"] = pDocument.ProcessGuid,
                ["DocumentSecureLocation"] = pDocument.SecureLocation
            };
        }

        private static JArray Localized(Dictionary<string, string> pTexts)
        {
            return new JArray(pTexts.Select(t => new JObject { ["Key"] = t.Key.Replace("-", ""), ["Value"] = t.Value }));
        }

        /// <summary>
        /// C24: POST Notifications → the notification-list operation with its list and search
        /// endpoints and the metadata fields of each process.
        /// </summary>
        public async Task NotificationList(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JObject operation;
            lock (State.Gate)
            {
                operation = NotificationOperation(pContext);
                operation["NotificationListEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Notifications/List/{0}"));
                operation["SearchDocumentsEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/Documents/Search"));
                operation["ProcessesMetadata"] = State.Documents.ProcessesMetadata.DeepClone();
            }
            await Wire.Send(pContext, operation);
        }

        /// <summary>C25: GET Notifications/List/{userName} → the user's open notifications.</summary>
        public async Task Notifications(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            string named = Wire.Route(pContext, "user");
            if (!string.Equals(named, user.UserName, StringComparison.OrdinalIgnoreCase))
            {
                await Wire.Error(pContext, 403, "These are not your notifications.");
                return;
            }
            var list = new JArray();
            lock (State.Gate)
            {
                var open = State.Documents.Notifications
                        .Where(n => n.Open && string.Equals(n.UserName, user.UserName, StringComparison.OrdinalIgnoreCase))
                        .OrderByDescending(n => n.CreationDate);
                foreach (NotificationRecord notification in open)
                {
                    DocumentRecord document = DocumentFor(user, notification.DocumentGuid);
                    if (document == null)
                    {
                        continue;
                    }
                    list.Add(new JObject
                    {
                        ["Id"] = notification.Id,
                        ["Tags"] = new JArray("user_" + user.UserName),
                        ["Title"] = Localized(notification.Title),
                        ["Message"] = Localized(notification.Message),
                        ["CreationDate"] = notification.CreationDate,
                        ["NavigationLink"] = notification.NavigationLink,
                        ["DocumentId"] = DocumentId(document),
                        ["FieldsToAmend"] = new JArray(notification.FieldsToAmend),
                        ["EformId"] = notification.EformId
                    });
                }
            }
            await Wire.Send(pContext, list);
        }

        /// <summary>
        /// C26: POST Documents/Search {pSearchDocumentsRequest: [{DocId, ConnectionString,
        /// LabelIds}], pOperationsDocumentAccessRules: [{OperationId, AccessRule}]} → for each
        /// document, the asked labels and the operations whose rule admits its state.
        /// </summary>
        public async Task SearchDocuments(HttpContext pContext)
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
            var requests = Wire.Find(body, "pSearchDocumentsRequest") as JArray ?? new JArray();
            var rules = Wire.Find(body, "pOperationsDocumentAccessRules") as JArray ?? new JArray();
            var result = new JArray();
            lock (State.Gate)
            {
                foreach (JObject request in requests.OfType<JObject>())
                {
                    DocumentRecord document = DocumentFor(user, Wire.Str(Wire.Member(request, "DocId")));
                    if (document == null)
                    {
                        continue;
                    }
                    var labels = new JArray();
                    foreach (int labelId in Wire.Ints(Wire.Member(request, "LabelIds")).Distinct())
                    {
                        DocumentField field = document.Fields.FirstOrDefault(f => f.FieldId == labelId);
                        if (field != null)
                        {
                            labels.Add(new JObject { ["Id"] = field.FieldId, ["Content"] = string.Join(", ", field.Values) });
                        }
                    }
                    var allowed = new JArray();
                    foreach (JObject rule in rules.OfType<JObject>())
                    {
                        if (RuleAllows(Wire.Str(Wire.Member(rule, "AccessRule")), document.State))
                        {
                            allowed.Add(new JObject { ["OperationId"] = Wire.Str(Wire.Member(rule, "OperationId")) });
                        }
                    }
                    result.Add(new JObject { ["DocId"] = document.Guid, ["AccessablesOperation"] = allowed, ["Labels"] = labels });
                }
            }
            await Wire.Send(pContext, result);
        }

        /// <summary>
        /// C27: POST Documents/View/{operationId} {pSearchDocumentRequest: {DocId,
        /// ConnectionString, LabelIds}, pLoadAuditTrail} → the document: header, asked data and,
        /// when asked, its audit trail.
        /// </summary>
        public async Task ViewDocument(HttpContext pContext)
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
            JToken request = Wire.Find(body, "pSearchDocumentRequest") ?? body;
            JObject result = null;
            lock (State.Gate)
            {
                DocumentRecord document = DocumentFor(user, Wire.Str(Wire.Member(request, "DocId")));
                ViewOperation view = State.Documents.ViewOperations.FirstOrDefault(v => v.Id == Wire.Route(pContext, "op"));
                if (document != null && view != null && RuleAllows(view.AcceptanceRules, document.State))
                {
                    List<int> labelIds = Wire.Ints(Wire.Member(request, "LabelIds"));
                    bool audit = string.Equals(Wire.Str(Wire.Find(body, "pLoadAuditTrail")), "True", StringComparison.OrdinalIgnoreCase);
                    result = new JObject
                    {
                        ["Header"] = new JObject
                        {
                            ["DocumentId"] = DocumentId(document),
                            ["TemplateId"] = document.TemplateId,
                            ["State"] = document.State,
                            ["CreateDateTime"] = document.CreatedAt
                        },
                        ["_Data"] = new JArray(document.Fields.Where(f => labelIds.Count == 0 || labelIds.Contains(f.FieldId))
                                .Select(f => new JObject { ["FieldId"] = f.FieldId, ["Label"] = f.Label, ["Values"] = new JArray(f.Values) })),
                        ["_AuditTrail"] = audit
                                ? new JArray(document.AuditTrail.Select(a => new JObject { ["Status"] = a.Status, ["Date"] = a.Date, ["User"] = a.User }))
                                : new JArray()
                    };
                }
            }
            if (result == null)
            {
                await Wire.Error(pContext, 404, "This document cannot be shown.");
                return;
            }
            await Wire.Send(pContext, result);
        }

        /// <summary>
        /// C28: GET Documents/Metadata?pDocumentGuid=.. (secure location in the
        /// Vellabex-DestinationConnectionString header) → the document's values labelled with the
        /// keywords of the form fields they fill.
        /// </summary>
        public async Task DocumentMetadata(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            string location = pContext.Request.Headers["Vellabex-DestinationConnectionString"];
            JArray result = null;
            lock (State.Gate)
            {
                DocumentRecord document = DocumentFor(user, pContext.Request.Query["pDocumentGuid"]);
                if (document != null && (string.IsNullOrEmpty(location) || location == document.SecureLocation))
                {
                    result = new JArray(document.Fields.Select(f => new JObject
                    {
                        ["FieldId"] = f.FieldId,
                        ["Label"] = string.IsNullOrEmpty(f.Keyword) ? f.Label : f.Keyword,
                        ["Values"] = new JArray(f.Values)
                    }));
                }
            }
            if (result == null)
            {
                await Wire.Error(pContext, 404, "There is no such document.");
                return;
            }
            await Wire.Send(pContext, result);
        }

        /// <summary>
        /// C29: POST Documents/Change/{operationId} {pDestinationDatabase, pDocumentGuid,
        /// pTransformation, pUserName} → true once the document has moved (audit entry added, its
        /// notifications closed); false when the operation does not apply to its state or the
        /// transformation is not one of the operation's.
        /// </summary>
        public async Task ChangeDocument(HttpContext pContext)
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
            string transformation = Wire.Str(Wire.Find(body, "pTransformation"));
            string location = Wire.Str(Wire.Find(body, "pDestinationDatabase"));
            bool changed = false;
            string detail;
            lock (State.Gate)
            {
                ChangeOperation change = State.Documents.ChangeOperations.FirstOrDefault(c => c.Id == Wire.Route(pContext, "op"));
                DocumentRecord document = DocumentFor(user, Wire.Str(Wire.Find(body, "pDocumentGuid")));
                Match target = Transformation.Match(transformation ?? "");
                if (change == null || document == null)
                {
                    detail = "no such operation or document";
                }
                else if (!string.IsNullOrEmpty(location) && location != document.SecureLocation)
                {
                    detail = "wrong location";
                }
                else if (!RuleAllows(change.AcceptanceRules, document.State))
                {
                    detail = "rule '" + change.AcceptanceRules + "' does not admit state " + document.State.ToString(CultureInfo.InvariantCulture);
                }
                else if (!target.Success || (transformation != change.Accept && transformation != change.Reject))
                {
                    detail = "transformation '" + transformation + "' is not one of the operation's";
                }
                else
                {
                    document.State = long.Parse(target.Groups[1].Value, CultureInfo.InvariantCulture);
                    document.AuditTrail.Add(new AuditEntry
                    {
                        Status = State.DocumentStateName(document.State),
                        Date = DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                        User = user.UserName
                    });
                    foreach (NotificationRecord notification in State.Documents.Notifications.Where(n => n.DocumentGuid == document.Guid))
                    {
                        notification.Open = false;
                    }
                    changed = true;
                    detail = "now " + State.DocumentStateName(document.State);
                }
            }
            Console.WriteLine("[server] document change by " + user.UserName + ": " + (changed ? "done, " : "refused, ") + detail);
            await Wire.SendText(pContext, changed ? "true" : "false");
        }
    }
}
