/*
 * Binds a native library's GPIO pin and serial port functions through P/Invoke, and the
 * constructor loads that library with Java's loader on the current activity's UI thread. The
 * serial calls share an int handle: openCom or openComEx returns it, and writeCom, readCom,
 * readComEx and closeCom take it as fd.
 */
using System.Runtime.InteropServices;
using Java.Lang;

namespace PrideFen.Droid.Helpers
{
    public class Biorugged
    {
        public Biorugged()
        {
            try
            {
                // Android runs this lambda at once if called on the UI thread; otherwise it is
                // posted and runs after the constructor returns.
                App.CurrentActivity.RunOnUiThread(() =>
                {
                    JavaSystem.LoadLibrary("zyapi_common");
                });
            }
            catch (UnsatisfiedLinkError e)
            {
                var s = e.Message;
            }
        }

        [DllImport("zyapi_common")]
        public static extern int setGpioMode(int pin, int mode);

        [DllImport("zyapi_common")]
        public static extern int setGpioDir(int pin, int dir);

        [DllImport("zyapi_common")]
        public static extern int setGpioPullEnable(int pin, int enable);

        [DllImport("zyapi_common")]
        public static extern int setGpioPullSelect(int pin, int select);

        [DllImport("zyapi_common")]
        public static extern int setGpioOut(int pin, int pout);

        [DllImport("zyapi_common")]
        public static extern int getGpioIn(int pin);

        [DllImport("zyapi_common")]
        public static extern int openCom(string port, int baudrate, int bits, char pevent, int stop);

        [DllImport("zyapi_common")]
        public static extern int openComEx(string port, int baudrate, int bits, char pevent, int stop, int flags);

        /// <summary>
        /// sizes gives how many bytes of buf the native call may use.
        /// </summary>
        [DllImport("zyapi_common")]
        public static extern int writeCom(int fd, byte[] buf, int sizes);

        [DllImport("zyapi_common")]
        public static extern int readCom(int fd, byte[] buf, int sizes);

        [DllImport("zyapi_common")]
        public static extern int readComEx(int fd, byte[] buf, int sizes, int sec, int usec);

        [DllImport("zyapi_common")]
        public static extern void closeCom(int fd);
    }
}
