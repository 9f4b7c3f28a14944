using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Stores the results returned as a result of the ReCaptcha verification
    /// </summary>
    public class ReCaptchaValidationResult
    {
        ///<summary>
        /// Indicates if the Captcha response was successfully verified.
        ///</summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the host name.
        /// </summary>
        /// <value>The host name.</value>
        public string HostName { get; set; }

        ///<summary>
        ///Gets the timestamp from reCAPTCHA.
        ///</summary>
        [JsonProperty("challenge_ts")]
        public string TimeStamp { get; set; }

        ///<summary>
        ///Gets the error code.
        ///</summary>
        [JsonProperty("error-codes")]
        public List<string> ErrorCodes { get; set; }
    }

    /// <summary>
    /// ReCaptcha validation interface
    /// </summary>
    public interface IRecaptcha
    {
        Task<ReCaptchaValidationResult> Authenticate(string aPrivateKey, string aResponse);

        Task<ReCaptchaValidationResult> Authenticate(string aPrivateKey, string aResponse, string aRecaptchaLocation);
    }
    
    public class Recaptcha : IRecaptcha
    {
        /// <summary>
        /// One shared HttpClient is reused across all calls, so repeated requests do not open new
        /// sockets each time.
        /// </summary>
        private static readonly HttpClient _httpclient = new HttpClient();
               
        public async Task<ReCaptchaValidationResult> Authenticate(string aPrivateKey, string aResponse)
        {
            return await Authenticate(aPrivateKey, aResponse, "https://www.google.com/recaptcha/api/siteverify").ConfigureAwait(false);                           
        }

        /// <summary>
        /// Authenticates the specified Captcha response.
        /// The specified response is generated and passed to the server as part of the reCAPTCHA verification request and
        /// is posted as part of your web form.
        /// </summary>
        /// <param name="privateKey">Create and manage your Secret key (aka private key) using the reCAPTCHA admin interface
        ///                          For more details, see: http://code.google.com/apis/recaptcha/docs/faq.html#faq-creating-account
        /// </param>
        /// <param name="response">The response.</param>
        /// <param name="recaptchaLocation">The recaptcha location.</param>
        /// <returns></returns>
        public async Task<ReCaptchaValidationResult> Authenticate(string aPrivateKey, string aResponse, string aRecaptchaLocation)
        {
            var values = new[]
            {                
                new { key = "secret", val = aPrivateKey },
                new { key = "response", val = aResponse },                
            }
            .Select(x => new KeyValuePair<string, string>(x.key, x.val));

            // The service expects the fields "secret" and "response" as a form-url-encoded body.
            var content = new FormUrlEncodedContent(values);

            // The body is read and deserialized whatever the HTTP status code.
            HttpResponseMessage response = await _httpclient.PostAsync(aRecaptchaLocation, content).ConfigureAwait(false);            

            string JSONString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Success and HostName bind by name case-insensitively. A body of "null" yields a null
            // result.
            return JsonConvert.DeserializeObject<ReCaptchaValidationResult>(JSONString);
        }
    }
}
