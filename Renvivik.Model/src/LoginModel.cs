/*
 * Carries username and password credentials plus additional data for an API token request.
 */
namespace Renvivik.Model
{
    public class LoginModel
    {
        public string Username { set; get; }

        public string Password { set; get; }

		public APIGetTokenRequestAdditionalData APIGetTokenRequestAdditionalData { get; set; }
	}
}
