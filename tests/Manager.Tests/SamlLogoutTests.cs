/*
 * Feeds SamlLogoutManager a LogoutRequest as the identity provider would post it, then checks the
 * encoded LogoutResponse it answers with. The request, config and session are in-memory objects,
 * so no database is touched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Renvivik.Interface;
using Renvivik.Manager.Saml;
using Renvivik.Model;
using Xunit;
using static Renvivik.Common.RenvivikCommon;

namespace Manager.Tests
{
    /// <summary>The portal's answers to SAML messages from the identity provider (no database needed).</summary>
    public class SamlLogoutTests
    {
        /// <summary>
        /// A minimal ISynHttpRequest: the test fills Form directly, and the query parts stay empty.
        /// </summary>
        private class PostedRequest : ISynHttpRequest
        {
            public Dictionary<string, string> Form { get; } = new Dictionary<string, string>();
            public Dictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
            public string QueryStringEncodedUrl => "";
        }

        [Fact]
        public void LogoutResponseToTheIdPsLogoutRequestNamesThatRequestInInResponseTo()
        {
            var request = new PostedRequest();
            // Plain base64 with no deflate, as the HTTP-POST binding carries it. Its ID is the
            // value the response must echo.
            request.Form["SAMLRequest"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(
                "<samlp:LogoutRequest xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"_idpRequest1\" Version=\"2.0\">" +
                "<saml:Issuer>http://idp.example/</saml:Issuer><saml:NameID>jcitizen</saml:NameID><samlp:SessionIndex>_s1</samlp:SessionIndex></samlp:LogoutRequest>"));
            var config = new SAMLConfigModel { SAMLLogoutBindingEnum = SamlBinding.Post, SAMLLogoutDestination = "http://idp.example/slo", SAMLSPIssuer = "http://portal.example/login.aspx" };
            // The session values match the request's NameID and SessionIndex, so the request names
            // the member of this session.
            var session = new SAMLSessionModel { SAML_ClaimAttributeValue = "jcitizen", SAML_SessionIndex = "_s1" };

            var response = new SamlLogoutManager(config, session).RequestFromIDP(request, SamlBinding.Post);
            var xml = new XmlDocument();
            // Decoded as plain base64 UTF-8, so the test also expects the POST-binding encoding
            // not to deflate.
            xml.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(SamlLogoutHelper.EncodeLogoutResponse(response, SamlBinding.Post))));

            Assert.Equal("_idpRequest1", xml.DocumentElement.GetAttribute("InResponseTo"));
            Assert.NotEqual("_idpRequest1", xml.DocumentElement.GetAttribute("ID"));
        }
    }
}
