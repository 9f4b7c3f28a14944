/*
 * Holds CORS origin, header and method values, each falling back to a built-in default when its
 * stored value is null or empty.
 */
namespace Renvivik.Model.Settings.API
{
	public class CorsConfig
	{
		private const string ORIGIN = "*";
		private const string HEADERS = "Accept, Content-Type, Origin, Authorization, Tenant";
		private const string METHODS = "GET, POST, PUT, DELETE, OPTIONS";

		private string _origin;
		private string _headers;
		/// <summary>
		/// _methods starts as an empty string, which the getter treats like null. Methods therefore
		/// returns the default list until a non-empty value is set.
		/// </summary>
		private string _methods = string.Empty;


		public string Origin
		{
			get
			{
				return string.IsNullOrEmpty(_origin) ? ORIGIN : _origin;
			}
			set
			{
				_origin = value;
			}
		}

		public string Headers
		{
			get
			{
				return string.IsNullOrEmpty(_headers) ? HEADERS : _headers;
			}
			set
			{
				_headers = value;
			}
		}

		public string Methods
		{
			get
			{
				return string.IsNullOrEmpty(_methods) ? METHODS : _methods;
			}
			set
			{
				_methods = value;
			}
		}

	}
}
