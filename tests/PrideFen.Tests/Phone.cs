using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrideFen.Device;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// Tests that start the app on the device share the one Android host of the process, so they run one at a time.
    /// </summary>
    [CollectionDefinition("device", DisableParallelization = true)]
    public class DeviceCollection
    {
    }

    /// <summary>
    /// A phone with its own data folder, and the server stand-in on the address the app is pointed at. The server runs
    /// as its own process, so that only the app's work counts when the device waits for it to settle.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pridefen-phone-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;

        public Phone(bool pWithServer = true)
        {
            Environment.SetEnvironmentVariable("PRIDEFEN_ENDPOINT", "QA");
            Environment.SetEnvironmentVariable("PRIDEFEN_QA_IP", "127.0.0.1");
            if (pWithServer)
            {
                var start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "PrideFen.Server"))
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                };
                start.Environment["PRIDEFEN_SERVER_DATA"] = ServerDir;
                _server = Process.Start(start);
                _server.OutputDataReceived += (s, e) =>
                {
                    lock (ServerLog)
                    {
                        ServerLog.Add(e.Data);
                    }
                };
                _server.BeginOutputReadLine();
                WaitForPort();
            }
        }

        public string ServerDir => Path.Combine(_dir, "server");

        /// <summary>
        /// The phone's data folder.
        /// </summary>
        public string DeviceDir => Path.Combine(_dir, "device");

        /// <summary>
        /// What the server printed (its "[server] ..." lines).
        /// </summary>
        private List<string> ServerLog { get; } = new List<string>();

        /// <summary>
        /// The lines the server printed so far, taken under the log's lock.
        /// </summary>
        public List<string> ServerLines()
        {
            lock (ServerLog)
            {
                return ServerLog.Where(l => l != null).ToList();
            }
        }

        /// <summary>
        /// The sessions the server keeps (its sessions.json).
        /// </summary>
        public JArray ServerSessions => Read("sessions.json") as JArray ?? new JArray();

        /// <summary>
        /// The passwords the users changed on the server (its passwords.json).
        /// </summary>
        public JObject ServerPasswords => Read("passwords.json") as JObject ?? new JObject();

        /// <summary>
        /// The records of the submissions the server stored (one .json beside each uploaded zip).
        /// </summary>
        public List<JObject> ServerSubmissions
        {
            get
            {
                var folder = Path.Combine(ServerDir, "submissions");
                var records = new List<JObject>();
                if (Directory.Exists(folder))
                {
                    foreach (var file in Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories))
                    {
                        records.Add(JObject.Parse(File.ReadAllText(file)));
                    }
                }
                return records;
            }
        }

        /// <summary>
        /// Gives a user one more e-form on the server, as its assignments.json does.
        /// </summary>
        public void Assign(string pUser, string pFormId)
        {
            Directory.CreateDirectory(ServerDir);
            File.WriteAllText(Path.Combine(ServerDir, "assignments.json"), new JObject { [pUser] = new JArray(pFormId) }.ToString());
        }

        private JToken Read(string pName)
        {
            var path = Path.Combine(ServerDir, pName);
            return File.Exists(path) ? JToken.Parse(File.ReadAllText(path)) : null;
        }

        private static void WaitForPort()
        {
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", 8089))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("the server did not start");
        }

        /// <summary>
        /// Starts the app, allowing the permissions it asks for on its first start.
        /// </summary>
        public AppProcess Start()
        {
            var app = AppProcess.Start(DeviceDir);
            if (app.StartScreen.Contains("dialog: \"Allow PrideFen"))
            {
                app.Execute("dialog positive");
            }
            return app;
        }

        /// <summary>
        /// Logs in from the login screen and leaves the tutorial shown on a user's first login.
        /// </summary>
        public static string LogIn(AppProcess pApp, string pUser, string pPassword)
        {
            pApp.Execute("type username_edit_text " + pUser);
            pApp.Execute("type password_edit_text " + pPassword);
            var screen = pApp.Execute("tap LoginButton");
            if (screen.Contains("TutorialSkipButton"))
            {
                screen = pApp.Execute("tap TutorialSkipButton");
            }
            return screen;
        }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Kill(true);
                _server.WaitForExit();
            }
        }
    }
}
