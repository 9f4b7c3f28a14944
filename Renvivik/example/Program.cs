/*
 * Looks up one debtor through DebtorManager, then takes that debtor through EziDebit's customer
 * and payment calls on one NonPCIServiceClient. The BPAY reference read from the database is the
 * key that ties every later call to this debtor. Each EziDebit response is printed with its Error
 * number and ErrorMessage, and no error from the service ends the run early.
 */
using System;
using System.Data;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Payment.EziDebit.WebServices;

namespace DebtorExample
{
    /// <summary>
    /// Looks debtor 1001's account for student 2001 up through DebtorManager (SQL Server stand-in on 127.0.0.1,14330),
    /// then adds the debtor as an EziDebit customer under its BPAY reference, reads the customer back, schedules a
    /// payment and asks for its status through NonPCIServiceClient (endpoint in App.config: the EziDebit stand-in).
    /// Usage: DebtorExample.exe [debtorId debtorStudentId [server]]
    /// </summary>
    public static class Program
    {
        private const string DigitalKey = "EXAMPLE-DIGITAL-KEY";

        public static int Main(string[] args)
        {
            // Both ids are read only when at least two arguments are given, so a single argument
            // is ignored and 1001/2001 stand.
            int debtorId = args.Length > 1 ? int.Parse(args[0]) : 1001;
            int debtorStudentId = args.Length > 1 ? int.Parse(args[1]) : 2001;
            var conn = new ConnectionProperties
            {
                DatabaseServer = args.Length > 2 ? args[2] : "127.0.0.1,14330",
                DatabaseName = "Renvivik",
                UserName = "sa",
                UserPassword = "Renvivik#Sa2026",
                AuthenticationMode = "S",
                QUATAVIOApplication = RenvivikCommon.QUATAVIOApplication.PelnoVio
            };

            // A null row means the id pair matched no debtor; the run stops with exit code 1
            // before any EziDebit call.
            DataRow debtor = DebtorManager.GetDebtor(debtorId, debtorStudentId, conn);
            if (debtor == null)
            {
                Console.WriteLine("No debtor " + debtorId + "/" + debtorStudentId);
                return 1;
            }
            // This reference is passed to AddCustomer, GetCustomerDetails and AddPayment, and it
            // prefixes the payment reference below.
            string bpay = DebtorManager.GetBPayReference(debtorId, debtorStudentId, conn);
            Console.WriteLine("Debtor " + debtorId + "/" + debtorStudentId + ": " + debtor["Given1"] + " " + debtor["Surname"] +
                              ", BPAY reference " + bpay);

            using (var client = new NonPCIServiceClient())
            {
                Console.WriteLine("EziDebit at " + client.Endpoint.Address.Uri);
                // a column the debtor has no value in (DBNull, e.g. no address) is sent empty
                var added = client.AddCustomer(DigitalKey, bpay, "", debtor["Surname"].IToString(), debtor["Given1"].IToString(),
                    debtor["AddressLine1"].IToString(), debtor["AddressLine2"].IToString(), debtor["AddressSuburb"].IToString(),
                    debtor["AddressState"].IToString(), debtor["AddressPostCode"].IToString(), debtor["EmailAddress"].IToString(),
                    debtor["MobilePhone"].IToString(), DateTime.Today.ToString("dd/MM/yyyy"), "NO", "NO", "NO", "example");
                // Data can be null when the call reports an error, so "-" is printed in place of
                // CustomerRef.
                Console.WriteLine("AddCustomer: error " + added.Error + ", customer ref " + (added.Data == null ? "-" : added.Data.CustomerRef.ToString()));

                // The lookup goes by the BPAY reference, not by the CustomerRef that AddCustomer
                // returned.
                var details = client.GetCustomerDetails(DigitalKey, "", bpay);
                // When Data is null, the ErrorMessage is printed in place of the customer's
                // details.
                Console.WriteLine("GetCustomerDetails: error " + details.Error + (details.Data == null ? " " + details.ErrorMessage :
                    ", " + details.Data.CustomerFirstName + " " + details.Data.CustomerName + " <" + details.Data.Email + ">, status " + details.Data.StatusCode));

                // The reference is the BPAY reference plus today's yyyyMMdd date, so two runs on
                // the same day build the same reference.
                string paymentReference = bpay + "-" + DateTime.Today.ToString("yyyyMMdd");
                // The amount is given in cents, so 12501 is the $125.01 printed below, and the
                // debit date is tomorrow in dd/MM/yyyy.
                var payment = client.AddPayment(DigitalKey, "", bpay, DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), 12501, paymentReference, "example");
                Console.WriteLine("AddPayment $125.01 (" + paymentReference + "): error " + payment.Error + ", " + payment.Data);

                // The status is asked for by the payment reference alone.
                var status = client.GetPaymentStatus(DigitalKey, paymentReference);
                Console.WriteLine("GetPaymentStatus: error " + status.Error + ", status " + status.Data);
            }
            // The run ends with 0 even when EziDebit reported errors; only a missing debtor gives
            // 1.
            return 0;
        }
    }
}
