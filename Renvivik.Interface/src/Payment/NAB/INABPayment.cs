namespace Renvivik.Interface.Payment.NAB
{
    // The parts of a NAB hosted-payment request, as the fingerprint generator takes them.

    /// <summary>Values fixed for the merchant.</summary>
    public interface IStaticRequest
    {
    }

    /// <summary>Where the gateway sends the payer back, if anywhere.</summary>
    public interface IOptionalRedirect
    {
    }

    /// <summary>Values asked of the payer.</summary>
    public interface INeedToGetFromUser
    {
    }

    /// <summary>A whole payment request.</summary>
    public interface IPaymentRequest
    {
    }

    /// <summary>A request the fingerprint is computed over.</summary>
    public interface IFingerPrintRequest
    {
    }
}
