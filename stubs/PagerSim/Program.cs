// Stand-in for an M1503 pager in a dock (see Pager.cs): the command that runs one.
using System;
using System.Collections.Generic;
using System.IO;

namespace PagerSim
{
    /// <summary>
    /// PagerSim PORT [STATEFILE | key=value]...
    /// Makes PORT a link to a new pty's slave end, docks a pager there and answers DockMan until
    /// killed; killing it unplugs the dock. The state is key=value settings, given as arguments or
    /// as lines of a file:
    ///   model=1503  exec=app|boot  boot=10100E60  app=01000000  bootflags=/appflags=invalid|notready
    ///   esn=TEXT (none: a blank pager)  falseesn=TEXT  nvlog=BYTES  message=FROM|SUBJECT|BODY (repeat)
    ///   fail=FILE:RESULT (requests on FILE get that dciTranResultType number; RESULT none: no answer)
    /// Lines on stdin: "undock", "dock", "quit".
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PagerSim PORT [STATEFILE | key=value]...");
                return 2;
            }
            List<string> settings = new List<string>();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].Contains("="))
                    settings.Add(args[i]);
                else
                    settings.AddRange(File.ReadAllLines(args[i]));
            }
            using (Pager pager = new Pager(settings))
            {
                pager.Log += delegate (string s) { Console.WriteLine("pager: " + s); };
                pager.Start(args[0]);
                string line;
                while (true)
                {
                    line = Console.ReadLine();
                    if (line == null)
                        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                    else if (line == "undock" || line == "dock")
                        pager.Dock(line == "dock");
                    else if (line == "quit")
                        break;
                }
            }
            return 0;
        }
    }
}
