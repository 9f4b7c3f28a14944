namespace Renvivik.Interface
{
    /// <summary>
    /// A SAML service-provider manager (Renvivik.Manager.Saml.SamlSPManager): sends a request to the identity provider.
    /// </summary>
    public interface ISamlSPManager
    {
        string RequestToIDP();
        string RequestToIDP(ISynHttpRequest request);
    }
}
