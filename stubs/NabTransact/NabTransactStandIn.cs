// Stand-in for the NAB Transact payment gateway (outside service, can't be had here): a plain HttpListener on
// 127.0.0.1 for the calls the portal (Renvivik.CalnoNor.Web) makes, as its config values name them (CommunityPortal|Payment|NAB|Test|…):
//   POST …/directpost/genfingerprint: the card form's fingerprint, 40 hex digits (SHA-1 of the posted fields);
//   POST …/crn/genfingerprint: the stored-card form's fingerprint, decimal digits (of the same SHA-1);
//   POST …/directpost/authorise  (the browser's card form): redirects to the form's EPS_RESULTURL with the bank's answer;
//   POST …/crn/manage            (the browser's stored-card form): redirects to its EPS_RESULTURL with the answer;
//   POST …/xmlapi/…              (a stored card's payment, XML): the XML answer.
// A payment stand-in answers declined: every card payment is "05 Do Not Honour", every stored-card request is refused
// ("05 Declined"). The portal's form fields carry ASP.NET's naming prefix, so a field is found by the end of its name.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace NabTransact.StandIn
{
    public sealed class NabTransactStandIn : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Address { get; }

        public NabTransactStandIn(int port)
        {
            Address = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Address);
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
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
                    if (path.EndsWith("/crn/genfingerprint"))
                        Write(ctx, "text/plain", string.Concat(Fingerprint(body).Take(20).Select(h => (Convert.ToInt32(h.ToString(), 16) % 10).ToString())));
                    else if (path.EndsWith("/genfingerprint"))
                        Write(ctx, "text/plain", Fingerprint(body));
                    else if (path.EndsWith("/directpost/authorise"))
                        Redirect(ctx, HttpUtility.ParseQueryString(body), "05", "Do Not Honour", "2");
                    else if (path.EndsWith("/crn/manage"))
                        Redirect(ctx, HttpUtility.ParseQueryString(body), "05", "Declined", "2");
                    else if (path.Contains("/xmlapi/"))
                        Write(ctx, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><NABTransactMessage><Status><statusCode>0</statusCode>" +
                            "<statusDescription>Normal</statusDescription></Status><Periodic><PeriodicList count=\"1\"><PeriodicItem ID=\"1\">" +
                            "<responseCode>05</responseCode><responseText>Do Not Honour</responseText><successful>no</successful>" +
                            "</PeriodicItem></PeriodicList></Periodic></NABTransactMessage>");
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        Write(ctx, "text/plain", "Error: " + path + " is not answered by the NAB Transact stand-in");
                    }
                }
                catch (Exception ex)
                {
                    ctx.Response.StatusCode = 400;
                    try { Write(ctx, "text/plain", "Error: " + ex.Message); } catch (Exception) { }
                }
                ctx.Response.Close();
            }
        }

        private static string Fingerprint(string fields)
        {
            using (var sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(fields)).Select(b => b.ToString("x2")));
        }

        /// <summary>The value of the posted field whose name is EPS_x or ends with $EPS_x (ASP.NET's naming prefix).</summary>
        private static string Field(NameValueCollection form, string name)
        {
            string key = form.AllKeys.FirstOrDefault(k => k != null && (k == name || k.EndsWith("$" + name)));
            return key == null ? "" : form[key] ?? "";
        }

        /// <summary>Sends the browser back to the result URL with the bank's answer: the masked card, its expiry, the reference.</summary>
        private static void Redirect(HttpListenerContext ctx, NameValueCollection form, string code, string text, string summaryCode)
        {
            string resultUrl = Field(form, "EPS_RESULTURL");
            if (resultUrl.Length == 0) throw new InvalidOperationException("no EPS_RESULTURL posted");
            string card = Field(form, "EPS_CARDNUMBER");
            string pan = card.Length >= 10 ? card.Substring(0, 6) + "..." + card.Substring(card.Length - 3) : card;
            string month = Field(form, "EPS_EXPIRYMONTH").PadLeft(2, '0');
            string year = Field(form, "EPS_EXPIRYYEAR");
            year = year.Length > 2 ? year.Substring(year.Length - 2) : year.PadLeft(2, '0');
            var q = new StringBuilder();
            Append(q, "rescode", code);
            Append(q, "restext", text);
            Append(q, "summarycode", summaryCode);
            Append(q, "refid", Field(form, "EPS_REFERENCEID"));
            Append(q, "pan", pan);
            Append(q, "expirydate", month + year);
            if (Field(form, "EPS_CRN").Length > 0) Append(q, "CRN", Field(form, "EPS_CRN"));
            resultUrl = resultUrl.Replace("[creditCardType]", HttpUtility.UrlEncode(Field(form, "EPS_CARDTYPE")));
            ctx.Response.StatusCode = 302;
            ctx.Response.RedirectLocation = resultUrl + (resultUrl.Contains("?") ? "&" : "?") + q;
        }

        private static void Append(StringBuilder q, string name, string value)
        {
            if (q.Length > 0) q.Append('&');
            q.Append(name).Append('=').Append(HttpUtility.UrlEncode(value ?? ""));
        }

        private static void Write(HttpListenerContext ctx, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
