/*
 * Builds a SAML login request from configuration. The base sets the ID, issue time, relay state
 * and issuer, then this constructor adds the login destination, comparison mode and requested
 * authentication contexts. These are plain settable properties, so callers can replace them after
 * construction.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Renvivik.Common;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class Saml2LoginRequest : SamlBaseMessage, ISaml2Message
    {
        public RenvivikCommon.SamlRequestAuthnContext ComparisonMode { get; set; }
        public string RequestedAuthnContexts { get; set; }

        public Saml2LoginRequest(IConfigSAML configuration, string relayState) : base(configuration, relayState)
        {
            DestinationUrl = configuration.SAMLLoginDestination;
            ComparisonMode = configuration.SAMLComparisonModeEnum;
            RequestedAuthnContexts = configuration.SAMLRequestedAuthnContexts;
        }
        #region Implement Abstract from SamlBaseMessage
        public override string ToXml()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
