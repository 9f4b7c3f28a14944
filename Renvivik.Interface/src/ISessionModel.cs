namespace Renvivik.Interface
{
    /// <summary>
    /// A user's session, as handed to event observers.
    /// </summary>
    public interface ISessionModel
    {
    }

    /// <summary>
    /// The SAML part of a session: the IdP session index and the claim that named the user.
    /// </summary>
    public interface ISessionSAMLModel
    {
        string SAML_SessionIndex { get; set; }
        string SAML_ClaimAttributeValue { get; set; }
    }
}
