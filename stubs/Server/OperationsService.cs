// Stand-in for the app's backend: the operations service (/MobileService.svc/json/...): each
// user's operations and e-form definitions, the upload endpoints and the uploads themselves,
// freemium reports, profile and photo, icons, best practices and push registrations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public partial class Handlers
    {
        /// <summary>
        /// C9: GET Operations → the user's e-forms (zone 8, ordered), then history (zone 9) and
        /// notifications (zone 10, with its document operations as children).
        /// </summary>
        public async Task Operations(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            var operations = new JArray();
            lock (State.Gate)
            {
                int order = 0;
                foreach (JObject form in State.FormsOf(user))
                {
                    order++;
                    string id = (string)form["ID"];
                    operations.Add(new JObject
                    {
                        ["Id"] = id,
                        ["ConcreteOperationID"] = id,
                        ["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/EForm/" + Uri.EscapeDataString(id))),
                        ["Name"] = (string)form["Name"],
                        ["Description"] = (string)form["Name"],
                        ["OperationType"] = new JObject { ["ID"] = 1, ["Name"] = "EForm" },
                        ["OperationZoneID"] = 8,
                        ["Order"] = form["Order"] != null ? (int)form["Order"] : order,
                        ["IconUrl"] = Wire.Service(pContext, "/Icon/" + Uri.EscapeDataString(id)),
                        ["Enable"] = true,
                        ["Misc"] = new JObject()
                    });
                }
                if (user.History)
                {
                    operations.Add(new JObject
                    {
                        ["Id"] = "History",
                        ["ConcreteOperationID"] = "History",
                        ["ConcreteOperationEndPoint"] = Wire.EndPoint(Wire.Service(pContext, "/History")),
                        ["Name"] = "History",
                        ["Description"] = "History",
                        ["OperationType"] = new JObject { ["ID"] = 9, ["Name"] = "HistoryLog" },
                        ["OperationZoneID"] = 9,
                        ["Order"] = 900,
                        ["IconUrl"] = Wire.Service(pContext, "/Icon/History"),
                        ["Enable"] = true,
                        ["Misc"] = new JObject()
                    });
                }
                if (user.Notifications)
                {
                    var notifications = NotificationOperation(pContext);
                    notifications["Childs"] = DocumentOperations(pContext);
                    operations.Add(notifications);
                }
            }
            await Wire.Send(pContext, operations);
        }

        /// <summary>
        /// C10: GET EForm/{id} → the definition, with ID equal to the operation's id.
        /// </summary>
        public async Task EForm(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            JObject form = AssignedForm(user, Wire.Route(pContext, "id"));
            if (form == null)
            {
                await Wire.Error(pContext, 404, "This form is not assigned to you.");
                return;
            }
            await Wire.Send(pContext, EForms.ForClient(pContext, form));
        }

        private JObject AssignedForm(UserRecord pUser, string pId)
        {
            lock (State.Gate)
            {
                return State.FormsOf(pUser).FirstOrDefault(f => string.Equals((string)f["ID"], pId, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// POST EForm/{id}/Submit, the e-form's own endpoint, which serves two calls told apart by
        /// the body: C11 {OperationIds} → the upload endpoint of each id the user may submit,
        /// and C19 {Username, EformType, ..} → a freemium report, logged.
        /// </summary>
        public async Task EFormEndpoint(HttpContext pContext)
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
            JToken operationIds = Wire.Find(body, "OperationIds");
            if (operationIds != null)
            {
                var endpoints = new JArray();
                foreach (string id in Wire.Strings(operationIds))
                {
                    if (AssignedForm(user, id) == null)
                    {
                        continue;
                    }
                    JObject endpoint = Wire.EndPoint(Wire.Service(pContext, "/EForm/" + Uri.EscapeDataString(id) + "/Upload"));
                    endpoints.Add(new JObject
                    {
                        ["Key"] = id,
                        ["Value"] = endpoint,
                        ["OperationId"] = id,
                        ["EndPoint"] = endpoint.DeepClone()
                    });
                }
                await Wire.Send(pContext, endpoints);
                return;
            }
            if (Wire.Find(body, "EformType") != null)
            {
                var report = new JObject
                {
                    ["ReceivedAt"] = DateTime.UtcNow,
                    ["UserName"] = user.UserName,
                    ["Username"] = Wire.Str(Wire.Find(body, "Username")),
                    ["EformType"] = Wire.Str(Wire.Find(body, "EformType")),
                    ["EformDescription"] = Wire.Str(Wire.Find(body, "EformDescription")),
                    ["IntentAppSent"] = Wire.Str(Wire.Find(body, "IntentAppSent")),
                    ["SuccessOrErrorStatus"] = Wire.Str(Wire.Find(body, "SuccessOrErrorStatus"))
                };
                lock (State.Gate)
                {
                    State.FreemiumReports.Add(report);
                    State.AppendLog("freemium-reports", report);
                }
                Console.WriteLine("[server] freemium report from " + user.UserName + " for " + (string)report["EformType"]);
                await Wire.SendText(pContext, "true");
                return;
            }
            await Wire.Error(pContext, 400, "Expected OperationIds or EformType.");
        }

        /// <summary>
        /// C12: POST EForm/{id}/Upload, the zip as the raw body (chunked, sent as
        /// x-www-form-urlencoded) or as the first file of a multipart form, with the Vellabex-*
        /// headers. Stored, checked, and answered 200.
        /// </summary>
        public async Task Upload(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            string id = Wire.Route(pContext, "id");
            JObject form = AssignedForm(user, id);
            if (form == null)
            {
                await Wire.Error(pContext, 403, "This form is not assigned to you.");
                return;
            }
            byte[] zip;
            if (pContext.Request.HasFormContentType && (pContext.Request.ContentType ?? "").StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                var files = (await pContext.Request.ReadFormAsync()).Files;
                zip = new byte[0];
                if (files.Count > 0)
                {
                    using (var buffer = new MemoryStream())
                    {
                        await files[0].CopyToAsync(buffer);
                        zip = buffer.ToArray();
                    }
                }
            }
            else
            {
                using (var buffer = new MemoryStream())
                {
                    await pContext.Request.Body.CopyToAsync(buffer);
                    zip = buffer.ToArray();
                }
            }
            if (zip.Length == 0)
            {
                await Wire.Error(pContext, 400, "The submission is empty.");
                return;
            }
            var headers = pContext.Request.Headers
                    .Where(h => h.Key.StartsWith("Vellabex-", StringComparison.OrdinalIgnoreCase) && !h.Key.Equals("Vellabex-SessionToken", StringComparison.OrdinalIgnoreCase))
                    .ToDictionary(h => h.Key, h => h.Value.ToString(), StringComparer.OrdinalIgnoreCase);
            string fileName;
            headers.TryGetValue("Vellabex-DocumentFileName", out fileName);
            string createdText;
            headers.TryGetValue("Vellabex-DocumentCreationDate", out createdText);
            string initiatedText;
            headers.TryGetValue("Vellabex-DocumentInitiationDate", out initiatedText);
            string encrypted;
            headers.TryGetValue("Vellabex-UseEncryption", out encrypted);
            var record = new SubmissionRecord
            {
                UserName = user.UserName,
                OperationId = (string)form["ID"],
                FileName = string.IsNullOrWhiteSpace(fileName) ? Guid.NewGuid().ToString() : fileName.Trim(),
                ProcessId = (string)form["ProcessId"],
                CreatedAt = Wire.Date(createdText) ?? DateTime.UtcNow,
                InitiatedAt = Wire.Date(initiatedText),
                ReceivedAt = DateTime.UtcNow,
                Encrypted = string.Equals(encrypted, "True", StringComparison.OrdinalIgnoreCase),
                Headers = headers
            };
            EForms.Evaluate(State, record, zip, form);
            lock (State.Gate)
            {
                State.SaveSubmission(record, zip);
            }
            Console.WriteLine("[server] submission " + record.FileName + " of " + record.OperationId + " from " + user.UserName
                    + ": state " + record.State.ToString(CultureInfo.InvariantCulture) + " (" + record.Reason + ")");
            await Wire.Send(pContext, new JObject
            {
                ["DocumentFileName"] = record.FileName,
                ["State"] = record.State,
                ["Reason"] = record.Reason
            });
        }

        /// <summary>
        /// C20: POST UpdateProfile {Id, Name, Email, PhoneNumber, Country, Region, Language} →
        /// the same fields as now kept.
        /// </summary>
        public async Task UpdateProfile(HttpContext pContext)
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
            string id = Wire.Str(Wire.Find(body, "Id"));
            if (!string.IsNullOrEmpty(id) && id != user.Id)
            {
                await Wire.Error(pContext, 403, "You can only change your own profile.");
                return;
            }
            JObject profile;
            lock (State.Gate)
            {
                user.Nome = Wire.Str(Wire.Find(body, "Name")) ?? user.Nome;
                user.Email = Wire.Str(Wire.Find(body, "Email")) ?? user.Email;
                user.MobileNumber = Wire.Str(Wire.Find(body, "PhoneNumber")) ?? user.MobileNumber;
                user.Country = Wire.Str(Wire.Find(body, "Country")) ?? user.Country;
                user.Region = Wire.Str(Wire.Find(body, "Region")) ?? user.Region;
                string language = Wire.Str(Wire.Find(body, "Language"));
                if (!string.IsNullOrWhiteSpace(language))
                {
                    user.Culture = language;
                }
                profile = new JObject
                {
                    ["Id"] = user.Id,
                    ["Name"] = user.Nome,
                    ["Email"] = user.Email,
                    ["PhoneNumber"] = user.MobileNumber,
                    ["Country"] = user.Country,
                    ["Region"] = user.Region,
                    ["Language"] = user.Culture
                };
            }
            await Wire.Send(pContext, profile);
        }

        /// <summary>C21: POST UpdateImageUI {UserId, Image (base64), ImageType}.</summary>
        public async Task UpdatePhoto(HttpContext pContext)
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
            string type = Wire.Str(Wire.Find(body, "ImageType"));
            string userId = Wire.Str(Wire.Find(body, "UserId"));
            if (type != "image/png" && type != "image/jpeg")
            {
                await Wire.Error(pContext, 400, "The photo must be a PNG or a JPEG image.");
                return;
            }
            if (!string.IsNullOrEmpty(userId) && userId != user.Id)
            {
                await Wire.Error(pContext, 403, "You can only change your own photo.");
                return;
            }
            byte[] image;
            try
            {
                image = Convert.FromBase64String(Wire.Str(Wire.Find(body, "Image")) ?? "");
            }
            catch (FormatException)
            {
                image = new byte[0];
            }
            if (image.Length == 0)
            {
                await Wire.Error(pContext, 400, "The photo is missing or not base64.");
                return;
            }
            lock (State.Gate)
            {
                user.Photo = image;
                user.PhotoMimeType = type;
            }
            await Wire.SendText(pContext, "true");
        }

        /// <summary>C30: GET Photo/{userId} → the uploaded photo, else a plain one.</summary>
        public async Task Photo(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            UserRecord owner;
            lock (State.Gate)
            {
                owner = State.FindUserById(Wire.Route(pContext, "id"));
            }
            if (owner == null)
            {
                await Wire.Error(pContext, 404, "No such user.");
                return;
            }
            pContext.Response.ContentType = owner.Photo != null ? owner.PhotoMimeType : "image/png";
            byte[] bytes = owner.Photo ?? Png.Solid(128, Png.ColourFor(owner.UserName));
            await pContext.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        /// <summary>C30: GET Icon/{operationId} → the operation's icon.</summary>
        public async Task Icon(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            string id = Wire.Route(pContext, "id");
            string colour;
            lock (State.Gate)
            {
                JObject form = State.FindForm(id);
                colour = form != null && form["IconColor"] != null ? (string)form["IconColor"] : Png.ColourFor(id);
            }
            byte[] bytes = Png.Solid(96, colour);
            pContext.Response.ContentType = "image/png";
            await pContext.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// C22: GET BestPractices → [{Id, Title, Message, Url, IsActive}], each Url a page of this
        /// server.
        /// </summary>
        public async Task BestPractices(HttpContext pContext)
        {
            UserRecord user = await Authorize(pContext);
            if (user == null)
            {
                return;
            }
            var list = new JArray();
            lock (State.Gate)
            {
                foreach (JObject entry in State.BestPractices.OfType<JObject>())
                {
                    string id = (string)entry["Id"];
                    list.Add(new JObject
                    {
                        ["Id"] = id,
                        ["Title"] = (string)entry["Title"],
                        ["Message"] = (string)entry["Message"],
                        ["Url"] = Wire.Service(pContext, "/Training/" + Uri.EscapeDataString(id)),
                        ["IsActive"] = entry["IsActive"] == null || (bool)entry["IsActive"]
                    });
                }
            }
            await Wire.Send(pContext, list);
        }

        /// <summary>
        /// GET Training/{id}: the page a best practice links to (opened in a browser, which sends
        /// no session token, so it is public).
        /// </summary>
        public async Task Training(HttpContext pContext)
        {
            string id = Wire.Route(pContext, "id");
            JObject entry;
            lock (State.Gate)
            {
                entry = State.BestPractices.OfType<JObject>().FirstOrDefault(e => (string)e["Id"] == id);
            }
            if (entry == null)
            {
                await Wire.SendText(pContext, "<html><body><p>No such page.</p></body></html>", 404, "text/html; charset=utf-8");
                return;
            }
            string page = "<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode((string)entry["Title"])
                    + "</title></head><body><h1>" + WebUtility.HtmlEncode((string)entry["Title"]) + "</h1><p>"
                    + WebUtility.HtmlEncode((string)entry["Message"]) + "</p></body></html>";
            await Wire.SendText(pContext, page, 200, "text/html; charset=utf-8");
        }

        /// <summary>
        /// C23: POST Push/Register {RegistrationId, FirebaseToken, AppVersion, UserEnvironment} →
        /// true; kept in an append-only log.
        /// </summary>
        public async Task RegisterPush(HttpContext pContext)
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
            var entry = new JObject
            {
                ["ReceivedAt"] = DateTime.UtcNow,
                ["UserName"] = user.UserName,
                ["RegistrationId"] = Wire.Str(Wire.Find(body, "RegistrationId")),
                ["FirebaseToken"] = Wire.Str(Wire.Find(body, "FirebaseToken")),
                ["AppVersion"] = Wire.Str(Wire.Find(body, "AppVersion"))
            };
            lock (State.Gate)
            {
                State.PushRegistrations.Add(entry);
                State.AppendLog("push-registrations", entry);
            }
            await Wire.SendText(pContext, "true");
        }
    }
}
