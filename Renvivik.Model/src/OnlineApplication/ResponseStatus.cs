/*
 * Returns a status code, text and account-complete flag.
 */
namespace Renvivik.Model.OnlineApplication
{
    public class ResponseStatus
    {
        public int statusCode { get; set; }
        public string statusText { get; set; }
        public bool isAccountComplete { get; set; }
    }
}
