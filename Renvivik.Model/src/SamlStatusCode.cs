namespace Renvivik.Model
{
	/// <summary>
	/// SAML 2.0 status codes; each name is a key of SamlHelper.SamlStatusDic, which maps it to its URN.
	/// </summary>
	public enum SamlStatusCode
	{
		Success,
		Requester,
		Responder,
		VersionMismatch,
		AuthnFailed,
		InvalidAttrNameOrValue,
		InvalidNameIdPolicy,
		NoAuthnContext,
		NoAvailableIdp,
		NoPassive,
		NoSupportedIdp,
		PartialLogout,
		ProxyCountExceeded,
		RequestDenied,
		RequestUnsupported,
		RequestVersionDeprecated,
		RequestVersionTooHigh,
		RequestVersionTooLow,
		ResourceNotRecognized,
		TooManyResponses,
		UnknownAttrProfile,
		UnknownPrincipal,
		UnsupportedBinding
	}
}
