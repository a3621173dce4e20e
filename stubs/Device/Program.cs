// Stand-in for the Android device: the console that starts the app and reads the user's commands.
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataDir = Path.GetFullPath("data");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data")
                    dataDir = Path.GetFullPath(args[i + 1]);
            }

            var device = new Device(dataDir);
            Console.WriteLine(Device.Help);
            Console.Write(device.Screen());

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Console.Write(device.Run(line));
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            return 0;
        }
    }
}
