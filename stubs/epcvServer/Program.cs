/*
 * Runs the epcvServer stand-in for the web services (see EpcvServer.cs):
 *   mono epcvServer.exe [port, default 8731]
 * It answers on http://127.0.0.1:PORT/ until Enter, Ctrl-C or kill.
 */
using System;
using System.Threading;

namespace LorraVan.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int vPort = args.Length > 0 ? int.Parse(args[0]) : 8731;
            EpcvServer vServer = new EpcvServer();
            vServer.Start(vPort);
            Console.WriteLine("epcvServer stand-in on http://127.0.0.1:{0}/ - Enter stops it.", vPort);
            // Without a console to read (started in the background) it runs until killed.
            if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            vServer.Stop();
        }
    }
}
