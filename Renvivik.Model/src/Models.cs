using Renvivik.Common;

namespace Renvivik.Model
{
    /// <summary>
    /// Holds the SAML session index and claim attribute value for a session.
    /// </summary>
    public class SAMLSessionModel : Interface.ISessionSAMLModel
    {
        public string SAML_SessionIndex { get; set; }

        public string SAML_ClaimAttributeValue { get; set; }
    }

    /// <summary>
    /// Carries SAML login and logout settings through IConfigSAML. It includes bindings,
    /// destinations, certificate paths, the issuer, request format and authentication-context
    /// options. It holds both a private key password and a property named as its decrypted form. No
    /// code here derives one from the other, so each must be set separately. UseSAMLLegacyFlag and
    /// IssueInstant24hrFormat default to false.
    /// </summary>
    public class SAMLConfigModel : Interface.IConfigSAML
    {
        public RenvivikCommon.SamlBinding SAMLLoginBindingEnum { get; set; }

        public string SAMLLoginDestination { get; set; }

        public string SAMLLoginX509CertificatePath { get; set; }

        public string SAMLClaimAttributeName { get; set; }

        public string SAMLSPIssuer { get; set; }

        public string SAMLRequestFormat { get; set; }

        public bool UseSAMLLegacyFlag { get; set; }

        public RenvivikCommon.SamlRequestAuthnContext SAMLComparisonModeEnum { get; set; }

        public string SAMLRequestedAuthnContexts { get; set; }

        public RenvivikCommon.SamlBinding SAMLLogoutBindingEnum { get; set; }

        public string SAMLLogoutDestination { get; set; }

        public string SAMLLogoutX509CertificatePath { get; set; }

        public string SAMLLogoutX509CertificatePrivateKeyPassword { get; set; }

        public string SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted { get; set; }

        public string SAMLIDPUserHomePageUrl { get; set; }

        public bool IssueInstant24hrFormat { get; set; }
    }
}
