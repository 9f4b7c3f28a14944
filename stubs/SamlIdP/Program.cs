// Stand-in for a school's SAML 2.0 identity provider (outside sign-in service, can't be had here): serves SamlIdPStandIn on
// http://127.0.0.1:<port>/ until it is stopped, its certificate written into <folder> as idp.cer.
// Usage: SamlIdPStandIn.exe [port] [folder] (defaults 18097 and the current folder).
using System;
using System.IO;
using System.Threading;

namespace SamlIdP.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18097;
            string folder = args.Length > 1 ? args[1] : Directory.GetCurrentDirectory();
            using (var standIn = new SamlIdPStandIn(port, folder))
            {
                Console.WriteLine("SAML identity provider stand-in on " + standIn.Address + " (certificate " + standIn.CertificateFile + ")");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
