// Stand-in for the Core API's token server (outside service, can't be had here): serves CoreApiTokenServer on
// http://127.0.0.1:<port>/ until it is stopped. Usage: CoreApiStandIn.exe [port] [connection string] (defaults: 8090, the
// address the config value Middleware|Core|URL names, and the Renvivik database through the SQL Server stand-in as the
// Core API's own login RenvivikCoreAPIUser, Renvivik.Database/sql/00_server.sql).
using System;
using System.Threading;

namespace CoreApi.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string connection = args.Length > 1 ? args[1] : "Data Source=127.0.0.1,14330;Initial Catalog=Renvivik;User ID=RenvivikCoreAPIUser;Password=CoreApi#Rvk2026";
            using (var standIn = new CoreApiTokenServer(port, connection))
            {
                Console.WriteLine("Core API token server stand-in on " + standIn.Address);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
