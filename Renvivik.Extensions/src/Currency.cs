/*
 * Formats a value as currency. It takes the value's IToString form (with "0" passed in), parses it
 * with NumberStyles.Currency and prints it with "C2", both under the current culture; 1234.5
 * prints "$1,234.50" under en-US. Text that can't be parsed throws FormatException.
 */
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvivik.Extensions
{
	public static class Currency
	{
		public static string IToCurrencyString(this object value)
		{
			var val = value.IToString("0");

			var decVal = decimal.Parse(val, NumberStyles.Currency);

			return decVal.ToString("C2");

		}

		public static string IToCurrencyString(this object value, out decimal decValue)
		{
			var val = value.IToString("0");

			decValue = decimal.Parse(val, NumberStyles.Currency);

			return decValue.ToString("C2");

		}


		
	}
}
