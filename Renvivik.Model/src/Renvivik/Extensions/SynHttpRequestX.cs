/*
 * Copies a System.Web HttpRequest's form and query values into a SynMockHttpRequest, so code
 * written against ISynHttpRequest can read a live request.
 */
using Renvivik.Interface;
using Renvivik.Model;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Renvivik.Extensions
{
	public static class SynHttpRequestX
	{
		public static ISynHttpRequest IToISynHttpRequest(this HttpRequest request)
		{
			// Null keys, which come from nameless entries, are skipped; a key with several values
			// maps to their comma-joined string, and the raw query is also kept URL-encoded.
			return new SynMockHttpRequest
			{
				Form = request.Form.Cast<string>().Where(key => key != null).Select(key => new KeyValuePair<string, string>(key, request.Form[key])).ToDictionary(pair => pair.Key, pair => pair.Value),
				QueryString = request.QueryString.Cast<string>().Where(key => key != null).Select(key => new KeyValuePair<string, string>(key, request.QueryString[key])).ToDictionary(pair => pair.Key, pair => pair.Value),
				QueryStringEncodedUrl = request.QueryString.ToString()
			};
		}
	}
}
