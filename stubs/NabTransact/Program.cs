// Stand-in for the NAB Transact payment gateway (outside service, can't be had here): serves NabTransactStandIn on
// http://127.0.0.1:<port>/ until it is stopped. Usage: NabTransactStandIn.exe [port] (default 18091).
using System;
using System.Threading;

namespace NabTransact.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18091;
            using (var standIn = new NabTransactStandIn(port))
            {
                Console.WriteLine("NAB Transact stand-in on " + standIn.Address);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
