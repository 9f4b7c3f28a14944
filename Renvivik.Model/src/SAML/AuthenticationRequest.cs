/*
 * Both builders write their XML with an XmlWriter into a StringBuilder and pass the text to
 * AddToUrl, which deflates it, base64-encodes and URL-encodes it, and appends RelayState when set;
 * DeSerialize reverses the base64 and deflate steps for a message that arrived the same way. The
 * two settings objects are kept by reference and read on each call, so RelayState, AuthContext and
 * any setting changed after construction count for the next message built. Each message gets a
 * fresh random ID and the current UTC time.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using Renvivik.Common;

namespace Renvivik.Model.SAML
{
    /// <summary>
    /// Builds the SAML 2.0 messages the service provider sends by HTTP redirect: the sign-in request
    /// (AuthnRequest) and the answer to a sign-out request (LogoutResponse), each deflated, base64-encoded and
    /// put in the identity provider's address with the relay state.
    /// </summary>
    public class AuthenticationRequest
    {
        internal const string ProtocolNs = "urn:oasis:names:tc:SAML:2.0:protocol";
        internal const string AssertionNs = "urn:oasis:names:tc:SAML:2.0:assertion";

        private readonly AppSettings appSettings;
        private readonly AccountSettings accountSettings;

        /// <summary>
        /// Neither settings object is checked here; a null one throws a NullReferenceException at
        /// the first Get call that reads it.
        /// </summary>
        public AuthenticationRequest(AppSettings appSettings, AccountSettings accountSettings)
        {
            this.appSettings = appSettings;
            this.accountSettings = accountSettings;
            // Starts empty, which AddToUrl treats the same as null: no RelayState parameter is
            // added until a caller sets one.
            RelayState = "";
        }

        public string RelayState { get; set; }

        /// <summary>An authentication context class URN that replaces the configured ones.</summary>
        public string AuthContext { get; set; }

        /// <summary>The identity provider's sign-in address carrying the request, or "" when none is configured.</summary>
        public string GetSAMLLoginURL()
        {
            // Without a sign-in address there is nowhere to send the request, so callers get ""
            // rather than a query string with no address in front.
            if (string.IsNullOrWhiteSpace(accountSettings.IdpSSOLoginUrl))
                return "";

            var xml = new StringBuilder();
            // OmitXmlDeclaration matters because a writer over a StringBuilder would declare
            // UTF-16, while AddToUrl encodes the text as UTF-8.
            using (var w = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("samlp", "AuthnRequest", ProtocolNs);
                // The leading underscore keeps the ID a valid XML name, which may not start with a
                // digit; format "N" gives 32 hex digits with no dashes.
                w.WriteAttributeString("ID", "_" + Guid.NewGuid().ToString("N"));
                w.WriteAttributeString("Version", "2.0");
                w.WriteAttributeString("IssueInstant", IssueInstant());
                w.WriteAttributeString("Destination", accountSettings.IdpSSOLoginUrl);
                // The identity provider is asked to answer by HTTP POST, although this request
                // itself travels in the query string.
                w.WriteAttributeString("ProtocolBinding", "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST");
                w.WriteElementString("saml", "Issuer", AssertionNs, appSettings.Issuer);
                // NameIDPolicy is written only when a format is configured, and AllowCreate lets
                // the identity provider make a new identifier for the user.
                if (!string.IsNullOrWhiteSpace(accountSettings.SamlRequestFormat))
                {
                    w.WriteStartElement("samlp", "NameIDPolicy", ProtocolNs);
                    w.WriteAttributeString("Format", accountSettings.SamlRequestFormat);
                    w.WriteAttributeString("AllowCreate", "true");
                    w.WriteEndElement();
                }
                // Example: with AuthContext empty and "urn:a; urn:b,," configured, the list is
                // ["urn:a", "urn:b"]; a set AuthContext is sent alone and untrimmed.
                string[] contexts = string.IsNullOrWhiteSpace(AuthContext)
                    ? (accountSettings.SAMLRequestedAuthnContexts ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).Where(c => c.Length > 0).ToArray()
                    : new[] { AuthContext };
                // With no contexts the RequestedAuthnContext element, and its Comparison
                // attribute, are left out entirely.
                if (contexts.Length > 0)
                {
                    w.WriteStartElement("samlp", "RequestedAuthnContext", ProtocolNs);
                    w.WriteAttributeString("Comparison", Comparison(accountSettings.SAMLComparisonMode));
                    foreach (string context in contexts)
                        w.WriteElementString("saml", "AuthnContextClassRef", AssertionNs, context);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            // This runs after the using block, so the writer has been disposed and has flushed all
            // its output into the StringBuilder.
            return AddToUrl(accountSettings.IdpSSOLoginUrl, "SAMLRequest", xml.ToString());
        }

        /// <summary>The identity provider's sign-out address carrying the answer to its sign-out request.</summary>
        public string GetSAMLLogoutResponse(bool successFlag, string inResponseTo)
        {
            var xml = new StringBuilder();
            using (var w = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("samlp", "LogoutResponse", ProtocolNs);
                w.WriteAttributeString("ID", "_" + Guid.NewGuid().ToString("N"));
                w.WriteAttributeString("Version", "2.0");
                w.WriteAttributeString("IssueInstant", IssueInstant());
                // A missing sign-out address becomes "" here and in AddToUrl, which then returns a
                // string that begins with "?SAMLResponse=".
                w.WriteAttributeString("Destination", accountSettings.IdpSSOLogoutUrl ?? "");
                w.WriteAttributeString("InResponseTo", inResponseTo ?? "");
                w.WriteElementString("saml", "Issuer", AssertionNs, appSettings.Issuer);
                w.WriteStartElement("samlp", "Status", ProtocolNs);
                w.WriteStartElement("samlp", "StatusCode", ProtocolNs);
                // successFlag picks the top-level status: Success, or Requester, which lays the
                // failure on the sender of the sign-out request.
                w.WriteAttributeString("Value", "urn:oasis:names:tc:SAML:2.0:status:" + (successFlag ? "Success" : "Requester"));
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return AddToUrl(accountSettings.IdpSSOLogoutUrl ?? "", "SAMLResponse", xml.ToString());
        }

        /// <summary>The XML of a message sent by redirect (base64 of the deflated XML).</summary>
        public static string DeSerialize(string encodedMessage)
        {
            // The text must already be URL-decoded: percent escapes are not base64 and make
            // Convert.FromBase64String throw a FormatException.
            byte[] bytes = Convert.FromBase64String(encodedMessage);
            // Raw deflate with no zlib header, the same form AddToUrl writes.
            using (var inflate = new DeflateStream(new MemoryStream(bytes), CompressionMode.Decompress))
            using (var reader = new StreamReader(inflate, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private string IssueInstant()
        {
            // The trailing Z marks UTC, which DateTime.UtcNow supplies.
            return DateTime.UtcNow.ToString(accountSettings.IssueInstant24hrFormat ? "yyyy-MM-ddTHH:mm:ssZ" : "yyyy-MM-ddThh:mm:ssZ");
        }

        /// <summary>
        /// Maps the configured mode to the Comparison attribute's values; any mode not listed sends
        /// "exact".
        /// </summary>
        private static string Comparison(RenvivikCommon.SamlRequestAuthnContext mode)
        {
            switch (mode)
            {
                case RenvivikCommon.SamlRequestAuthnContext.Minimum: return "minimum";
                case RenvivikCommon.SamlRequestAuthnContext.Maximum: return "maximum";
                case RenvivikCommon.SamlRequestAuthnContext.BestMatch: return "better";
                default: return "exact";
            }
        }

        private string AddToUrl(string url, string parameter, string xml)
        {
            var deflated = new MemoryStream();
            // leaveOpen is true so that disposing the DeflateStream writes its final block while
            // the MemoryStream stays readable for ToArray below.
            using (var deflate = new DeflateStream(deflated, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(xml);
                deflate.Write(bytes, 0, bytes.Length);
            }
            string result = url + (url.Contains("?") ? "&" : "?") + parameter + "=" + HttpUtility.UrlEncode(Convert.ToBase64String(deflated.ToArray()));
            if (!string.IsNullOrEmpty(RelayState))
                result += "&RelayState=" + HttpUtility.UrlEncode(RelayState);
            return result;
        }
    }
}
