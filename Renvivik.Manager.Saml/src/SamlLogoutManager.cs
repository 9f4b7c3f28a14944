/*
 * Runs single logout in both directions: it builds and sends a logout request to the IDP, reads
 * the IDP's logout response, decodes and checks a logout request from the IDP, and encodes a reply
 * to it. Outgoing messages are built by the SamlLogoutHelper encoders and passed to Bind with
 * SAMLLogoutDestination and SAMLLogoutBindingEnum. Incoming messages go through Unbind and then
 * the helper decoders. The session model's claim attribute value and session index fill outgoing
 * requests and are compared against incoming ones. RequestFromIDP only builds the reply;
 * ResponseToIDP is what encodes and binds a reply.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Renvivik;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.Interface;
using Renvivik.Extensions;
using Renvivik.Manager;


namespace Renvivik.Manager.Saml
{
    /// <summary>
    /// Manages SSO logout operations for users
    /// </summary>
    public class SamlLogoutManager : SamlSPManager
    {
        public SamlLogoutManager(IConfigSAML config, ISessionSAMLModel sessionSAML) : base(config, sessionSAML)
        {
        }

        /// <summary>
        /// Builds a logout request from the current session's claim value and session index, signs
        /// it if a certificate file is present, and returns the result of Bind.
        /// </summary>
        public override String RequestToIDP()
        {
            var logoutRequest = new Saml2LogoutRequest(samlConfiguration, string.Empty);
            logoutRequest.ClaimAttributeValue = sessionSAMLModel.SAML_ClaimAttributeValue;
            logoutRequest.SessionIndex = sessionSAMLModel.SAML_SessionIndex;

            X509Certificate2 certificate = null;
            var certFileFullPath = new SamlHelper().GetFilePath(samlConfiguration.SAMLLogoutX509CertificatePath);

            // If the configured file is missing, the certificate stays null and
            // EncodeLogoutRequest leaves the request unsigned.
            if (File.Exists(certFileFullPath))
            {
                try
                {
                    // The private key password is needed here because signing uses the
                    // certificate's PrivateKey.
                    certificate = new X509Certificate2(certFileFullPath
                                                       , samlConfiguration.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted
                                                       , X509KeyStorageFlags.MachineKeySet
                                                       | X509KeyStorageFlags.Exportable);
                }
                catch (Exception exception)
                {
                    throw new Exception("Error: SAML107: Unable to read certificate file using password provided. {0}".IFormat(exception.Message));
                }
            }

            var binding = new SamlBindingModel(SamlLogoutHelper.EncodeLogoutRequest(logoutRequest
                                                                                  , certificate
                                                                                  , samlConfiguration.SAMLLogoutBindingEnum)
                                             , logoutRequest.RelayState
                                             , RenvivikCommon.SamlMessageType.Request);

            // Disposal comes after encoding because the signature is computed inside
            // EncodeLogoutRequest.
            if (certificate != null)
            {
                certificate.Dispose();
            }

            // These checks run only after encoding, so a certificate or encoding failure is
            // reported before a missing destination or issuer. The destination is checked before
            // the issuer.
            if (samlConfiguration.SAMLLogoutDestination.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML105: Logout destination not specified in configuration XML.");
            }
            else if (samlConfiguration.SAMLSPIssuer.IIsNullOrEmpty(true))
            {
                throw new Exception("Error SAML106: SP issuer not specified in configuration XML.");
            }

            return Bind(samlConfiguration.SAMLLogoutDestination, binding, samlConfiguration.SAMLLogoutBindingEnum);
        }

        public override Saml2Response ResponseFromIDP(ISynHttpRequest request
                                                    , RenvivikCommon.SamlBinding bindingType
                                                    , IConfigSAML configuration)
        {
            // Unbind supplies both the encoded message and the relay state from the HTTP request.
            var logoutResponse = Unbind(request);

            //the IDP signs its response with its own key: the certificate that checks its login responses
            var certificateFilePath = new SamlHelper().GetFilePath(samlConfiguration.SAMLLoginX509CertificatePath);

            // With no file the certificate stays null and no signature is checked.
            // DecodeLogoutResponse also checks signatures only for HTTPPost, so redirect responses
            // are never checked here.
            X509Certificate2 certificate = null;
            if (File.Exists(certificateFilePath))
            {
                certificate = new X509Certificate2(certificateFilePath);
            }

            // Decoding uses the caller's bindingType and configuration, not samlConfiguration.
            Saml2Response decodedResponse = SamlLogoutHelper.DecodeLogoutResponse(logoutResponse.Message, certificate, bindingType, configuration);
            // The decoder does not read relay state, so it is copied from the unbound message.
            decodedResponse.RelayState = logoutResponse.RelayState;
            return decodedResponse;
        }

        /// <summary>
        /// Decodes the IDP's logout request, compares it with the session, and returns a response
        /// carrying the resulting status without sending it.
        /// </summary>
        public override Saml2Response RequestFromIDP(ISynHttpRequest request, RenvivikCommon.SamlBinding requestType)
        {
            var logoutRequest = SamlLogoutHelper.DecodeLogoutRequest(Unbind(request).Message, requestType, samlConfiguration);
            var statusCode = ValidateLogoutRequestParameters(logoutRequest, sessionSAMLModel);
            return FormLogoutResponse(logoutRequest, sessionSAMLModel, statusCode);
        }

        public override void ResponseToIDP(Saml2Response response)
        {
            var binding = new SamlBindingModel(SamlLogoutHelper.EncodeLogoutResponse(response, samlConfiguration.SAMLLogoutBindingEnum), response.RelayState, RenvivikCommon.SamlMessageType.Response);

            // Bind's return value is discarded here.
            Bind(samlConfiguration.SAMLLogoutDestination, binding, samlConfiguration.SAMLLogoutBindingEnum);
        }


        #region Private Functionality
        private Saml2Response FormLogoutResponse(Saml2LogoutRequest logoutRequest, ISessionSAMLModel sessionSAMLModel, SamlStatusCode statusCode)
        {
            // InResponseTo carries the request's ID so the IDP can match this reply to its
            // request.
            var logoutResponse = new Saml2Response(samlConfiguration, logoutRequest.RelayState)
            {
                InResponseTo = logoutRequest.Id,
                StatusValue = statusCode
            };
            return logoutResponse;
        }

        /// <summary>
        /// Returns UnknownPrincipal on the first mismatch and logs it; otherwise it returns
        /// Success. Both comparisons are case-sensitive string equality. A request with no session
        /// index skips the second check. For example, request index "abc" against session index
        /// "abc" passes, while "abc" against "xyz" fails.
        /// </summary>
        private SamlStatusCode ValidateLogoutRequestParameters(Saml2LogoutRequest logoutRequest, ISessionSAMLModel sessionSAMLModel)
        {
            if (logoutRequest.ClaimAttributeValue != sessionSAMLModel.SAML_ClaimAttributeValue)
            {
                ExceptionManager.AddExceptionLog("LogoutManager", new Exception("SAML Logout Failed: Claim attribute value ({0}) did not match user's current session of ({1}).".IFormat(logoutRequest.ClaimAttributeValue, sessionSAMLModel.SAML_ClaimAttributeValue)));
                return SamlStatusCode.UnknownPrincipal;
            }

            if (logoutRequest.SessionIndex.IIsNullOrEmpty(true) == false && logoutRequest.SessionIndex != sessionSAMLModel.SAML_SessionIndex)
            {
                ExceptionManager.AddExceptionLog("LogoutManager", new Exception("SAML Logout Failed: Session index did not match user's current session."));
                return SamlStatusCode.UnknownPrincipal;
            }

            return SamlStatusCode.Success;
        }
        #endregion
    }
}
