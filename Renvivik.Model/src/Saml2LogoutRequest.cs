/*
 * Holds a SAML logout request with a session index and claim value; the relay-state constructor
 * also sets the logout destination from configuration.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Renvivik.Extensions;
using Renvivik.Interface;



namespace Renvivik.Model
{
	public class Saml2LogoutRequest : SamlBaseMessage, ISaml2Message
	{
        public string ClaimAttributeValue { get; set; }
		public string SessionIndex { get; set; }

		public Saml2LogoutRequest( IConfigSAML configuration ) : base( configuration ) { }

		public Saml2LogoutRequest( IConfigSAML configuration, string relayState ) : base( configuration, relayState )
		{
			DestinationUrl = configuration.SAMLLogoutDestination;
		}
        /// <summary>
        /// The base constructor assigns RelayState through this override, so the value lands in
        /// this property's own storage.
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
