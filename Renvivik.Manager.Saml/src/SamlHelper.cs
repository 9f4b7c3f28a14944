/*
 * Converts SAML messages between XmlDocument form and the strings sent over the HTTP-Redirect and
 * HTTP-POST bindings, and checks XML signatures against an identity provider certificate. Outgoing
 * requests go through XmlToEncodedString, which uses raw DEFLATE plus Base64 for redirect and
 * plain Base64 for POST. Incoming text is reversed by Decode or DecodeAndInflate, which keep
 * whitespace so that signed content still verifies. ValidateXMLSignatureWithCertificate accepts a
 * document only when three things hold: a signature sits directly under its root element, that
 * signature's single reference covers the root, and the signature verifies with the certificate's
 * key. All XPath queries use the prefixes set up by GetXMLNamespaceManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Web;
using System.Xml;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Manager.Saml;
using Renvivik.Model;


namespace Renvivik.Manager.Saml
{
	public class SamlHelper
	{
        /// <summary>
        /// Neither result is URL-encoded; Base64 text can contain '+', '/' and '=', which must be
        /// escaped when placed in a query string.
        /// </summary>
        protected static string XmlToEncodedString(XmlDocument message, RenvivikCommon.SamlBinding binding)
		{
			switch (binding)
			{
			case RenvivikCommon.SamlBinding.HttpRedirect:
                    return DeflateAndEncode(message);
                case RenvivikCommon.SamlBinding.HttpPost:
                    return Encode(message);
                default:
					throw new Exception("Binding method not specified for encoding SAMLAuth request.");
			}
		}

		/// <summary>
		/// DecodeLoginResponse searches this map by value to turn a StatusCode URI back into its
		/// key, and then parses that key as a SamlStatusCode name. Each key must therefore match a
		/// member of that enum, and a URI not listed here makes the lookup throw.
		/// </summary>
		public static Dictionary<string, string> SamlStatusDic = new Dictionary<string, string>
		{
			{ "Success", "urn:oasis:names:tc:SAML:2.0:status:Success" },
			{ "Requester", "urn:oasis:names:tc:SAML:2.0:status:Requester" },
			{ "Responder", "urn:oasis:names:tc:SAML:2.0:status:Responder" },
			{ "VersionMismatch", "urn:oasis:names:tc:SAML:2.0:status:VersionMismatch" },
			{ "AuthnFailed", "urn:oasis:names:tc:SAML:2.0:status:AuthnFailed" },
			{ "InvalidAttrNameOrValue", "urn:oasis:names:tc:SAML:2.0:status:InvalidAttrNameOrValue" },
			{ "InvalidNameIdPolicy", "urn:oasis:names:tc:SAML:2.0:status:InvalidNameIDPolicy" },
			{ "NoAuthnContext", "urn:oasis:names:tc:SAML:2.0:status:NoAuthnContext" },
			{ "NoAvailableIdp", "urn:oasis:names:tc:SAML:2.0:status:NoAvailableIDP" },
			{ "NoPassive", "urn:oasis:names:tc:SAML:2.0:status:NoPassive" },
			{ "NoSupportedIdp", "urn:oasis:names:tc:SAML:2.0:status:NoSupportedIDP" },
			{ "PartialLogout", "urn:oasis:names:tc:SAML:2.0:status:PartialLogout" },
			{ "ProxyCountExceeded", "urn:oasis:names:tc:SAML:2.0:status:ProxyCountExceeded" },
			{ "RequestDenied", "urn:oasis:names:tc:SAML:2.0:status:RequestDenied" },
			{ "RequestUnsupported", "urn:oasis:names:tc:SAML:2.0:status:RequestUnsupported" },
			{ "RequestVersionDeprecated", "urn:oasis:names:tc:SAML:2.0:status:RequestVersionDeprecated" },
			{ "RequestVersionTooHigh", "urn:oasis:names:tc:SAML:2.0:status:RequestVersionTooHigh" },
			{ "RequestVersionTooLow", "urn:oasis:names:tc:SAML:2.0:status:RequestVersionTooLow" },
			{ "ResourceNotRecognized", "urn:oasis:names:tc:SAML:2.0:status:ResourceNotRecognized" },
			{ "TooManyResponses", "urn:oasis:names:tc:SAML:2.0:status:TooManyResponses" },
			{ "UnknownAttrProfile", "urn:oasis:names:tc:SAML:2.0:status:UnknownAttrProfile" },
			{ "UnknownPrincipal", "urn:oasis:names:tc:SAML:2.0:status:UnknownPrincipal" },
			{ "UnsupportedBinding", "urn:oasis:names:tc:SAML:2.0:status:UnsupportedBinding" }
		};

		/// <summary>
		/// Runs three checks in order and returns false at the first one that fails, logging a
		/// SAML201 warning. The path node()/ds:Signature only matches a Signature that is a direct
		/// child of the root element, so a signature nested inside an assertion of a full response
		/// is not found here.
		/// </summary>
		protected static bool ValidateXMLSignatureWithCertificate(X509Certificate2 certificate, XmlDocument xmlAssertion)
		{
			var signatureElement = xmlAssertion.SelectSingleNode("node()/ds:Signature", GetXMLNamespaceManager(xmlAssertion));

			if (signatureElement == null)
			{
                ExceptionManager.AddExceptionLog("SamlHelper", new Exception("Warning SAML201: No signature in assertion provided by the IDP."), 0, "", false);
                return false;
            }

            var signedXml = new SignedXml(xmlAssertion);
			signedXml.LoadXml((XmlElement)signatureElement);
            // The reference check runs before the cryptographic check. A signature that is valid
            // but covers some other element of the document is therefore rejected.
            if (!ReferenceCoversDocumentElement(signedXml, xmlAssertion))
            {
                ExceptionManager.AddExceptionLog("SamlHelper", new Exception("Warning SAML201: SAML signature reference does not cover the signed element."), 0, "", false);
                return false;
            }
            // Passing true verifies only the signature value with the certificate's public key;
            // the chain, validity period and revocation are not examined.
            if (!signedXml.CheckSignature(certificate, true)) 
			{
				ExceptionManager.AddExceptionLog("SamlHelper", new Exception("Warning SAML201: Unable to validate SAML response signature against certificate provided."), 0, "", false);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Requires exactly one Reference. An empty or missing URI means the whole document is
		/// signed and is accepted. Otherwise the URI must be '#' followed by the root's ID,
		/// compared case-sensitively. With ID="_a1", the URI "#_a1" passes, while "#_b2" or "_a1"
		/// fails, and every URI fails when the root has no ID.
		/// </summary>
		private static bool ReferenceCoversDocumentElement(SignedXml signedXml, XmlDocument xmlDoc)
		{
			if (signedXml.SignedInfo.References.Count != 1)
			{
				return false;
			}
			var reference = (Reference)signedXml.SignedInfo.References[0];
			string uri = reference.Uri ?? string.Empty;
			if (uri.Length == 0)
			{
				return true;
			}
			string id = xmlDoc.DocumentElement == null ? string.Empty : xmlDoc.DocumentElement.GetAttribute("ID");
			return id.Length > 0 && uri.StartsWith("#") && string.Equals(uri.Substring(1), id, StringComparison.Ordinal);
		}

		/// <summary>
		/// The saml/saml2 and samlp/saml2p pairs map to the same URIs. XPath written with either
		/// prefix therefore matches elements whatever prefixes the sender used.
		/// </summary>
		protected static XmlNamespaceManager GetXMLNamespaceManager(XmlDocument xmlDoc)
		{
			var nameSpaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
			nameSpaceManager.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
			nameSpaceManager.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
			nameSpaceManager.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
			nameSpaceManager.AddNamespace("saml2", "urn:oasis:names:tc:SAML:2.0:assertion");
			nameSpaceManager.AddNamespace("saml2p", "urn:oasis:names:tc:SAML:2.0:protocol");
			return nameSpaceManager;
		}

        /// <summary>
        /// Only the session index and claim attribute value are carried into the new
        /// SAMLSessionModel.
        /// </summary>
        public static ISessionSAMLModel BuildSAMLSessionModel(ISessionSAMLModel sourceSessionSAMLModel)
        {
            ISessionSAMLModel newSessionSAMLModel = new SAMLSessionModel
            {
                SAML_SessionIndex = sourceSessionSAMLModel.SAML_SessionIndex,
                SAML_ClaimAttributeValue = sourceSessionSAMLModel.SAML_ClaimAttributeValue
            };
            return newSessionSAMLModel;
        }

        public static IConfigSAML BuildSAMLConfigModel(IConfigSAML sourceConfigSAML)
        {
            IConfigSAML newConfigSAML = new SAMLConfigModel
            {
                SAMLLoginBindingEnum = sourceConfigSAML.SAMLLoginBindingEnum,
                SAMLLoginDestination = sourceConfigSAML.SAMLLoginDestination,
                SAMLLoginX509CertificatePath = sourceConfigSAML.SAMLLoginX509CertificatePath,
                SAMLClaimAttributeName = sourceConfigSAML.SAMLClaimAttributeName,
                SAMLSPIssuer = sourceConfigSAML.SAMLSPIssuer,
                SAMLRequestFormat = sourceConfigSAML.SAMLRequestFormat,
                SAMLLogoutBindingEnum = sourceConfigSAML.SAMLLogoutBindingEnum,
                SAMLLogoutDestination = sourceConfigSAML.SAMLLogoutDestination,
                SAMLLogoutX509CertificatePath = sourceConfigSAML.SAMLLogoutX509CertificatePath,
                SAMLLogoutX509CertificatePrivateKeyPassword = sourceConfigSAML.SAMLLogoutX509CertificatePrivateKeyPassword,
                SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted = sourceConfigSAML.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted,
                SAMLIDPUserHomePageUrl = sourceConfigSAML.SAMLIDPUserHomePageUrl,
                IssueInstant24hrFormat = sourceConfigSAML.IssueInstant24hrFormat
            };
            return newConfigSAML;
        }


        /// <summary>
        /// Encode an XML message. Used when sending a SAML auth request using the HTTP-POST binding.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected static string Encode(XmlDocument message)
		{
			string text = message.InnerXml;
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		/// <summary>
		/// Decode an XML message. Used for decoding SAML authentication response
		/// </summary>
		/// <param name="message">Base64 encoded XML message</param>
		/// <returns></returns>
		protected static XmlDocument Decode(string message)
		{
			// Invalid Base64 throws FormatException, and text that is not well-formed XML makes
			// LoadXml throw XmlException.
			byte[] bytes = Convert.FromBase64String(message);
			string text = "";
			text = Encoding.UTF8.GetString(bytes);
			// Whitespace is kept because the signature digest covers the exact text; normalising
			// it would make CheckSignature fail.
			XmlDocument xmlDocument = new XmlDocument
			{
				PreserveWhitespace = true
			};
			xmlDocument.LoadXml(text);
			return xmlDocument;
		}

		/// <summary>
		/// Deflate and Base64 encode an XML message. Used when sending a SAML auth request using the HTTP-Redirect binding.
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		protected static string DeflateAndEncode(XmlDocument message)
		{
			string text = message.InnerXml;
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			using (MemoryStream memoryStream = new MemoryStream())
			{
				// The DeflateStream is disposed before ToArray because disposal flushes the final
				// compressed block; reading earlier would return truncated data. The output is raw
				// DEFLATE with no zlib header.
				using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress))
				{
					deflateStream.Write(bytes, 0, bytes.Length);
				}
				return Convert.ToBase64String(memoryStream.ToArray());
			}
		}

		/// <summary>
		/// Base64 decode and inflat an xml message. Used for decoding SAML IDP request.
		/// </summary>
		/// <param name="message">Base64 encoded xml message.</param>
		/// <returns></returns>
		protected static XmlDocument DecodeAndInflate(string message)
		{
			byte[] bytes = null;
			using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(message)))
			{
				using (MemoryStream memoryStream2 = new MemoryStream())
				{
					// Input that is not raw DEFLATE data makes the copy throw
					// InvalidDataException.
					using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Decompress))
					{
						deflateStream.CopyTo(memoryStream2);
					}
					bytes = memoryStream2.ToArray();
				}
			}
			XmlDocument xmlDocument = new XmlDocument
			{
				PreserveWhitespace = true
			};
			xmlDocument.LoadXml(Encoding.UTF8.GetString(bytes));
			return xmlDocument;
		}
        
        /// <summary>
        /// Resolves the path through HttpContext.Current, so it only works while an ASP.NET request
        /// is being processed.
        /// </summary>
        public string GetFilePath(string fileName)
        {
            return HttpContext.Current.Server.MapPath(fileName);
        }
	}
}
