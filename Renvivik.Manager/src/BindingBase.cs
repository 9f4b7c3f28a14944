/*
 * Base SAML binding. Bind and Unbind return null unless a subclass overrides them, and the static
 * _Unbind classifies a request by which SAML field it carries.
 */
using System.Collections.Generic;
using QUATAVIO.WebControls;
using Renvivik.Common.PelnoVio;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;

namespace Renvivik.Manager
{
    public class BindingBase : IBinding
    {

        #region name const
        const string SAML_RESPONSE = "SAMLResponse";
        const string SAML_REQUEST = "SAMLRequest";
        const string SAML_RELAYSTATE = "RelayState";
        const string SAML_ARTEFACT = "SAMLart";
        #endregion

        public virtual Dictionary<string, string> Unbind(ISynHttpRequest request)
        {
            return null;
        }

        public virtual string Bind(string ActionUrl, Dictionary<string, string> bindingParams)
        {
            return null;
        }

        /// <summary>
        /// Responses are tested before requests, and form fields before the query string. A form
        /// holding both SAMLResponse and SAMLRequest is therefore FormResponse, SAMLart is looked
        /// for only in the query string, and a request with none of these fields is Unknown.
        /// </summary>
        public static SAMLUnboundRequestType _Unbind(ISynHttpRequest request)
        {
            if (request.Form.ContainsKey(SAML_RESPONSE)) return SAMLUnboundRequestType.FormResponse;
            if (request.QueryString.ContainsKey(SAML_RESPONSE)) return SAMLUnboundRequestType.QueryResponse;
            if (request.QueryString.ContainsKey(SAML_ARTEFACT)) return SAMLUnboundRequestType.QueryArtefact;

            if (request.Form.ContainsKey(SAML_REQUEST)) return SAMLUnboundRequestType.FormRequest;
            if (request.QueryString.ContainsKey(SAML_REQUEST)) return SAMLUnboundRequestType.QueryRequest;

            return SAMLUnboundRequestType.Unknown;
        }
    }
}
