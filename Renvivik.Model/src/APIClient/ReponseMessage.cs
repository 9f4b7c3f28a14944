/*
 * Pairs an HttpStatusCode with a message string.
 */
using System.Net;

namespace Renvivik.Model.APIClient
{
    public class ReponseMessage
    {
        public HttpStatusCode status { get; set; }

        public string message { get; set; }
    }
}
