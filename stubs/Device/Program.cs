// The phone (stand-in for an Android device): starts the app and takes the user's commands, one a line, from stdin.
using System;
using System.IO;

namespace PrideFen.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataDir = Environment.GetEnvironmentVariable("PRIDEFEN_DEVICE_DATA")
                ?? Path.Combine(Directory.GetCurrentDirectory(), ".device");
            var phone = new Phone(dataDir);
            // Each answer ends with an empty line.
            Console.WriteLine(phone.Start());
            Console.WriteLine();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine(phone.Execute(line));
                Console.WriteLine();
            }
            phone.Stop();
            return 0;
        }
    }
}
