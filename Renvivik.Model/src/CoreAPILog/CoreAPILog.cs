/*
 * Records one core API call as a URL plus request and response snapshots, each with its own
 * headers.
 */
using System.Collections.Generic;
using System.Net;

namespace Renvivik.Model.CoreAPILog
{
    public class RequestLog
    {
        /// <summary>
        /// The dictionary holds only one string value per header name.
        /// </summary>
        public IDictionary<string, string> Headers { get; set; }
        public string HttpMethod { get; set; }
        public string Payload { get; set; }
    }

    public class ResponseLog
    {
        public IDictionary<string, string> Headers { get; set; }
        /// <summary>
        /// Uses the System.Net HttpStatusCode enum rather than a raw integer.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }
        public string Body { get; set; }
    }

    public class CoreAPILog
    { 
        public string Url { get; set; }
        public RequestLog Request { get; set; }
        public ResponseLog Response { get; set; }
    }
}
