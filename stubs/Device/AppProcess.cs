// The app's process on the phone (stand-in for Android starting and killing an app's process): every start loads the
// app and the Android stand-in afresh in a load context of their own, so nothing static carries over from an earlier
// start, as on a phone. Tests drive the app through it; the console device uses Phone directly.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace PrideFen.Device
{
    public sealed class AppProcess : IDisposable
    {
        private readonly AssemblyLoadContext _context;
        private readonly Func<string, string> _execute;
        private readonly Func<string> _screen;
        private readonly Action _stop;

        public string StartScreen { get; }

        private AppProcess(string pDataDir)
        {
            _context = new ProcessContext(AppContext.BaseDirectory);
            var phoneType = _context.LoadFromAssemblyPath(typeof(Phone).Assembly.Location).GetType(typeof(Phone).FullName);
            var phone = Activator.CreateInstance(phoneType, pDataDir);
            _execute = (Func<string, string>)Delegate.CreateDelegate(typeof(Func<string, string>), phone, "Execute");
            _screen = (Func<string>)Delegate.CreateDelegate(typeof(Func<string>), phone, "Screen");
            _stop = (Action)Delegate.CreateDelegate(typeof(Action), phone, "Stop");
            StartScreen = (string)phoneType.GetMethod("Start").Invoke(phone, null);
        }

        /// <summary>
        /// Starts the app as a new process on the phone whose data folder is pDataDir.
        /// </summary>
        public static AppProcess Start(string pDataDir)
        {
            return new AppProcess(pDataDir);
        }

        public string Execute(string pLine)
        {
            return _execute(pLine);
        }

        public string Screen()
        {
            return _screen();
        }

        public void Dispose()
        {
            _stop();
            _context.Unload();
        }

        private class ProcessContext : AssemblyLoadContext
        {
            private readonly string _dir;

            public ProcessContext(string pDir) : base("app process", true)
            {
                _dir = pDir;
            }

            protected override Assembly Load(AssemblyName pName)
            {
                var path = Path.Combine(_dir, pName.Name + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }

            protected override IntPtr LoadUnmanagedDll(string pName)
            {
                // Native libraries (SkiaSharp, OpenCV) are shared with the host process.
                return IntPtr.Zero;
            }
        }
    }
}
