using System;
using System.Collections.Generic;
using System.Linq;
using Renvivik.Interface;
using Renvivik.Model;
using Renvivik.Common;
using static Renvivik.Common.RenvivikCommon;
using static Renvivik.Manager.BindingBase;

namespace Renvivik.Manager.Saml
{
	/// <summary>
	/// Reads and builds SAML messages for the service-provider side over the redirect and post
	/// transports.
	/// </summary>
	public class SamlSPManager : ISamlSPManager
	{
		protected IConfigSAML samlConfiguration;
		protected ISessionSAMLModel sessionSAMLModel;
		private const string SAML_RESPONSE = "SAMLResponse";
		private const string SAML_REQUEST = "SAMLRequest";
		private const string SAML_RELAYSTATE = "RelayState";
		private const string SAML_ARTEFACT = "SAMLart";

		public SamlSPManager(IConfigSAML config, ISessionSAMLModel sessionSAML)
		{
			samlConfiguration = config;
			sessionSAMLModel = sessionSAML;
		}

		#region Operations of the login and logout managers

		/// <summary>
		/// Builds the request to send to the identity provider (logout).
		/// </summary>
		public virtual string RequestToIDP()
		{
			throw new NotSupportedException("This SAML manager sends no request without an incoming request.");
		}

		/// <summary>
		/// Builds the request to send to the identity provider from the incoming request (login).
		/// </summary>
		public virtual string RequestToIDP(ISynHttpRequest request)
		{
			throw new NotSupportedException("This SAML manager sends no request built from an incoming request.");
		}

		/// <summary>
		/// Reads the identity provider's response from the incoming request.
		/// </summary>
		public virtual Saml2Response ResponseFromIDP(ISynHttpRequest request, SamlBinding bindingType, IConfigSAML configuration)
		{
			throw new NotSupportedException("This SAML manager reads no response from the identity provider.");
		}

		/// <summary>
		/// Reads a request the identity provider sent and forms the response to it.
		/// </summary>
		public virtual Saml2Response RequestFromIDP(ISynHttpRequest request, SamlBinding requestType)
		{
			throw new NotSupportedException("This SAML manager reads no request from the identity provider.");
		}

		/// <summary>
		/// Sends a response to the identity provider.
		/// </summary>
		public virtual void ResponseToIDP(Saml2Response response)
		{
			throw new NotSupportedException("This SAML manager sends no response to the identity provider.");
		}

		#endregion

		#region Request processing

		/// <summary>
		/// Inspect the request and work out what type of SAML request it is.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public static SAMLUnboundRequestType UnbindRequest(ISynHttpRequest request)
		{
			return _Unbind(request);
		}

		/// <summary>
		/// Get a dictionary of SAML key value pairs from the request.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		protected SamlBindingModel Unbind(ISynHttpRequest request)
		{
			Dictionary<string, string> results;
			// Defaults to Response so the unmatched case still selects a message type; it must not
			// be left unset.
			var messageType = SamlMessageType.Response;

			// Only the message key of the detected kind and RelayState are kept, so a
			// Response-kind request cannot also carry a SAMLRequest value.
			switch (UnbindRequest(request))
			{
				case SAMLUnboundRequestType.RESP_GET:
					// ToDictionary throws on a duplicate key, so a binding that returned the same
					// parameter twice would fail here.
					results = (new RedirectBinding().Unbind(request)
						.Where(key => key.Key == SAML_RESPONSE || key.Key == SAML_RELAYSTATE))
						.ToDictionary(p => p.Key, p => p.Value);
					messageType = SamlMessageType.Response;
					break;
				case SAMLUnboundRequestType.RESP_POST:
					results = (new PostBinding().Unbind(request)
						.Where(key => key.Key == SAML_RESPONSE || key.Key == SAML_RELAYSTATE))
						.ToDictionary(p => p.Key, p => p.Value);
					messageType = SamlMessageType.Response;
					break;
				case SAMLUnboundRequestType.REQ_GET:
					results = (new RedirectBinding().Unbind(request)
						.Where(key => key.Key == SAML_REQUEST || key.Key == SAML_RELAYSTATE))
						.ToDictionary(p => p.Key, p => p.Value);
					messageType = SamlMessageType.Request;
					break;
				case SAMLUnboundRequestType.REQ_POST:
					results = (new PostBinding().Unbind(request)
						.Where(key => key.Key == SAML_REQUEST || key.Key == SAML_RELAYSTATE))
						.ToDictionary(p => p.Key, p => p.Value);
					messageType = SamlMessageType.Request;
					break;
				default:
					// When no SAML message is found, the incoming query-string URL becomes the
					// relay state and the message kind stays Response with an empty message.
					results = new Dictionary<string, string>
					{
						{SAML_RELAYSTATE, request.QueryStringEncodedUrl }
					};
					break;
			}


			string message = string.Empty;
			string relayState = string.Empty;

			switch (messageType)
			{
				case SamlMessageType.Request:
					results.TryGetValue(SAML_REQUEST, out message);
					break;
				case SamlMessageType.Response:
					results.TryGetValue(SAML_RESPONSE, out message);
					break;
			}

			// TryGetValue sets the out value to null when the key is absent, so both message and
			// relayState can be null despite their empty-string start.
			results.TryGetValue(SAML_RELAYSTATE, out relayState);

			return new SamlBindingModel(message, relayState, messageType);
		}

		#endregion

		#region Request creation

		/// <summary>
		/// Serialize a request to the configured request endpoint.
		/// </summary>
		/// <param name="destination">The endpoint to send to</param>
		/// <param name="bindingModel">A signed encoded binding model containing the message to send</param>
		protected string Bind(string destination, SamlBindingModel bindingModel, SamlBinding binding)
		{
			var messageContent = new Dictionary<string, string>();
			switch (bindingModel.MessageType)
			{
				case SamlMessageType.Request:
					messageContent.Add(SAML_REQUEST, bindingModel.Message);
					messageContent.Add(SAML_RELAYSTATE, bindingModel.RelayState);
					break;
				case SamlMessageType.Response:
					messageContent.Add(SAML_RESPONSE, bindingModel.Message);
					messageContent.Add(SAML_RELAYSTATE, bindingModel.RelayState);
					break;
				default:
					// Only Request and Response can be bound; any other message type stops before
					// a transport is chosen.
					throw new Exception("Unable to determine output message type for SAML message.");
			}
			// The message content is built before the transport is chosen, so both bindings
			// receive the same key set.
			switch (binding)
			{
				case SamlBinding.Redirect:
					return new RedirectBinding().Bind(destination, messageContent);
				case SamlBinding.Post:
					return new PostBinding().Bind(destination, messageContent);
				default:
					throw new Exception("Binding method not specified when generating request to the IDP. Please setup SAMLLoginBinding in the configuration XML.");
			}
		}

		#endregion
	}
}
