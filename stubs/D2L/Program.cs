// Stand-in for Desire2Learn's GUID web service (outside service, can't be had here): serves D2LGuidService on
// http://127.0.0.1:<port>/ until it is stopped. Usage: D2LStandIn.exe [port] [institution code] [key] [guid lifetime seconds]
// (defaults 18096 RENVIVIK renvivik-d2l-key 60: the school's D2L settings of Renvivik.Database/sql/71_signon.sql).
using System;
using System.Threading;

namespace D2L.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18096;
            string institution = args.Length > 1 ? args[1] : "RENVIVIK";
            string key = args.Length > 2 ? args[2] : "renvivik-d2l-key";
            int lifetime = args.Length > 3 ? int.Parse(args[3]) : 60;
            using (var standIn = new D2LGuidService(port, institution, key, TimeSpan.FromSeconds(lifetime)))
            {
                Console.WriteLine("D2L GUID service stand-in on " + standIn.Address + " (institution " + institution + ", guids live " + lifetime + " s)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
