// Stand-in for the EziDebit payment gateway's NonPCIService (outside service, can't be had here): a plain SOAP 1.1
// responder (HttpListener on 127.0.0.1) for the calls Renvivik's NonPCIServiceClient makes. It keeps the customers and
// payments added to it in memory; every payment it holds is declined ("D", dishonoured). Answers, as the service's
// EziResponse: Data, Error (0 = success) and ErrorMessage; an unknown customer or payment, or an operation it does not
// answer, is an Error with its message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EziDebit.StandIn
{
    public sealed class NonPCIServiceStandIn : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ezi = "https://px.ezidebit.com.au/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Customer> _customers = new Dictionary<string, Customer>();
        private readonly Dictionary<string, string> _payments = new Dictionary<string, string>();
        private int _nextCustomerRef = 500001;

        private class Customer
        {
            public int Ref;
            public string SystemReference, LastName, FirstName, Email;
        }

        public string Address { get; }

        public NonPCIServiceStandIn(int port)
        {
            Address = "http://127.0.0.1:" + port + "/NonPCIService.svc";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }   // stopped
                try
                {
                    XElement call = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    Dictionary<string, string> args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                    XElement[] result;
                    lock (_customers) result = Answer(call.Name.LocalName, args);
                    var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                        new XElement(Soap + "Body",
                            new XElement(Ezi + (call.Name.LocalName + "Response"),
                                new XElement(Ezi + (call.Name.LocalName + "Result"), new XAttribute(XNamespace.Xmlns + "i", Xsi), result))));
                    byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception ex)
                {
                    // A request that fails here (unreadable XML, no SOAP Body, or a missing
                    // argument) gets HTTP status 400 with only the exception message as plain
                    // text; SOAP 1.1 instead reports failures with status 500 and a SOAP Fault
                    // element in the envelope.
                    ctx.Response.StatusCode = 400;
                    using (var w = new StreamWriter(ctx.Response.OutputStream)) w.Write(ex.Message);
                }
                ctx.Response.Close();
            }
        }

        // The EziResponse members in the serializer's order: Data, Error, ErrorMessage.
        private static XElement[] Response(object data, int error = 0, string errorMessage = null)
        {
            return new[]
            {
                data == null ? new XElement(Ezi + "Data", new XAttribute(Xsi + "nil", true)) : new XElement(Ezi + "Data", data),
                new XElement(Ezi + "Error", error),
                errorMessage == null ? new XElement(Ezi + "ErrorMessage", new XAttribute(Xsi + "nil", true)) : new XElement(Ezi + "ErrorMessage", errorMessage)
            };
        }

        private Customer Find(Dictionary<string, string> args)
        {
            string id, reference;
            args.TryGetValue("EziDebitCustomerID", out id);
            args.TryGetValue("YourSystemReference", out reference);
            return _customers.Values.FirstOrDefault(c => (!string.IsNullOrEmpty(id) && c.Ref.ToString() == id) ||
                                                         (string.IsNullOrEmpty(id) && c.SystemReference == reference));
        }

        private XElement[] Answer(string operation, Dictionary<string, string> args)
        {
            switch (operation)
            {
                case "AddCustomer":
                {
                    Customer c;
                    if (!_customers.TryGetValue(args["YourSystemReference"], out c))
                    {
                        c = new Customer
                        {
                            Ref = _nextCustomerRef++, SystemReference = args["YourSystemReference"],
                            LastName = args["LastName"], FirstName = args["FirstName"], Email = args["EmailAddress"]
                        };
                        _customers[c.SystemReference] = c;
                    }
                    return Response(new XElement(Ezi + "CustomerRef", c.Ref));
                }
                case "GetCustomerDetails":
                {
                    Customer c = Find(args);
                    if (c == null) return Response(null, 1, "Customer not found");
                    // CustomerDetails members in the serializer's order.
                    return Response(new object[]
                    {
                        new XElement(Ezi + "CustomerFirstName", c.FirstName), new XElement(Ezi + "CustomerName", c.LastName),
                        new XElement(Ezi + "Email", c.Email), new XElement(Ezi + "EziDebitCustomerID", c.Ref),
                        new XElement(Ezi + "StatusCode", "A"), new XElement(Ezi + "YourSystemReference", c.SystemReference)
                    });
                }
                case "AddPayment":
                {
                    if (Find(args) == null) return Response(null, 1, "Customer not found");
                    _payments[args["PaymentReference"]] = "D";
                    return Response("S");
                }
                case "GetPaymentStatus":
                {
                    string status;
                    if (!_payments.TryGetValue(args["PaymentReference"], out status)) return Response(null, 1, "Payment not found");
                    return Response(status);
                }
                default:
                    return Response(null, 999, operation + " is not answered by the EziDebit stand-in");
            }
        }
    }
}
