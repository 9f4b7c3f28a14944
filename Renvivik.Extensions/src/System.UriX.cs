/*
 * String helpers for URLs: appending URL-encoded query values, reducing a URL to its origin, and
 * checking for absolute http or https addresses.
 */
#region Usings

using System;
using System.Collections.Generic;
using Renvivik.Extensions;

#endregion

namespace Renvivik.Extensions
{
	#region ONE LINER EXTENSIONS
	public static class UriX
	{
		public static string AddUrlQueryParams(this string url, Dictionary<string, string> paramToAdd)
		{
			if (paramToAdd == null || paramToAdd.Count <= 0)
				return url;

			// An existing "?" means pairs join with "&", and the last pair's trailing "&" is
			// trimmed below.
			if (url.Contains("?"))
				url += "&";
			else
				url += "?";

			foreach (var pair in paramToAdd)
				url += "{0}={1}&".IFormat(pair.Key, System.Web.HttpUtility.UrlEncode(pair.Value));

			url = url.TrimEnd('&');

			return url;
		}

		public static string GetOriginFullURL( this string _url )
		{
			var ret = new Uri( _url );
			return $"{ret.Scheme}://{ret.Host}:{ret.Port}";
		}

		public static bool IsValidURL( this string _url )
		{
			return Uri.TryCreate( _url, UriKind.Absolute, out var uriResult ) && 
			       ( uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps );
		}
	}
	#endregion
}
