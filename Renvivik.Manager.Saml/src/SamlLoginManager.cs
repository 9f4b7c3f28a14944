/*
 * Runs the service-provider side of a SAML login. RequestToIDP turns the incoming relay state into
 * an encoded AuthnRequest and sends it to the configured login destination. ResponseFromIDP checks
 * the identity provider's answer against the configured certificate and stores its NameID value
 * and session index in the shared session model. Both methods rely on the base class's Unbind,
 * Bind, samlConfiguration and sessionSAMLModel.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;

namespace Renvivik.Manager.Saml
{
    public class SamlLoginManager : SamlSPManager
    {
        public SamlLoginManager(IConfigSAML config, ISessionSAMLModel sessionSAML) : base(config, sessionSAML)
        {
        }

        public override string RequestToIDP(ISynHttpRequest request)
        {
            // The relay state "ReturnURL=/app/Default.aspx?x=1&tc=abc" parses to ReturnURL
            // "/app/Default.aspx?x=1" and tc "abc". With tc in the current query, the URL becomes
            // "/app/Default.aspx?x=1&tc=abc", and ParseRelayState cuts it to
            // "Default.aspx?x=1&tc=abc".
            NameValueCollection DictQueryParam = HttpUtility.ParseQueryString(Unbind(request).RelayState);
            string ReturnUrl = DictQueryParam["ReturnURL"].IToString();
            if (request.QueryString.ContainsKey("tc"))
            {
                ReturnUrl += (ReturnUrl.Contains("?") ? "&" : "?") + "tc=" + DictQueryParam["tc"].IToString(); ;
            }
            string relayState = "";
            relayState = ParseRelayState(ReturnUrl);
            var sqlr = CreateLoginRequestModel(relayState);
            var bindingModel = new SamlBindingModel(SamlLoginHelper.EncodeLoginRequest(sqlr,
                samlConfiguration.SAMLLoginBindingEnum), sqlr.RelayState,
                RenvivikCommon.SamlMessageType.SamlAuthRequest);

            // These configuration checks run after encoding, so an encoding error surfaces first.
            if (sqlr.DestinationUrl.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML104: Login destination not specified in configuration XML.");
            }

            if (samlConfiguration.SAMLSPIssuer.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML106: SP issuer not specified in configuration XML.");
            }

            return Bind(sqlr.DestinationUrl, bindingModel, samlConfiguration.SAMLLoginBindingEnum);
        }

        public override Saml2Response ResponseFromIDP(ISynHttpRequest request,
            RenvivikCommon.SamlBinding bindingMethod, IConfigSAML configuration)
        {
            var binding = Unbind(request);

            if (samlConfiguration.SAMLLoginX509CertificatePath.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML101: No certificate file loaded to validate SAML login response.");
            }

            // The path is resolved through the current HTTP context, and a missing file fails with
            // SAML102 before any decoding.
            string path = new SamlHelper().GetFilePath(samlConfiguration.SAMLLoginX509CertificatePath);            
            if (!File.Exists(path))
            {
                throw new Exception("Error SAML102: Certificate file not found to validate SAML login response.");
            }

            var cert = new X509Certificate2(path);
            var response = SamlLoginHelper.DecodeLoginResponse(binding.Message, cert,
                bindingMethod, samlConfiguration);

            // The tenant code comes from tc. The relay state is kept only when it names an .aspx
            // page, matched case-insensitively: "Default.aspx?tc=abc" is kept, but "tc=abc"
            // becomes empty.
            if (binding.RelayState.IIsNullOrEmpty(true) == false)
            {
                NameValueCollection QueryStrings = HttpUtility.ParseQueryString(binding.RelayState);
                if (QueryStrings.HasKeys())
                {
                    response.TenantCode = QueryStrings["tc"].IToString();
                }

                if (binding.RelayState.ToLower().Contains(".aspx"))
                {
                    response.RelayState =  binding.RelayState ;
                }
                else
                {
                    response.RelayState = "";
                }


            }
            // The session model is updated only when DecodeLoginResponse returned without
            // throwing.
            sessionSAMLModel.SAML_ClaimAttributeValue = response.ClaimAttributeValue;
            sessionSAMLModel.SAML_SessionIndex = response.SessionIndex;

            return response;
        }

        private Saml2LoginRequest CreateLoginRequestModel(string RelayState)
        {
            return new Saml2LoginRequest(samlConfiguration, RelayState);
        }

        /// <summary>
        /// Keeps the text after the last '/' and drops one leading '?', so "?tc=abc" gives
        /// "tc=abc". If nothing is left, tc from the current page query is used.
        /// </summary>
        private string ParseRelayState(string queryString = "")
        {
            // Retrieve page and query of postback i.e. 'Default.aspx?tenantCode=abc&aaa=bbb'
            string relayState = queryString.Contains("/")
                ? queryString.Substring(queryString.LastIndexOf("/") + 1)
                : queryString;

            relayState = relayState.StartsWith("?") ? relayState.Substring(relayState.IndexOf("?") + 1) : relayState;
            if (relayState.IIsNullOrEmpty(true) && !PageManager.GetQueryStringValue("tc").IIsNullOrEmpty(true))
            {
                relayState = "tc=" + PageManager.GetQueryStringValue("tc");
            }

            return relayState;
        }
    }
}
