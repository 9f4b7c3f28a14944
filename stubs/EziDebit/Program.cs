// Stand-in for the EziDebit payment gateway (outside service, can't be had here): serves NonPCIServiceStandIn on
// http://127.0.0.1:<port>/NonPCIService.svc until it is stopped. Usage: EziDebitStandIn.exe [port] (default 18090).
using System;
using System.Threading;

namespace EziDebit.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18090;
            using (var standIn = new NonPCIServiceStandIn(port))
            {
                Console.WriteLine("EziDebit stand-in on " + standIn.Address);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
