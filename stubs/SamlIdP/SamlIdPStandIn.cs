// Stand-in for a school's SAML 2.0 identity provider (outside sign-in service, can't be had here): a plain HttpListener on
// 127.0.0.1 for the portal's SAML service-provider side (Renvivik.Manager.Saml Renvivik.Manager.Saml), at the addresses its SAML config file
// names (SAMLLoginDestination …/sso, SAMLLogoutDestination …/slo, SAMLIDPUserHomePageUrl …/):
//   …/sso with SAMLRequest (the AuthnRequest; HTTP-Redirect binding deflated, or HTTP-POST) and RelayState: a one-field
//     sign-in form, the member's login name (Community.NetworkLoginName, e.g. jcitizen); no password is asked;
//   POST …/sso with LoginName: the SAML Response for that NameID, signed (enveloped signature over the Response, rsa-sha256),
//     posted by a self-submitting form to the request's AssertionConsumerServiceURL with the RelayState;
//   …/slo with SAMLRequest (the portal's LogoutRequest): a signed LogoutResponse (Success), posted by a self-submitting form
//     to the portal's single-logout service, logout.aspx beside the assertion consumer login.aspx that the request's Issuer
//     names (with the Issuer's query, e.g. ?cfg=SamlIdP), as the portal's SP metadata would name it;
//   …/slo with no message, from the sign-out link of its page: the log-out started here, a signed LogoutRequest for the
//     member it signed in (NameID, SessionIndex) posted the same way to that logout.aspx;
//   …/slo with SAMLResponse (the portal's LogoutResponse to that request): a page saying the portal's answer;
//   …/: a page saying what this is, with the sign-out link while it has signed someone in.
// Its signing key is shipped test-only material (a self-signed certificate, CN=Renvivik SAML IdP stand-in (test only), made
// for this stand-in, no real secret); at its start it writes the certificate as idp.cer into the folder it is given, for the
// portal's SAMLLoginX509CertificatePath.
// It keeps no user list: the portal decides whether the login name is one of its members; the LogoutRequest's signature
// is not checked. Its sign-on session is the browser's cookie SamlIdPSession (login name, SessionIndex, the portal's
// Issuer), set when it signs someone in and ended by a log-out.
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace SamlIdP.StandIn
{
    public sealed class SamlIdPStandIn : IDisposable
    {
        private const string Protocol = "urn:oasis:names:tc:SAML:2.0:protocol", Assertion = "urn:oasis:names:tc:SAML:2.0:assertion";
        private const string SessionCookie = "SamlIdPSession";
        private readonly HttpListener _listener = new HttpListener();
        private readonly RSA _key;
        // the IdP's signing key and certificate: a pfx without password (test-only, CN=Renvivik SAML IdP stand-in (test only))
        private const string KeyPfx =
            "MIIJiQIBAzCCCU8GCSqGSIb3DQEHAaCCCUAEggk8MIIJODCCA+8GCSqGSIb3DQEHBqCCA+AwggPcAgEAMIID1QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIOA+TMzpjv0YCAggAgIIDqGv3mpcx89KAA9vSwCSUueZQ4A6mYTvEGTLDviGIN3AJaRMWL2Qwyz47TpcAwAjcq1pLqVSTpf+RcxXtIWpn7EIQp1RgQ243w6i6tmPwXrlC4Mk5kXCy1JhdiFhNniGng/LGOBgN+QTeiT8RgvzOxAdr37oUq3xGCSyqm7XoCw5SH7Pv+B5zsqsPCImHYhI+tbxN3riJXroPlXu1h8iouG6CwFNJNRI23Ye3c+zjAxzo7pyGTiMvrIxSz1eKaIG3RaHKCYM/DFQVTWP+H2juS5Lqt2ezeL2qNEELv24lf1feSpfCREDkxxQgl8sCRdpWUgoecH+zZXnljeYf3oa9nnDttuSOqe5biYv4dynuZ8NjVl7dlx+fGLAKFJOzoMLA8FyLyfScKbnOnuqBH3Pn/+ypVBgrJuQvn3e8vANO0wGWoLdCjW55js5Dmloi+zUFYNESxEWeOvAKSPRusKc8eF0DPRB1kWrNzpkQMHxPBijzeHqhC85kYh/uRRhkI3QQUDfegp8W9CA4zwK5mjI9zIZfKd4DVZdyyM8cmfrZxwUem3YZJ0+XghcAbYWDEd6nq/PeolVxX9YQ9fquj1rHkL/gkr3WPy34C0jEvMxph7ctnP+iVvtL3lXaRNtgPfIkuX5kXFa0rW581lSvwgkS5lFoRL7Y4sxID+Pve/MdCu7Bd7jJMFv2mMsjriNy8+VDqaRXid0++rRELIu3DCVrrScEduol1o7kY/6QCbpxtMsC0r4FjOVQXjK2GPZiscZdGDTEZmdTqSR8l+vpTSW7UZNyNtmyr0TlboDV+41c5aQQgbyJoHF3ZWc22L4dl2gsNIXp796942eLZRPGlMMGvbgRHem4f0SjcdBBC3D2vTxiXYsaQYPBiR74Diobcup3YL/tscAPeAaiRlsIJ8lho5nD9qOc1lOjfa9Clao9ShRb7tYl8m9xt0QjXqydsG8pkR8RIdIYRD+pcTzmXxoOb7w2YmIycpDmzYFLUsSeB+L/ZoiTFOl9f9oIOYRLu1xvcMSOxFMr/OP/U6EhzaFL1cRv+SWuaG1b+vi2guFy9zkXragLgjBNkkscaEBkPWdS8ukgUpElr/YB/1kOP0WWwqr07ynlXBLjUfqRzj56vUq//byILNvX0Y+bpk2VBy6uqd9iGrMiFDUTfln4TpPkYJxbnrVo9/gqZlzWaSFteYP/6Q+2mfafvYz3/xU2khZH11IhQICgVDCX/q3Ky1iVmq/W0oK0Ujo+UDCCBUEGCSqGSIb3DQEHAaCCBTIEggUuMIIFKjCCBSYGCyqGSIb3DQEMCgECoIIE7jCCBOowHAYKKoZIhvcNAQwBAzAOBAjE31SD9YVUggICCAAEggTIhT6LvoT5qywNhwFrdNDF0DvWZpSxyR4d5mMXHB3uNpgNWj+w+cADaaZfEFUEeT4ybK56m9Osl9/SQi6jewZkXmWKzRyY+0mUCf/jG5PBqTqm2VXdd1m8BTsN5kzxJSjs3MxbkvkVkgDFQVKM1EDxwnFq723V+zGCh6yFX2yjPvGp6TDatO99r0qJhS9omj/FrYgYTU6jE20xwUBDTUb10hwAv4in1uNi0HQoH9DmOt1nqHQvsCRwllZ76+KHF45Gnxs0FBT/1LdJPIWDI1Okz6FDJOKkQ1fa/M8uI7nWMS987D99wkzZgr93z23x0V3geIqtU06uzmad4RZ+YiDHCO3+zB1FZDP7ku78mPa75GlwX2WIQzRWoD+YTe1x8mdIiiRi+WSE27W73ZGOtkbqmcBQpfhAxgxvQPbxxeKcWfA5qg5MVG48sjRPojrk50C/nHjUcm8nqtMudFObDWDbdYG8zWZXJOFfNMW+sh+jiUZlFnDCBZ/VJD10er7AliSPKn+aoOmFJHNaH8SKHI6RWgHd0Nc7i8eMWOC2O2X3NZukVhNfFUMeVFZX1HPJ4GArawMaXX/5AtM5vPn7AR5XJ/g9Z0dECOm75DiqETbrPXJZpSrHyYp/89JoQnsZF9UTC6z9TQCId1/6GvgXxKqZtwJQHrg7E8zXm5lm1y+bh2WDhhWwxzBc7fpRjcChTreQ48lNiMBfJUMIFMMD4ktHnyNmmz8Z7Du9pdpoy8bTZLdf4dCqE0sDtXvY9LnReY7Dbn54AtMTCqKr3MQ5MxiiVbrry5+K++XxtyXKntHwXHw51pkzKn6NwV3bElixCCBkcvlaQ0juVUwIwrYB5cd0SBXYTmGSsrVzQxcfPjtuU11twMUJh6tGcacygm+BeQf2hiEsuKEfxu6gNgNTEEVfEjKfE+Co5U6HrgSnXJX4TjSrlU9rmEX4AOFIzdFQwoaiap5ZiGmWMDqcIeUkAw7F4N6mS+H5n1I1G6aCYIMilhjiZ1ji/k4LfyqdxFrbYo5n6dYPlB9oxeOrkA3uxuio7GGiPviPVIK5NCqI2Qzj0A+7h8uiMH8oe2Mg0n37gjEp65kxT0ikRmziyNr3KeI3hLq8/nlDza/d6Hse+QKLUkl1nmzDm719XXHiwEGScM3v9jZIegGmmTxc9ecV8yK7NSD8OjfjRAPwFxuaytjsfNfEI9uJ2Z/G2x0TYuCaQB1e2/byXqd/seaU41JvcMqf11XFi+XH2P41d9XvBpplFS1amyy++4UQ71wpOcvgdbRpLiCzLylzkkRGqWG0xwwgSmbQXKXEKqvZgtuC+tR497PxYe8Atb/neMQemokcsAZ2GNi/zhBaXDCM1zm79JAn/3UGPbOZZMkegvBnR5Awvi4S4QL8o4LaD+oWcCJdUN02bu1WDqgQ3mA43RDwu9WxOUeEV+IZbbPilK177mr4fApFXEEMO7x2HQ8ZfYJ98xstdS6+QVSQnfe3d9dr98PNTTy39p0hfnrtaqLS+rp7DApxhlDIIgCXam1/yBogDdd4b0mS0OyZnWvQlwmjU1V94qkVLf3JO9pXBHjfoJpGuXeJipTmBM2UAu3nxbZe5mF+sRZyIZi9tJ1pgyFAvjdVbrIfKNVhndNeMSUwIwYJKoZIhvcNAQkVMRYEFNQUqGzKcFlG/1dKq7ejm3QLN3fcMDEwITAJBgUrDgMCGgUABBTCiDqImwSH++zOQDRE1k7mwzbJaQQIGa63P/RW8IkCAggA";

        public string Address { get; }
        public string CertificateFile { get; }

        public SamlIdPStandIn(int port, string folder)
        {
            Address = "http://127.0.0.1:" + port + "/";
            Directory.CreateDirectory(folder);
            var cert = new X509Certificate2(Convert.FromBase64String(KeyPfx), "", X509KeyStorageFlags.Exportable);
            CertificateFile = Path.Combine(folder, "idp.cer");
            File.WriteAllBytes(CertificateFile, cert.Export(X509ContentType.Cert));
            _key = cert.GetRSAPrivateKey();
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
                    NameValueCollection fields = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
                    if (ctx.Request.HttpMethod == "POST")
                        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) fields.Add(HttpUtility.ParseQueryString(r.ReadToEnd()));
                    string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant().TrimEnd('/');
                    string[] session = Session(ctx);
                    if (path == "/sso" && (fields["LoginName"] ?? "").Trim().Length > 0)
                        SignIn(ctx, Decode(fields["SAMLRequest"]).DocumentElement, fields["LoginName"].Trim(), fields["RelayState"] ?? "");
                    else if (path == "/sso")
                    {
                        var request = Decode(fields["SAMLRequest"]).DocumentElement;
                        Write(ctx, "text/html", Page("Sign in", "<p>Signing in to " + Html(Consumer(request)) + "</p>" +
                            "<form method=\"post\" action=\"/sso\">" + Hidden("SAMLRequest", fields["SAMLRequest"]) + Hidden("RelayState", fields["RelayState"]) +
                            "<label>Login name <input type=\"text\" name=\"LoginName\" autofocus=\"autofocus\" /></label> <input type=\"submit\" value=\"Sign in\" /></form>"));
                    }
                    else if (path == "/slo" && fields["SAMLResponse"] != null)
                    {
                        var status = Decode(fields["SAMLResponse"]).GetElementsByTagName("StatusCode", Protocol)[0] as XmlElement;
                        Write(ctx, "text/html", Page("Signed out", "<p>The portal answered the log-out: " + Html(status?.GetAttribute("Value")) + ".</p>"));
                    }
                    else if (path == "/slo" && fields["SAMLRequest"] == null && session != null)
                        StartSignOut(ctx, session);
                    else if (path == "/slo")
                        SignOut(ctx, Decode(fields["SAMLRequest"]).DocumentElement, fields["RelayState"] ?? "");
                    else if (path == "")
                        Write(ctx, "text/html", Page("School sign-in", "<p>The portal's sign-in service on this machine: its sign-on starts at the portal's login page.</p>" +
                            (session == null ? "" : "<p>Signed in as " + Html(session[0]) + " to " + Html(session[2]) + ": <a href=\"/slo\">Sign out</a></p>")));
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        Write(ctx, "text/plain", "Error: " + path + " is not answered by the SAML identity provider stand-in");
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

        /// <summary>The Response for the signed-in login name, posted to the assertion consumer the AuthnRequest names.</summary>
        private void SignIn(HttpListenerContext ctx, XmlElement request, string loginName, string relayState)
        {
            string acs = Consumer(request), id = "_" + Guid.NewGuid().ToString("N"), now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            string sessionIndex = "_s" + Guid.NewGuid().ToString("N");
            var doc = Xml("<samlp:Response xmlns:samlp=\"" + Protocol + "\" xmlns:saml=\"" + Assertion + "\" ID=\"" + id + "\" Version=\"2.0\" IssueInstant=\"" + now +
                "\" Destination=\"" + Esc(acs) + "\" InResponseTo=\"" + Esc(request.GetAttribute("ID")) + "\"><saml:Issuer>" + Esc(Address) + "</saml:Issuer>" +
                "<samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:Success\"/></samlp:Status>" +
                "<saml:Assertion ID=\"_a" + id + "\" Version=\"2.0\" IssueInstant=\"" + now + "\"><saml:Issuer>" + Esc(Address) + "</saml:Issuer>" +
                "<saml:Subject><saml:NameID Format=\"urn:oasis:names:tc:SAML:2.0:nameid-format:persistent\">" + Esc(loginName) + "</saml:NameID></saml:Subject>" +
                "<saml:AuthnStatement AuthnInstant=\"" + now + "\" SessionIndex=\"" + sessionIndex + "\"/></saml:Assertion></samlp:Response>");
            ctx.Response.AppendCookie(new Cookie(SessionCookie, Uri.EscapeDataString(loginName + "\n" + sessionIndex + "\n" + request["Issuer", Assertion].InnerText.Trim()), "/"));
            PostTo(ctx, acs, "SAMLResponse", Sign(doc, id), relayState);
        }

        /// <summary>The LogoutResponse to the LogoutRequest, posted to the portal's logout.aspx beside the login.aspx of its Issuer.</summary>
        private void SignOut(HttpListenerContext ctx, XmlElement request, string relayState)
        {
            string slo = LogoutService(request["Issuer", Assertion].InnerText), id = "_" + Guid.NewGuid().ToString("N");
            var doc = Xml("<samlp:LogoutResponse xmlns:samlp=\"" + Protocol + "\" xmlns:saml=\"" + Assertion + "\" ID=\"" + id + "\" Version=\"2.0\" IssueInstant=\"" +
                DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "\" Destination=\"" + Esc(slo) + "\" InResponseTo=\"" + Esc(request.GetAttribute("ID")) + "\">" +
                "<saml:Issuer>" + Esc(Address) + "</saml:Issuer><samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:Success\"/></samlp:Status></samlp:LogoutResponse>");
            EndSession(ctx);
            PostTo(ctx, slo, "SAMLResponse", Sign(doc, id), relayState);
        }

        /// <summary>The log-out started here: the LogoutRequest for the member of its session, posted to the portal's logout.aspx.</summary>
        private void StartSignOut(HttpListenerContext ctx, string[] session)
        {
            string slo = LogoutService(session[2]), id = "_" + Guid.NewGuid().ToString("N");
            var doc = Xml("<samlp:LogoutRequest xmlns:samlp=\"" + Protocol + "\" xmlns:saml=\"" + Assertion + "\" ID=\"" + id + "\" Version=\"2.0\" IssueInstant=\"" +
                DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "\" Destination=\"" + Esc(slo) + "\"><saml:Issuer>" + Esc(Address) + "</saml:Issuer>" +
                "<saml:NameID Format=\"urn:oasis:names:tc:SAML:2.0:nameid-format:persistent\">" + Esc(session[0]) + "</saml:NameID>" +
                "<samlp:SessionIndex>" + Esc(session[1]) + "</samlp:SessionIndex></samlp:LogoutRequest>");
            EndSession(ctx);
            PostTo(ctx, slo, "SAMLRequest", Sign(doc, id), "");
        }

        /// <summary>The portal's single-logout service: logout.aspx beside the login.aspx its Issuer names, with the Issuer's query.</summary>
        private static string LogoutService(string spIssuer)
        {
            var issuer = new UriBuilder(spIssuer.Trim());
            issuer.Path = issuer.Path.Substring(0, issuer.Path.LastIndexOf('/') + 1) + "logout.aspx";
            return issuer.Uri.ToString();
        }

        /// <summary>The member this browser is signed in as here (login name, SessionIndex, the portal's Issuer), or null.</summary>
        private static string[] Session(HttpListenerContext ctx)
        {
            string value = ctx.Request.Cookies[SessionCookie]?.Value;
            return string.IsNullOrEmpty(value) ? null : Uri.UnescapeDataString(value).Split('\n');
        }

        private static void EndSession(HttpListenerContext ctx)
        {
            ctx.Response.AppendCookie(new Cookie(SessionCookie, "", "/") { Expires = DateTime.UtcNow.AddDays(-1) });
        }

        /// <summary>The AuthnRequest's assertion consumer (else its Issuer, the portal's login page).</summary>
        private static string Consumer(XmlElement request)
        {
            string acs = request.GetAttribute("AssertionConsumerServiceURL");
            return acs.Length > 0 ? acs : request["Issuer", Assertion].InnerText.Trim();
        }

        /// <summary>The message signed with the IdP's key: an enveloped signature over the whole message, after its Issuer.</summary>
        private string Sign(XmlDocument doc, string id)
        {
            var signed = new SignedXml(doc) { SigningKey = _key };
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signed.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
            var reference = new Reference("#" + id) { DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256" };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(reference);
            signed.ComputeSignature();
            doc.DocumentElement.InsertAfter(doc.ImportNode(signed.GetXml(), true), doc.DocumentElement.FirstChild);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }

        /// <summary>The HTTP-POST binding: a page whose form posts the SAML message (SAMLResponse or SAMLRequest) and RelayState to the portal by itself.</summary>
        private static void PostTo(HttpListenerContext ctx, string url, string field, string samlMessage, string relayState)
        {
            Write(ctx, "text/html", "<!DOCTYPE html><html><head><title>SAML identity provider stand-in</title></head><body onload=\"document.forms[0].submit()\">" +
                "<form method=\"post\" action=\"" + Html(url) + "\">" + Hidden(field, samlMessage) + Hidden("RelayState", relayState) +
                "<noscript><input type=\"submit\" value=\"Continue\" /></noscript></form></body></html>");
        }

        /// <summary>A SAML message as it came: base64, deflated (HTTP-Redirect binding) or not (HTTP-POST binding).</summary>
        private static XmlDocument Decode(string message)
        {
            if (string.IsNullOrEmpty(message)) throw new InvalidOperationException("no SAMLRequest");
            byte[] bytes = Convert.FromBase64String(message);
            if (bytes[0] != (byte)'<')
                using (var inflate = new DeflateStream(new MemoryStream(bytes), CompressionMode.Decompress))
                using (var inflated = new MemoryStream())
                {
                    inflate.CopyTo(inflated);
                    bytes = inflated.ToArray();
                }
            return Xml(Encoding.UTF8.GetString(bytes));
        }

        private static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(text);
            return doc;
        }

        private static string Esc(string s) { return SecurityElement.Escape(s ?? ""); }
        private static string Html(string s) { return WebUtility.HtmlEncode(s ?? ""); }
        private static string Hidden(string name, string value) { return "<input type=\"hidden\" name=\"" + name + "\" value=\"" + Html(value) + "\" />"; }

        private static string Page(string title, string body)
        {
            return "<!DOCTYPE html><html><head><title>" + title + " (SAML identity provider stand-in)</title></head><body><h1>" + title + "</h1>" + body + "</body></html>";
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
