using System.Collections.Generic;

namespace Renvivik.Interface
{
    /// <summary>
    /// A SAML transport (Renvivik.Manager.BindingBase): sends values to another site and reads them back from a request.
    /// </summary>
    public interface IBinding
    {
        string Bind(string ActionUrl, Dictionary<string, string> bindingParams);
        Dictionary<string, string> Unbind(ISynHttpRequest request);
    }
}
