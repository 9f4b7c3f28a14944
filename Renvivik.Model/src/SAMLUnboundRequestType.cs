namespace Renvivik.Model
{
	/// <summary>
	/// Which SAML message a request carries and how (BindingBase._Unbind): a response or request in the posted
	/// form or in the query string, or an artefact in the query string.
	/// </summary>
	public enum SAMLUnboundRequestType
	{
		Unknown,
		FormResponse,
		QueryResponse,
		QueryArtefact,
		FormRequest,
		QueryRequest,
		RESP_POST = FormResponse,
		RESP_GET = QueryResponse,
		REQ_POST = FormRequest,
		REQ_GET = QueryRequest,
		LogoutResponse_Post = FormResponse,
		LogoutResponse_Redirect = QueryResponse,
		LogoutRequest_Post = FormRequest,
		LogoutRequest_Redirect = QueryRequest,
		Artifact = QueryArtefact,
		NoRequest = Unknown,
		// Logout messages the login control names apart; _Unbind cannot tell them from the login ones,
		// so it never returns the first two. The login control answers the third by sending its login
		// request to the IdP: it is a visit with no SAML message (Unknown).
		SAMLLogoutResponseBoundByPostBinding = 6,
		SAMLLogoutResponseBoundByArtifactBinding = 7,
		SAMLLogoutRequestBoundByArtifactBinding = Unknown
	}
}
