/*
 * Supplies the fields shared by SAML messages: each construction gets a fresh underscore-prefixed
 * GUID ID and a UTC issue instant. The relay-state constructor also sets RelayState and Issuer,
 * while the configuration-only constructor leaves both unset.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class SamlBaseMessage : ISaml2Message
    {
        #region Identify Common field for Request and Response
        public string Id { get; set; }
        public string IssueInstant { get; set; }
        #endregion

        #region Implement From Interface
        public virtual string DestinationUrl { get; set; }
        public virtual string Issuer { get; set; }
        public virtual string MessageName { get; set; }
        public virtual string RelayState { get; set; }
        public virtual X509Certificate2 SigningCertificate { get; }
        #endregion

        #region Constructor
        public SamlBaseMessage(IConfigSAML configuration)
        {
            Id = getGUID();
            IssueInstant = getIssueInstant(configuration.IssueInstant24hrFormat);
        }
        public SamlBaseMessage(IConfigSAML configuration, string relayState)
        {
            Id = getGUID();
            IssueInstant = getIssueInstant(configuration.IssueInstant24hrFormat);
            RelayState = relayState;
            Issuer = configuration.SAMLSPIssuer;
        }
        #endregion

        private string getGUID()
        {
            // The underscore prefix keeps the ID valid as an XML ID, which must not start with a
            // digit as a GUID may.
            return "_" + Guid.NewGuid().ToString();
        }
        private string getIssueInstant(bool IssueInstant24hrFormat)
        {
            // For example, at 14:05:09 UTC the 24-hour pattern gives ...T14:05:09Z, while the hh
            // pattern gives ...T02:05:09Z with no AM/PM marker.
            DateTime utc = DateTime.Now.ToUniversalTime();
            if (!IssueInstant24hrFormat)
            {
                return utc.ToString("yyyy-MM-ddThh:mm:ssZ");
            }
            return utc.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        public virtual string ToXml()
        {
            throw new NotImplementedException();
        }
    }
}
