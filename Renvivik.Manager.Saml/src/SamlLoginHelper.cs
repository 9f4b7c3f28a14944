/*
 * Builds SAML 2.0 AuthnRequest messages and turns an identity provider's login response into a
 * Saml2Response. EncodeLoginRequest writes the request with an XmlWriter and passes it to the base
 * class encoder for the chosen binding. DecodeLoginResponse decodes the text, reads the status,
 * then checks the signature on the whole response. If that check fails, it falls back to
 * CheckAndRetriveSignedAssertion, which checks each assertion on its own. Fields are read only
 * from content whose signature verified, and the result is rejected when no NameID value was
 * obtained.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;

namespace Renvivik.Manager.Saml
{
    public class SamlLoginHelper : SamlHelper
    {
        /// <summary>
        /// Get an encoded string of the login request xml
        /// </summary>
        /// <param name="saml2LoginRequest">SAML login request obejct to encode</param>
        /// <param name="binding">Binding method for encoding data</param>
        /// <returns></returns>
        public static string EncodeLoginRequest(Saml2LoginRequest saml2LoginRequest,
            RenvivikCommon.SamlBinding binding)
        {
            // The XmlWriter's using block ends before sw.ToString is read, so all elements are
            // flushed first. Omitting the declaration makes the text start at AuthnRequest.
            using (var sw = new StringWriter())
            {
                var xmlWriterSettings = new XmlWriterSettings {OmitXmlDeclaration =true};
                using (var xw = XmlWriter.Create(sw, xmlWriterSettings))
                {
                    xw.WriteStartElement("samlp", "AuthnRequest", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xw.WriteAttributeString("ID", saml2LoginRequest.Id);
                    xw.WriteAttributeString("Version", "2.0");
                    xw.WriteAttributeString("IssueInstant", saml2LoginRequest.IssueInstant);
                    // The issuer value is also sent as AssertionConsumerServiceURL.
                    // ProtocolBinding asks for the answer over HTTP-POST, whichever binding
                    // carries this request.
                    xw.WriteAttributeString("AssertionConsumerServiceURL", saml2LoginRequest.Issuer);
                    xw.WriteAttributeString("ProtocolBinding", "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST");
                    xw.WriteStartElement("saml", "Issuer", "urn:oasis:names:tc:SAML:2.0:assertion");
                    xw.WriteString(saml2LoginRequest.Issuer);
                    xw.WriteEndElement();
                    xw.WriteStartElement("samlp", "NameIDPolicy", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xw.WriteAttributeString("Format", "urn:oasis:names:tc:SAML:2.0:nameid-format:persistent");
                    xw.WriteAttributeString("AllowCreate", "true");
                    xw.WriteEndElement();
                    xw.WriteStartElement("samlp", "RequestedAuthnContext", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xw.WriteAttributeString("Comparison", string.Format("{0}", saml2LoginRequest.ComparisonMode));
                    // A comma-separated list, where null means Password alone.
                    // "PasswordProtectedTransport, X509" yields one AuthnContextClassRef ending
                    // ac:classes:PasswordProtectedTransport and one ending ac:classes:X509. An
                    // entry rejected by IIsNullOrEmpty, such as the middle one in "A,,B", becomes
                    // Password.
                    var requestAuthnContexts = (saml2LoginRequest.RequestedAuthnContexts ?? "Password").Split(new []{ ','});
                    foreach (var authnContext in requestAuthnContexts)
                    {
                        xw.WriteStartElement("saml", "AuthnContextClassRef", "urn:oasis:names:tc:SAML:2.0:assertion");
                        xw.WriteString(string.Format("urn:oasis:names:tc:SAML:2.0:ac:classes:{0}",
                            authnContext.IIsNullOrEmpty(true) ? "Password" : authnContext.Trim()));
                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(sw.ToString());
                // The document is re-parsed because the shared encoder takes an XmlDocument; it
                // throws for bindings other than redirect and POST.
                return XmlToEncodedString(xmlDoc, binding);
            }
        }

        /// <summary>
        /// The status is read with an absolute path before any signature check. The root must
        /// therefore be a protocol-namespace Response, and a missing StatusCode throws even when
        /// the message is signed.
        /// </summary>
        public static Saml2Response DecodeLoginResponse(string responseMessage,
            X509Certificate2 certificate,
            RenvivikCommon.SamlBinding binding, IConfigSAML configuration)
        {
            if (responseMessage.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML209: Response message from IDP was empty.");
            }

            XmlDocument xmlContent = StringToDecodedXml(responseMessage, binding);            
            var response = new Saml2Response(configuration);            
            var statusNode = xmlContent.SelectSingleNode("/saml2p:Response/saml2p:Status/saml2p:StatusCode", GetXMLNamespaceManager(xmlContent));
            if (statusNode == null)
            {
                throw new Exception("Error SAML203: Status not found in response.");
            }
            
            // When the Response carries its own root-level signature over its ID, fields are read
            // with paths that search the whole response. Otherwise only assertions that verify on
            // their own are used.
            if (ValidateXMLSignatureWithCertificate(certificate, xmlContent))
            {
                response.Issuer = GetIssuerFromXMLBody(xmlContent);
                response.SessionIndex = GetSessionIndexFromAssertion(xmlContent);
                response.ClaimAttributeValue = GetNameIDFromAssertion(xmlContent);
                response.Attributes = GetAttributes(xmlContent);
            }
            else
            {
                response = CheckAndRetriveSignedAssertion(xmlContent, certificate, configuration);                
            }
            
            // Only the top-level StatusCode is read. Its Value URI is matched against the
            // dictionary values, and the matching key is parsed as a SamlStatusCode. A URI absent
            // from the dictionary makes Single throw InvalidOperationException.
            response.StatusValue = (SamlStatusCode) Enum.Parse(typeof (SamlStatusCode),
                SamlStatusDic.Where(item => item.Value == statusNode.Attributes["Value"].Value).Single().Key);

            // In this class ClaimAttributeValue is assigned only after a signature has verified.
            // An empty value here, whether from unverified content or a blank NameID, is rejected.
            if (response.ClaimAttributeValue.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML212: Signed SAML response does not match certificate, NameID not found.");
            }             

            return response;
        }

        /// <summary>
        /// Get the user name from the Response. Gets the specified attribute, else the name id
        /// </summary>
        /// <param name="response"></param>
        /// <param name="claimAttributeName"></param>
        /// <returns></returns>
        public static string GetLoginClaimAttribute(Saml2Response response, string claimAttributeName)
        {
            string userName = "";
            if (claimAttributeName.IIsNullOrEmpty(true) ||
                claimAttributeName.ToLower().Equals("nameid"))
            {
                userName = response.ClaimAttributeValue;
            }
            else
            {
                if (!response.Attributes.TryGetValue(claimAttributeName, out userName))
                {
                    throw new Exception("Error SAML108: Unable to find the specified claim attribute.");
                }
            }
            return userName;
        }

        /// <summary>
        /// Each Assertion under the Response gets its own document, so the root-level signature
        /// search and the ID reference check apply to that assertion. When several assertions
        /// verify, the last one's values win. An exception from one assertion is logged and
        /// skipped, and any fields it set before failing remain.
        /// </summary>
        private static Saml2Response CheckAndRetriveSignedAssertion(XmlDocument xmlDoc,
            X509Certificate2 certificate, IConfigSAML configuration)
        {
            var response = new Saml2Response(configuration);
            foreach (XmlNode node in xmlDoc.SelectNodes("/samlp:Response/saml:Assertion", GetXMLNamespaceManager(xmlDoc)))
            {
                XmlDocument tempXml = new XmlDocument();
                tempXml.LoadXml(node.OuterXml);
                try
                {
                    if (ValidateXMLSignatureWithCertificate(certificate, tempXml))
                    {
                        response.Issuer = GetIssuerFromXMLBody(tempXml);
                        response.SessionIndex = GetSessionIndexFromAssertion(tempXml);
                        response.ClaimAttributeValue = GetNameIDFromAssertion(tempXml);
                        response.Attributes = GetAttributes(tempXml);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.AddExceptionLog("SamlLoginHelper", ex, 0, "", false);
                }
            }

            return response;
        }

        private static string GetIssuerFromXMLBody(XmlDocument xmlContent)
        {
            // node()/saml:Issuer matches only an Issuer directly under the root, so a full
            // response yields its outer Issuer.
            var issuerNode = xmlContent.SelectSingleNode("node()/saml:Issuer", GetXMLNamespaceManager(xmlContent));
            if (issuerNode == null)
            {
                throw new Exception("Error SAML203: Issuer not found in response.");
            }

            return issuerNode.InnerText;
        }

        private static string GetSessionIndexFromAssertion(XmlDocument xmlContent)
        {
            XmlNode authNStatement = xmlContent.SelectSingleNode("//saml:AuthnStatement", GetXMLNamespaceManager(xmlContent));
            if (authNStatement == null)
            {
                throw new Exception("Error SAML204: No session index could be found in response from IDP.");
            }
            // Takes the first AuthnStatement in document order. It must carry SessionIndex, since
            // GetNamedItem returns null otherwise and reading InnerText then throws.
            return authNStatement.Attributes.GetNamedItem("SessionIndex").InnerText;
        }

        private static string GetNameIDFromAssertion(XmlDocument xmlContent)
        {
            XmlNode subject = xmlContent.SelectSingleNode("//saml:Subject/saml:NameID", GetXMLNamespaceManager(xmlContent));
            if (subject == null)
            {
                throw new Exception("Error SAML202: No claim attribute or claim attribute value of NameID could be found in response.");
            }
            return subject.InnerText;
        }

        /// <summary>
        /// Reads only the first AttributeStatement and maps each child element's Name to its
        /// InnerText. Values "a" and "b" under one attribute give "ab", and a repeated Name makes
        /// Add throw ArgumentException. Returns null, not an empty dictionary, when there is no
        /// statement.
        /// </summary>
        private static Dictionary<string, string> GetAttributes(XmlDocument xmlContent)
        {
            var attributes = new Dictionary<string, string>();
            XmlNode attributeNode = xmlContent.SelectSingleNode("//saml:AttributeStatement", 
                GetXMLNamespaceManager(xmlContent));
            if (attributeNode == null)
            {
                return null;
            }

            foreach (XmlNode childNode in attributeNode)
            {
                var xmlElement = childNode as XmlElement;
                if (xmlElement == null)
                {
                    continue;
                }
                attributes.Add(xmlElement.GetAttribute("Name"), xmlElement.InnerText);
            }
            return attributes;
        }

        /// <summary>
        /// Mirrors XmlToEncodedString: inflate after Base64 for redirect, Base64 alone for POST.
        /// </summary>
        private static XmlDocument StringToDecodedXml(string message, RenvivikCommon.SamlBinding binding)
        {
            switch (binding)
            {
                case RenvivikCommon.SamlBinding.HttpRedirect:
                    return DecodeAndInflate(message);
                case RenvivikCommon.SamlBinding.HttpPost:
                    return Decode(message);
                default:
                    throw new Exception("Error SAML103: Binding method not specified for decoding authentication request.");
            }
        }
    }
}
