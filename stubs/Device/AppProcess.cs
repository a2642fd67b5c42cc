// The app's process on the phone (stand-in for Android starting and killing an app's process): every start runs the
// device program with the app as a process of its own, so nothing carries over from an earlier start but the data
// folder, as on a phone. Tests drive the app through it, by the same commands a user types.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PrideFen.Device
{
    public sealed class AppProcess : IDisposable
    {
        private readonly Process _process;

        public string StartScreen { get; }

        private AppProcess(string pDataDir)
        {
            var start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "PrideFen.Device"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                StandardOutputEncoding = Encoding.UTF8
            };
            start.Environment["PRIDEFEN_DEVICE_DATA"] = pDataDir;
            _process = Process.Start(start);
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginErrorReadLine();
            StartScreen = ReadAnswer();
        }

        /// <summary>
        /// Starts the app as a new process on the phone whose data folder is pDataDir.
        /// </summary>
        public static AppProcess Start(string pDataDir)
        {
            return new AppProcess(pDataDir);
        }

        /// <summary>
        /// Types one command line and returns the device's answer.
        /// </summary>
        public string Execute(string pLine)
        {
            _process.StandardInput.WriteLine(pLine);
            _process.StandardInput.Flush();
            return ReadAnswer();
        }

        public string Screen()
        {
            return Execute("screen");
        }

        /// <summary>
        /// An answer ends with an empty line.
        /// </summary>
        private string ReadAnswer()
        {
            var answer = new StringBuilder();
            string line;
            while ((line = _process.StandardOutput.ReadLine()) != null && line.Length > 0)
            {
                answer.AppendLine(line);
            }
            return answer.ToString().TrimEnd();
        }

        public void Dispose()
        {
            _process.StandardInput.WriteLine("quit");
            _process.StandardInput.Close();
            if (!_process.WaitForExit(30000))
            {
                _process.Kill(true);
            }
        }
    }
}
