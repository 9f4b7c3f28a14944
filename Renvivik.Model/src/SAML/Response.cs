/*
 * Reads a SAML message and checks its signature. LoadXml or LoadXmlFromBase64 must run before any
 * other method, because they build both the document and the prefix table (samlp, saml, ds) that
 * every XPath query below needs. GetNameID reads the subject through GetAttributeValue, and the
 * claim readers scan the assertion's AttributeStatement. Both validators go through
 * CheckSignature: one passes the certificate file named in the settings given to the constructor,
 * the other passes none.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace Renvivik.Model.SAML
{
    /// <summary>
    /// A SAML 2.0 message from the identity provider (a sign-in response or a sign-out request or response): its
    /// signature checked, the user's NameID and claims read from it.
    /// </summary>
    public class Response
    {
        private readonly AccountSettings accountSettings;
        private XmlDocument xmlDoc;
        private XmlNamespaceManager namespaces;

        public Response(AccountSettings accountSettings)
        {
            this.accountSettings = accountSettings;
        }

        public void LoadXml(string xml)
        {
            // PreserveWhitespace keeps the text exactly as it was signed, so digests over it still
            // match; a null XmlResolver stops external resources from being fetched while parsing.
            xmlDoc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            xmlDoc.LoadXml(xml);
            // The manager must be built on this document's NameTable, so it is rebuilt on every
            // load.
            namespaces = new XmlNamespaceManager(xmlDoc.NameTable);
            namespaces.AddNamespace("samlp", AuthenticationRequest.ProtocolNs);
            namespaces.AddNamespace("saml", AuthenticationRequest.AssertionNs);
            namespaces.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
        }

        public void LoadXmlFromBase64(string response)
        {
            // The posted message is Base64 of UTF-8 XML; text that is not valid Base64 throws
            // FormatException before anything is parsed.
            LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(response)));
        }

        /// <summary>The attribute of the first node the XPath finds, or its text when attributeName is empty; null when there is no such node.</summary>
        public string GetAttributeValue(string xpath, string attributeName)
        {
            XmlNode node = xmlDoc.SelectSingleNode(xpath, namespaces);
            if (node == null)
                return null;
            if (string.IsNullOrEmpty(attributeName))
                return node.InnerText;
            // Attributes is null for nodes that are not elements, such as text nodes, so that case
            // also yields null.
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[attributeName];
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>Checks the message's signature with the identity provider's certificate from the settings.</summary>
        public bool ValidateSignatureWithCertificate(ref string message)
        {
            // A missing setting or file gives false with a message instead of an exception from
            // the file read.
            if (string.IsNullOrEmpty(accountSettings.CertificatePath) || !File.Exists(accountSettings.CertificatePath))
            {
                message = "Certificate file not found: " + accountSettings.CertificatePath;
                return false;
            }
            var certificate = new X509Certificate2(File.ReadAllBytes(accountSettings.CertificatePath));
            return CheckSignature(certificate, ref message);
        }

        /// <summary>Checks the message's signature with the key the signature itself carries.</summary>
        public bool ValidateSignature(ref string message)
        {
            return CheckSignature(null, ref message);
        }

        public string GetNameID(ref string errorMessage)
        {
            string nameID = GetAttributeValue("/samlp:Response/saml:Assertion/saml:Subject/saml:NameID", "");
            // The error text is set only when nothing is found; the return is "" rather than null,
            // so callers can test the string directly.
            if (string.IsNullOrEmpty(nameID))
                errorMessage = "No NameID found in the SAML response.";
            return nameID ?? "";
        }

        /// <summary>The value of the configured claim attribute.</summary>
        public string GetClaimAttributeValue(ref string errorMessage)
        {
            string value = GetClaimAttributeValue(accountSettings.SAMLClaimAttributeString);
            if (string.IsNullOrEmpty(value))
                errorMessage = "Claim attribute " + accountSettings.SAMLClaimAttributeString + " not found in the SAML response.";
            return value;
        }

        /// <summary>The value of the named attribute in the assertion, or "" when it has none.</summary>
        public string GetClaimAttributeValue(string attributeName)
        {
            // The first attribute whose Name matches, ignoring case, wins, and only its first
            // AttributeValue is read. A missing attribute and an empty value both give "".
            foreach (XmlNode attribute in xmlDoc.SelectNodes("/samlp:Response/saml:Assertion/saml:AttributeStatement/saml:Attribute", namespaces))
            {
                XmlAttribute name = attribute.Attributes["Name"];
                if (name != null && string.Equals(name.Value, attributeName, StringComparison.OrdinalIgnoreCase))
                {
                    XmlNode value = attribute.SelectSingleNode("saml:AttributeValue", namespaces);
                    return value == null ? "" : value.InnerText;
                }
            }
            return "";
        }

        private bool CheckSignature(X509Certificate2 certificate, ref string message)
        {
            // This finds every ds:Signature anywhere in the message, for example on both the
            // Response and its Assertion; an unsigned message fails.
            XmlNodeList signatures = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count == 0)
            {
                message = "The SAML message is not signed.";
                return false;
            }
            foreach (XmlElement signature in signatures)
            {
                // Each signature is checked against its parent element, so its references resolve
                // within that element; any one that fails fails the whole message.
                var signedXml = new SignedXml((XmlElement)signature.ParentNode);
                signedXml.LoadXml(signature);
                // With no certificate, the key comes from the signature's own KeyInfo; with one,
                // the true argument checks only the signature value, not the certificate chain.
                bool valid = certificate == null ? signedXml.CheckSignature() : signedXml.CheckSignature(certificate, true);
                if (!valid)
                {
                    message = "The SAML message's signature is not valid.";
                    return false;
                }
            }
            return true;
        }
    }
}
