using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using EziDebit.StandIn;
using Renvivik.Common;
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Payment.EziDebit.WebServices;
using Xunit;

namespace Debtor.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer/start.sh, which lays out Renvivik.Database/sql) if it is not
    /// running, and the EziDebit stand-in in this process on a free loopback port.
    /// </summary>
    public class Services : IDisposable
    {
        public const string Server = "127.0.0.1,14330";
        public NonPCIServiceStandIn EziDebit { get; }

        public Services()
        {
            // Same start rule as the database tests: any listener on 14330 is taken as the
            // database and reused.
            if (!PortOpen(14330))
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (root != null && !Directory.Exists(Path.Combine(root, "Renvivik.Database")))
                    root = Path.GetDirectoryName(root);
                var start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(root, "stubs", "SqlServer", "start.sh") + "\"")
                {
                    UseShellExecute = false
                });
                start.WaitForExit();
                if (start.ExitCode != 0) throw new Exception("stubs/SqlServer/start.sh failed: " + start.ExitCode);
            }
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The fixture owns this instance and releases it in Dispose, after the last test in
            // the class.
            EziDebit = new NonPCIServiceStandIn(port);
        }

        public void Dispose()
        {
            EziDebit.Dispose();
        }

        private static bool PortOpen(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    public class DebtorTests : IClassFixture<Services>
    {
        private const string DigitalKey = "TEST-DIGITAL-KEY";
        private readonly Services _services;

        public DebtorTests(Services services)
        {
            _services = services;
        }

        private static ConnectionProperties Staff()
        {
            return new ConnectionProperties
            {
                DatabaseServer = Services.Server,
                DatabaseName = "Renvivik",
                UserName = "sa",
                UserPassword = "Renvivik#Sa2026",
                AuthenticationMode = "S",
                QUATAVIOApplication = RenvivikCommon.QUATAVIOApplication.PelnoVio
            };
        }

        // The endpoint of App.config (as the example's), its address pointed at this run's stand-in.
        private NonPCIServiceClient Client()
        {
            return new NonPCIServiceClient("BasicHttpBinding_INonPCIService", _services.EziDebit.Address);
        }

        [Fact]
        public void DebtorLookedUp_IsAddedToEziDebit_AndItsPaymentIsDeclined()
        {
            // The debtor row is looked up by the pair (1001, 2002) and read by column name; the
            // asserted values come from the seeded data.
            var debtor = DebtorManager.GetDebtor(1001, 2002, Staff());
            Assert.NotNull(debtor);
            Assert.Equal("Citizen", debtor["Surname"]);
            Assert.Equal("parent1001@example.org", debtor["EmailAddress"]);
            string bpay = DebtorManager.GetBPayReference(1001, 2002, Staff());
            // This fixed reference is reused below as the customer's own system reference and as
            // the base of the payment reference.
            Assert.Equal("100120024", bpay);

            using (var client = Client())
            {
                // Arguments are positional; the date string is day-first, and each debtor column
                // is cast to string, so a column that is not a string fails the cast.
                var added = client.AddCustomer(DigitalKey, bpay, "", (string)debtor["Surname"], (string)debtor["Given1"],
                    (string)debtor["AddressLine1"], (string)debtor["AddressLine2"], (string)debtor["AddressSuburb"],
                    (string)debtor["AddressState"], (string)debtor["AddressPostCode"], (string)debtor["EmailAddress"],
                    (string)debtor["MobilePhone"], "14/12/2026", "NO", "NO", "NO", "test");
                Assert.Equal(0, added.Error);
                Assert.True(added.Data.CustomerRef > 0);

                // The customer number the gateway returned from the add is sent back as text to
                // fetch the record, which must echo the debtor's reference, names and email.
                var details = client.GetCustomerDetails(DigitalKey, added.Data.CustomerRef.ToString(), "");
                Assert.Equal(0, details.Error);
                Assert.Equal(bpay, details.Data.YourSystemReference);
                Assert.Equal("Jane", details.Data.CustomerFirstName);
                Assert.Equal("Citizen", details.Data.CustomerName);
                Assert.Equal("parent1001@example.org", details.Data.Email);

                // The payment reference is the BPay reference plus "-T1"; the status query uses
                // that same string to find the payment.
                var payment = client.AddPayment(DigitalKey, "", bpay, "15/12/2026", 12501, bpay + "-T1", "test");
                Assert.Equal(0, payment.Error);
                var status = client.GetPaymentStatus(DigitalKey, bpay + "-T1");
                Assert.Equal(0, status.Error);
                // The test expects "D", the declined outcome named in its title.
                Assert.Equal("D", status.Data);
            }
        }

        [Fact]
        public void UnknownDebtor_GivesNoRowAndNoBPayReference()
        {
            // An unknown second key must give null from both calls rather than throwing.
            Assert.Null(DebtorManager.GetDebtor(1001, 9999, Staff()));
            Assert.Null(DebtorManager.GetBPayReference(1001, 9999, Staff()));
        }

        [Fact]
        public void GatewayError_ReachesTheCallerInTheResponse()
        {
            using (var client = Client())
            {
                // An empty customer number with an unknown system reference must come back as a
                // nonzero error code with a message and null Data, so gateway errors arrive in the
                // response instead of as exceptions.
                var details = client.GetCustomerDetails(DigitalKey, "", "NO-SUCH-REFERENCE");
                Assert.NotEqual(0, details.Error);
                Assert.Equal("Customer not found", details.ErrorMessage);
                Assert.Null(details.Data);
            }
        }
    }
}
