using System;
using Renvivik.Common;

namespace Renvivik.Model.SAML
{
    /// <summary>
    /// The identity provider's side of a SAML sign-in: its sign-in and sign-out addresses, the certificate its
    /// responses are checked with, the claim that names the user and what the request asks for.
    /// </summary>
    public class AccountSettings
    {
        /// <summary>Which part of the response names the user.</summary>
        public enum ClaimAttribute
        {
            /// <summary>The subject's NameID.</summary>
            NameID,
            /// <summary>An attribute holding the user's IDAM GUID.</summary>
            IdamGUID,
            /// <summary>An attribute holding the user's login name.</summary>
            Attribute,
            NameId = NameID
        }

        public AccountSettings(string pcertificatePath, string destination, string logoutDestination, string claimAttributeName,
            string requestFormat, string logoutCertificatePath, string logoutCertificatePassword, string userHomeUrl,
            string requestedAuthnContexts, RenvivikCommon.SamlRequestAuthnContext comparisonMode)
        {
            CertificatePath = pcertificatePath;
            IdpSSOLoginUrl = destination;
            IdpSSOLogoutUrl = logoutDestination;
            SAMLClaimAttributeString = claimAttributeName ?? "";
            SamlRequestFormat = requestFormat;
            LogoutCertificatePath = logoutCertificatePath;
            LogoutCertificatePassword = logoutCertificatePassword;
            IDPUserHomePageUrl = userHomeUrl;
            SAMLRequestedAuthnContexts = requestedAuthnContexts;
            SAMLComparisonMode = comparisonMode;

            if (string.Equals(SAMLClaimAttributeString, "NameID", StringComparison.OrdinalIgnoreCase) || SAMLClaimAttributeString.Trim().Length == 0)
                SAMLClaimAttribute = ClaimAttribute.NameID;
            else if (string.Equals(SAMLClaimAttributeString, "IdamGUID", StringComparison.OrdinalIgnoreCase))
                SAMLClaimAttribute = ClaimAttribute.IdamGUID;
            else
                SAMLClaimAttribute = ClaimAttribute.Attribute;
        }

        /// <summary>The identity provider's certificate (public key) that signs its responses.</summary>
        public string CertificatePath { get; set; }
        public string IdpSSOLoginUrl { get; set; }
        public string IdpSSOLogoutUrl { get; set; }
        public ClaimAttribute SAMLClaimAttribute { get; set; }
        /// <summary>The claim's name as configured: "NameID", "IdamGUID" or an attribute name.</summary>
        public string SAMLClaimAttributeString { get; set; }
        /// <summary>The NameID format asked for.</summary>
        public string SamlRequestFormat { get; set; }
        public string LogoutCertificatePath { get; set; }
        public string LogoutCertificatePassword { get; set; }
        public string IDPUserHomePageUrl { get; set; }
        /// <summary>Authentication context class URNs asked for, separated by ',' or ';'.</summary>
        public string SAMLRequestedAuthnContexts { get; set; }
        public RenvivikCommon.SamlRequestAuthnContext SAMLComparisonMode { get; set; }
        /// <summary>Write IssueInstant with a 24-hour clock (the feature toggle); otherwise a 12-hour one.</summary>
        public bool IssueInstant24hrFormat { get; set; }
    }

    /// <summary>
    /// The service provider's side of a SAML sign-in: the issuer name it sends and the application's name.
    /// </summary>
    public class AppSettings
    {
        public AppSettings(string issuer, string applicationName)
        {
            Issuer = issuer;
            ApplicationName = applicationName;
        }

        public string Issuer { get; set; }
        public string ApplicationName { get; set; }
    }
}
