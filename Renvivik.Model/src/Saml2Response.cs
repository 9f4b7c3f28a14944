/*
 * Holds a SAML response's status, session index, claim value, tenant code, InResponseTo value and
 * attribute dictionary, built on the shared message fields.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Renvivik.Extensions;
using Renvivik.Interface;

namespace Renvivik.Model
{
	public class Saml2Response : SamlBaseMessage, ISaml2Message
	{
		public SamlStatusCode StatusValue { get; set; }
		public string SessionIndex { get; set; }
		public string ClaimAttributeValue { get; set; }
		public string TenantCode { get; set; }
		public string InResponseTo { get; set; }
		/// <summary>
		/// Attributes starts null, so callers must create the dictionary before adding to it.
		/// </summary>
		public Dictionary<string, string> Attributes { get; set; }

        public Saml2Response( IConfigSAML configuration ) : base( configuration ) { }
        /// <summary>
        /// Sets the destination from the logout destination setting, the same one the logout
        /// request uses.
        /// </summary>
        public Saml2Response( IConfigSAML configuration, string relayState ) : base( configuration, relayState )
        {
            DestinationUrl = configuration.SAMLLogoutDestination;
        }

        /// <summary>
        /// Because the base constructor writes RelayState through this virtual property, this
        /// override receives the relay state passed in.
        /// </summary>
        public override string RelayState { get; set; }
        
        #region Implement Abstract from SamlBaseMessage
        public override string ToXml()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
