// Stand-in for Desire2Learn's GUID web service (outside service, can't be had here): a plain HttpListener on 127.0.0.1
// for D2L's side of the sign-on to the portal (Renvivik.CalnoNor.Web signon.aspx -> SignOn/D2LSignOnPage.aspx, its D2LWebService* proxies):
//   GET or POST …/Guid.asmx/GenerateExpiringGuid?UserName=U  (what D2L does when its user follows the portal link):
//       issues a new guid for user U, answered as ASMX does: <string xmlns="http://desire2learn.com/">guid</string>;
//   POST …/Guid.asmx (SOAP 1.1, action ValidateGuid, the proxies' call): OK when the guid was issued here for that user,
//       for this institution and its key, not yet validated and not older than the lifetime; a guid is validated once.
//       Otherwise: INVALID_DATA (another institution or key, no user), EXPIRED (older), INVALID_GUID (unknown, used,
//       or issued for another user). The current proxy (V2) sends UserName and the key as IdentityInfo; the legacy one
//       sends no UserName and the key with the user name appended as IdentityInfo.
// Issued guids are kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace D2L.StandIn
{
    public sealed class D2LGuidService : IDisposable
    {
        private const string Ns = "http://desire2learn.com/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Tuple<string, DateTime>> _issued = new Dictionary<string, Tuple<string, DateTime>>();
        private readonly string _institution, _key;
        private readonly TimeSpan _lifetime;

        public string Address { get; }

        public D2LGuidService(int port, string institution, string key, TimeSpan lifetime)
        {
            _institution = institution;
            _key = key;
            _lifetime = lifetime;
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
                    if (path.EndsWith("/guid.asmx/generateexpiringguid"))
                    {
                        string user = ctx.Request.QueryString["UserName"] ?? HttpUtility.ParseQueryString(body)["UserName"];
                        if (string.IsNullOrEmpty(user)) throw new InvalidOperationException("UserName is missing");
                        Write(ctx, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><string xmlns=\"" + Ns + "\">" + Issue(user) + "</string>");
                    }
                    else if (path.EndsWith("/guid.asmx") && ctx.Request.HttpMethod == "POST")
                    {
                        var call = XDocument.Parse(body).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
                        Func<string, string> arg = name => call.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
                        string result;
                        if (call.Name.LocalName == "ValidateGuid")
                            result = Validate(arg("GuidValue"), arg("InstitutionCode"), arg("UserName"), arg("IdentityInfo"));
                        else if (call.Name.LocalName == "GenerateExpiringGuid" && !string.IsNullOrEmpty(arg("UserName")))
                            result = Issue(arg("UserName"));
                        else
                            throw new InvalidOperationException(call.Name.LocalName + " is not answered by the D2L stand-in");
                        Write(ctx, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                            "<" + call.Name.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.Name.LocalName + "Result>" + System.Security.SecurityElement.Escape(result) +
                            "</" + call.Name.LocalName + "Result></" + call.Name.LocalName + "Response></soap:Body></soap:Envelope>");
                    }
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        Write(ctx, "text/plain", "Error: " + path + " is not answered by the D2L stand-in");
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

        private string Issue(string user)
        {
            string guid = Guid.NewGuid().ToString();
            lock (_issued) _issued[guid] = Tuple.Create(user, DateTime.UtcNow);
            return guid;
        }

        private string Validate(string guid, string institution, string user, string identityInfo)
        {
            if (institution != _institution || string.IsNullOrEmpty(identityInfo) || !identityInfo.StartsWith(_key))
                return "INVALID_DATA";
            if (user == null) user = identityInfo.Substring(_key.Length);     // the legacy call: key + user name
            else if (identityInfo != _key) return "INVALID_DATA";
            if (user.Length == 0) return "INVALID_DATA";
            Tuple<string, DateTime> issued;
            lock (_issued)
            {
                if (guid == null || !_issued.TryGetValue(guid, out issued)) return "INVALID_GUID";
                _issued.Remove(guid);
            }
            if (!string.Equals(issued.Item1, user, StringComparison.OrdinalIgnoreCase)) return "INVALID_GUID";
            return DateTime.UtcNow - issued.Item2 > _lifetime ? "EXPIRED" : "OK";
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
