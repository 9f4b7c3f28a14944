using System.Collections.Generic;

namespace Renvivik.Interface
{
    /// <summary>
    /// The form and query values of a request, apart from HttpRequest.
    /// </summary>
    public interface ISynHttpRequest
    {
        Dictionary<string, string> Form { get; }
        Dictionary<string, string> QueryString { get; }
        string QueryStringEncodedUrl { get; }
    }
}
