using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Manager;

namespace Renvivik.Manager.Saml
{
    /// <summary>
    /// Methods related to conversions of application's SAML objects types (model) to/from XML for
    /// sending to/from IDP.
    /// </summary>
    public class SamlLogoutHelper : SamlHelper
    {
        /// <summary>
        /// Encodes logout request object to string for consumption by IDP.
        /// </summary>
        /// <param name="saml2LogoutRequest">Saml2LogoutRequest object containing information related to SAML logout request</param>
        /// <param name="certificate">X509Certificate2 object containing certificate to use to sign logout request</param>
        /// <param name="binding">SAMLBindingEnum</param>
        /// <returns>A base64 (URL Encoded), deflated string of SAML XML document</returns>
        public static string EncodeLogoutRequest(Saml2LogoutRequest saml2LogoutRequest
                                               , X509Certificate2 certificate
                                               , RenvivikCommon.SamlBinding binding)
        {
            using (var stringWriter = new StringWriter())
            {
                var writerSettings = new XmlWriterSettings();
                writerSettings.OmitXmlDeclaration = true;
                using (var xmlWriter = XmlWriter.Create(stringWriter, writerSettings))
                {
                    xmlWriter.WriteStartElement("samlp", "LogoutRequest", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xmlWriter.WriteAttributeString("xmlns", "urn:oasis:names:tc:SAML:2.0:metadata");
                    xmlWriter.WriteAttributeString("Destination", saml2LogoutRequest.DestinationUrl);
                    xmlWriter.WriteAttributeString("ID", saml2LogoutRequest.Id);
                    xmlWriter.WriteAttributeString("Version", "2.0");
                    xmlWriter.WriteAttributeString("IssueInstant", saml2LogoutRequest.IssueInstant);

                    xmlWriter.WriteStartElement("Issuer", "urn:oasis:names:tc:SAML:2.0:assertion");
                    xmlWriter.WriteString(saml2LogoutRequest.Issuer);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("saml", "NameID", "urn:oasis:names:tc:SAML:2.0:assertion");
                    xmlWriter.WriteAttributeString("Format", "urn:oasis:names:tc:SAML:2.0:nameid-format:persistent");
                    xmlWriter.WriteString(saml2LogoutRequest.ClaimAttributeValue);
                    xmlWriter.WriteEndElement();

                    //This element is OPTIONAL.
                    xmlWriter.WriteStartElement("samlp", "SessionIndex", null);
                    xmlWriter.WriteString(saml2LogoutRequest.SessionIndex);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }

                var samlAuthenticationRequest = new XmlDocument();
                samlAuthenticationRequest.LoadXml(stringWriter.ToString());

                //if a certificate is included, sign the document
                if (certificate != null)
                {
                    samlAuthenticationRequest = SignXmlDocumentWithCertificate(samlAuthenticationRequest, certificate);
                }

                return XmlToEncodedString(samlAuthenticationRequest, binding);
            }
        }

        /// <summary>
        /// Decodes SAML logout request object from string received from IDP.
        /// </summary>
        /// <param name="requestString">String containing base64 (URL Encoded), deflated string of SAML XML document</param>
        /// <param name="binding">SAMLBindingEnum</param>
        /// <param name="configuration">IConfigSAML</param>
        /// <returns>new Saml2LogoutRequest</returns>
        public static Saml2LogoutRequest DecodeLogoutRequest(string requestString
                                                          , RenvivikCommon.SamlBinding binding
                                                          , IConfigSAML configuration)
        {
            var xDoc = new XmlDocument();

            //if encoding/compression indicators not specified in SAMLLogoutBinding (configuration file), fail.
            switch (binding)
            {
                case RenvivikCommon.SamlBinding.HTTPRedirect:
                    {
                        xDoc = DecodeAndInflate(requestString);
                        break;
                    }
                case RenvivikCommon.SamlBinding.HTTPPost:
                    {
                        xDoc = Decode(requestString);
                        break;
                    }
                default:
                    throw new Exception("Error SAML206: Unable to determine binding method of SAML logout request.");
            }

            var logoutRequest = new Saml2LogoutRequest(configuration);

            //Check for NameID, NameID contains the claim atribute value used for lookup of the Renvivik user
            var nameIDNode = xDoc.SelectSingleNode("/samlp:LogoutRequest/saml2:NameID", GetXMLNamespaceManager(xDoc));
            if (nameIDNode == null)
            {
                throw new Exception("Error SAML202: No claim attribute or claim attribute value of NameID could be found in request.");
            }
            logoutRequest.ClaimAttributeValue = nameIDNode.InnerText;

            //Check for SessionIndex.
            var sessionIndexNode = xDoc.SelectSingleNode("/samlp:LogoutRequest/samlp:SessionIndex", GetXMLNamespaceManager(xDoc));
            if (sessionIndexNode != null)
            {
                logoutRequest.SessionIndex = sessionIndexNode.InnerText;
            }

            var idNode = xDoc.SelectSingleNode("/samlp:LogoutRequest", GetXMLNamespaceManager(xDoc));
            if (idNode == null)
            {
                throw new Exception("Error SAML202: No ID could be found in request.");
            }
            logoutRequest.Id = idNode.Attributes.GetNamedItem("ID").InnerText;

            return logoutRequest;
        }

        /// <summary>
        /// Decodes SAML logout response object from string received from IDP.
        /// </summary>
        /// <param name="responseString">String containing base64 (URL Encoded), deflated string of SAML XML document</param>
        /// <param name="certificate">X509Certificate2 object containing certificate used to sign response</param>
        /// <param name="binding">SAMLBindingEnum</param>
        /// <param name="configuration">IConfigSAML</param>
        /// <returns>new Saml2Response</returns>
        public static Saml2Response DecodeLogoutResponse(string responseString
                                                       , X509Certificate2 certificate
                                                       , RenvivikCommon.SamlBinding binding
                                                       , IConfigSAML configuration)
        {
            var xDoc = new XmlDocument();

            if (responseString.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML209: Response message from IDP was empty.");
            }

            //if encoding/compression indicators not specified in SAMLLogoutBinding (configuration file), fail.
            switch (binding)
            {
                case RenvivikCommon.SamlBinding.HTTPRedirect:
                    {
                        xDoc = DecodeAndInflate(responseString);
                        break;
                    }
                case RenvivikCommon.SamlBinding.HTTPPost:
                    {
                        xDoc = Decode(responseString);
                        break;
                    }
                default:
                    throw new Exception("Error SAML206: Unable to determine binding method of SAML logout response.");
            }

            //if a certificate is included, verify the signature of the response document
            if (certificate != null && binding == RenvivikCommon.SamlBinding.HTTPPost && !ValidateXMLSignatureWithCertificate(certificate, xDoc))
            {
                throw new Exception("Error SAML: Signature of logout response could not be verified.");
            }

            //check for status
            XmlNode statusCodeNode = xDoc.SelectSingleNode("/samlp:LogoutResponse/samlp:Status/samlp:StatusCode", GetXMLNamespaceManager(xDoc));
            if (statusCodeNode == null)
            {
                throw new Exception("Error SAML202: No claim attribute or claim attribute value of NameID could be found in response.");
            }
            var logoutResponse = new Saml2Response(configuration);
            SamlStatusCode statusValue;
            Enum.TryParse(SamlStatusDic
                                  .Where(item => item.Value == statusCodeNode.Attributes.GetNamedItem("Value").InnerText || item.Key == statusCodeNode.Attributes.GetNamedItem("Value").InnerText)
                                  .FirstOrDefault()
                                  .Key, out statusValue);
            logoutResponse.StatusValue = statusValue;
            return logoutResponse;
        }

        /// <summary>
        /// Encodes logout response object to string for consumption by IDP.
        /// </summary>
        /// <param name="logoutResponse">Saml2Response object containing information related to SAML logout response</param>
        /// <param name="binding">SAMLBindingEnum</param>
        /// <returns>A base64 (URL Encoded), deflated string of SAML XML document</returns>
        public static String EncodeLogoutResponse(Saml2Response logoutResponse
                                                   , RenvivikCommon.SamlBinding binding)
        {
            using (var stringWriter = new StringWriter())
            {
                var writerSettings = new XmlWriterSettings();
                writerSettings.OmitXmlDeclaration = true;
                using (var xmlWriter = XmlWriter.Create(stringWriter, writerSettings))
                {
                    xmlWriter.WriteStartElement("samlp", "LogoutResponse", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xmlWriter.WriteAttributeString("xmlns", "urn:oasis:names:tc:SAML:2.0:metadata");
                    xmlWriter.WriteAttributeString("Destination", logoutResponse.DestinationUrl);
                    xmlWriter.WriteAttributeString("ID", logoutResponse.Id);
                    xmlWriter.WriteAttributeString("Version", "2.0");
                    xmlWriter.WriteAttributeString("IssueInstant", logoutResponse.IssueInstant);
                    xmlWriter.WriteAttributeString("InResponseTo", logoutResponse.InResponseTo);

                    xmlWriter.WriteStartElement("Issuer", "urn:oasis:names:tc:SAML:2.0:assertion");
                    xmlWriter.WriteString(logoutResponse.Issuer);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("samlp", "Status", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xmlWriter.WriteStartElement("samlp", "StatusCode", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xmlWriter.WriteAttributeString("Value", logoutResponse.StatusValue.ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndElement();
                }

                var samlLogoutResponse = new XmlDocument();
                samlLogoutResponse.LoadXml(stringWriter.ToString());

                return XmlToEncodedString(samlLogoutResponse, binding);
            }
        }

        ////
        ////Where SAML 2.0 says that Signature element should follow Issuer element ('Issuer' "MUST be followed by an optional 'ds:Signature' element
        ////containing a detached XML signature that signs the request.").
        ////
        private static XmlDocument SignXmlDocumentWithCertificate(XmlDocument xDoc, X509Certificate2 certificate)
        {

            var signedXML = new SignedXml(xDoc)
            {
                SigningKey = certificate.PrivateKey
            };

            var reference = new Reference();
            reference.Uri = "";
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());

            signedXML.AddReference(reference);

            //add the certificate to the KeyInfo
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));

            //set some xml attributes
            signedXML.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signedXML.KeyInfo = keyInfo;

            //Compute the signature.
            signedXML.ComputeSignature();

            //Get the XML representation of the signature and save
            //it to an XmlElement object.
            XmlElement xmlDigitalSignature = signedXML.GetXml();

            // Append the element to the XML document.
            var namespaceManager = new XmlNamespaceManager(xDoc.NameTable);
            namespaceManager.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");

            //The Signature must follow the Issuer element of the message whose meaning it signs
            XmlNode issuerElement = xDoc.SelectSingleNode("//saml:Issuer", namespaceManager);
            xDoc.DocumentElement.InsertAfter(xmlDigitalSignature, issuerElement);


            return xDoc;
        }
    }
}
