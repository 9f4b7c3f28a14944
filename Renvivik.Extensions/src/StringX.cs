using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renvivik.Extensions;
using System.Security.Cryptography;
using Renvivik;
using System.IO;
using System.Data;
using System.Web.Script.Serialization;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Renvivik.Extensions
{
	public static class StringX
	{
		/// <summary>
		/// Formats the resource to a proper absolute url. This function will try to detect
		/// any missing part of the url scheme and will try to provide the missing parts
		/// If the url scheme [http, host, application dir] was found from the current process
		/// Example: file/1.jpg becomes {scheme}://{host}/appdir/file/1.jpg
		/// </summary>
		/// <param name="resourceToMap"></param>
		/// <returns></returns>
		public static Uri	IToURL(this string resourceToMap)
		{
			// A relative string such as "file/1.jpg" stays a relative Uri; only a malformed
			// absolute string throws here.
			var		lRes = new Uri(resourceToMap, UriKind.RelativeOrAbsolute);
			// Outside a request (background thread, unit test) the relative Uri is returned
			// unchanged.
			if (HttpContext.Current == null || HttpContext.Current.Request == null) return lRes;
			if (lRes.IsAbsoluteUri) return lRes;
			var lPrequest = HttpContext.Current.Request;

			var lHostScheme = lPrequest.Url.GetLeftPart(UriPartial.Authority);
			// ApplicationPath is "/" at the site root or "/appdir" below it; the suffix makes both
			// end in one slash.
			var lAppPath = lPrequest.ApplicationPath.ISuffixWith("/");
			// A leading slash on resourceToMap would give a double slash, e.g.
			// "/appdir//file/1.jpg".
			lRes = new Uri(lHostScheme + lAppPath + resourceToMap);
			return lRes;
		}

		/// <summary>
		/// Converts the given raw string into a base16 SHA1 encrypted sequence of hash
		/// This function can't be reversed by design. Only matching either using the given string to hash or
		/// its hashed value
		/// </summary>
		/// <param name="toHash"></param>
		/// <returns></returns>
		public static string ISHA1(this string toHash)
		{
			// Null, empty and whitespace-only input all hash to an empty string rather than the
			// hash of an empty string.
			if (toHash.IIsNullOrEmpty()) return "";
			using (SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider())
			{
				// ASCIIEncoding.UTF8 is Encoding.UTF8 reached through a derived class, so
				// non-ASCII text hashes as UTF-8 bytes.
				Byte[] hashed = ASCIIEncoding.UTF8.GetBytes(toHash);
				return sha.ComputeHash(hashed).IToBase16();
			}
		}

		/// <summary>
		/// Converts the given raw string into a base16 MD5 encrypted sequence of hash.
		/// This function can't be reversed by design. Only matching either using the given string to hash or
		/// its hashed value
		/// </summary>
		/// <param name="toHash"></param>
		/// <returns></returns>
		public static string IMD5(this string toHash)
		{
			if (toHash.IIsNullOrEmpty()) return "";
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				Byte[] hashed = ASCIIEncoding.UTF8.GetBytes(toHash);
				return md5.ComputeHash(hashed).IToBase16();
			}
		}

		/// <summary>
		/// Parses the combo selection value (x-y) where x is the FILE_YEAR and y is the FILE_SEMESTER.
		/// </summary>
		/// <param name="s">The s.</param>
		/// <param name="fileYear">The file year.</param>
		/// <param name="fileSemester">The file semester.</param>
		public static void IGetFileYearSemesterFromCombo(this string s, out int fileYear, out int fileSemester)
		{
			// "2020-2" gives year 2020 and semester 2; input without a dash throws IndexOutOfRange
			// on ll[1].
			var ll		= s.ISplit('-').ITrim().IToArray();
			// A part that is not a number becomes -1 instead of throwing.
			fileYear	= ll[0].IToInt(-1);
			fileSemester= ll[1].IToInt(-1);
		}

		public static string IEncodeHttpUrl(this string s)
		{
			// This percent-encodes the text for use in a URL.
			return	HttpUtility.UrlEncode(s);
		}

		/// <summary>
		/// Compares this string instance with another specified string object
		/// </summary>
		/// <returns>true if both objects carry the same values; otherwise, false., null means they are both null</returns>
		public static bool IEquals(this string a, string compareWith, StringComparison comparisonType = StringComparison.OrdinalIgnoreCase)
		{
			// Two nulls count as equal; the default comparison ignores case.
			if (a == null && compareWith == null) return true;
			if (a == null || compareWith == null) return false;
			return string.Equals(a, compareWith, comparisonType);
		}

        // Singletons are made here to prevent memory leaks and also because they are static or are using compiled patterns

        // Compiled regular expression for performance.
        private static readonly Regex _regexNonAlphanumeric = new Regex("\\W|_", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Determines the number of characters that are non alphanumeric
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>System.Int32.</returns>
        public static int IGetCountNonAlphaNumeric(this string input)
		{
            input = input.ITrim();
            // The trim runs first, so whitespace-only input counts as zero.
            if (input.IIsNullOrEmpty(false)) return 0;
            // "\W|_" counts every non-word character plus underscore, e.g. "a_b c!" gives 3.
            return _regexNonAlphanumeric.Matches(input).Count;
		}

        // Compiled regular expression for performance.
        private static readonly Regex _regexNumeric = new Regex("\\d", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Determines the number of characters that are numeric
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>System.Int32.</returns>
        public static int IGetCountNumeric(this string input)
		{
            input = input.ITrim();
            if (input.IIsNullOrEmpty(false)) return 0;
            return _regexNumeric.Matches(input).Count;
		}

		/// <summary>
		/// Insert a well-defined new line character to a given string
		/// Works well for both web (aspx,html) and WinForms
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static string INewLine(this string input)
		{
			var ret = Environment.NewLine;
			if (input.IIsNullOrEmpty()) return ret;
			// The += only changes the local copy; the caller's string is not modified.
			return input += ret;
		}

		/// <summary>
		/// Insert a well-defined new line character to a given string
		/// Works well for both web (aspx,html) and WinForms
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static string INewLineBR(this string input)
		{
			// The break tag sits between two platform newlines so it renders in HTML and stays
			// readable as text.
			var ret = $"{Environment.NewLine}{@"<br />"}{Environment.NewLine}";
			if (input.IIsNullOrEmpty()) return ret;
			return input += ret;
		}

		/// <summary>
		/// Removes leading and trailing spaces if the given string is not null or empty.
		/// This only removes '\r\t\n\f ' chars
		/// </summary>
		/// <param name="input">The input.</param>
		/// <returns>System.String.</returns>
		public static string ITrim(this string input)
		{
			// Null is returned untouched; whitespace-only input is trimmed to empty.
			if (input == null) return input;
			return input.Trim();
		}

		/// <summary>
		/// Indicates whether the specified string begins with the specified prefix
		/// </summary>
		/// <param name="input"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool IBeginsWith(this string input, string value, bool isCaseSensitive = true)
		{
			RegexOptions options = RegexOptions.None;

			if (!isCaseSensitive) options |= RegexOptions.IgnoreCase;

			// value is escaped, so characters like ".", "?" or "(" match as literals.
			return Regex.IsMatch(input, "^" + Regex.Escape(value), options);
		}

		/// <summary>
		/// Prefixes a value to a given input.
		/// </summary>
		/// <returns>The input with the prefix</returns>
		public static string IPrefixWith(this string input, string value, bool isCaseSensitive = true)
		{
			if (!input.IBeginsWith(value, isCaseSensitive))
				return value + input;

			return input;
		}

		/// <summary>
		/// Indicates whether the specified string ends with the specified suffix.
		/// </summary>
		/// <returns></returns>
		public static bool IEndsWith(this string input, string value, bool isCaseSensitive = true)
		{
			RegexOptions options = RegexOptions.None;

			if (!isCaseSensitive) options |= RegexOptions.IgnoreCase;

			// As with IBeginsWith, value is matched literally, anchored at the end.
			return Regex.IsMatch(input, Regex.Escape(value) + "$", options);
		}

		/// <summary>
		/// If the value is not found at the end of the input, the value will be added to the end of the input.
		/// Otherwise, no value is added and just the input is returned. If for an empty string and a value, the value is
		/// returned
		/// </summary>
		/// <param name="input"></param>
		/// <param name="value"></param>
		/// <param name="isCaseSensitive"></param>
		/// <returns></returns>
		public static string ISuffixWith(this string input, string value, bool isCaseSensitive = true)
		{
			// ISuffixWith("", "/") returns "/"; a null input makes Regex.IsMatch throw.
			if (!input.IEndsWith(value, isCaseSensitive))
				return input + value;

			return input;
		}

		/// <summary>
		/// Replaces the pattern with the given patterns. Uses RegExp. Nifty for certain kind of Replace extensions
		/// </summary>
		/// <param name="aInput">The input.</param>
		/// <param name="aOldPattern">The old pattern.</param>
		/// <param name="aNewPattern">The new pattern.</param>
		/// <returns>string.</returns>
		public static string IReplace(this string aInput, string aOldPattern, string aNewPattern)
		{
			// Matching always ignores case, and "$1"-style groups in aNewPattern are substituted.
			return Regex.Replace(aInput, aOldPattern, aNewPattern, RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// A simple helper method, subject to dish out if it does nothing but adds processing overhead
		/// </summary>
		/// <param name="input"></param>
		/// <param name="pattern"></param>
		/// <returns></returns>
		public static bool IIsMatch(this string input, string pattern)
		{
			return Regex.IsMatch(input, pattern);
		}

		/// <summary>
		/// A simple helper method, subject to dish out if it does nothing but adds processing overhead
		/// </summary>
		/// <param name="input"></param>
		/// <param name="pattern"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public static bool IIsMatch(this string input, string pattern, RegexOptions options)
		{
			return Regex.IsMatch(input, pattern, options);
		}

		/// <summary>
		/// The base functions already has this. But no sense not including it for completeness sake and opportuning this class for a
		/// flow. Make also other extensions for file not found faillurs.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="fileName">The file name.</param>
		/// <returns>the fully qualifie path and file name</returns>
		public static string	IPathCombine(this string path, string fileName)
		{
			return Path.Combine(path, fileName);
		}

		/// <summary>
		/// Combines paths and checks if the fileName already exists at the path location. If it does, makes the fileName unique.
		/// This is a good option also if you are uploading a lot of files and not to worry much about conflicting with the existing
		/// files already in the target path
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="fileName">The file name.</param>
		/// <returns></returns>
		public static string	IPathCombine(this string path, string fileName, bool autoRenameWhenAlreadyExists, Func<string, int, string, string> onGenerateDuplicateFileName = null)
		{

			int	counter		= 1;
			var fullFileName= new FileInfo(path.IPathCombine(fileName));
			var	name		= Path.GetFileNameWithoutExtension(fileName);
			// The default name appends a five-digit counter: "photo.jpg" becomes "photo00001.jpg",
			// then "photo00002.jpg".
			onGenerateDuplicateFileName = onGenerateDuplicateFileName ?? ((nameNoExt, iterator, fileExtension) =>
			{
				return $"{nameNoExt}{iterator.ToString("D5")}{fileExtension}";
			});

			// The loop stops at the first free name; without autoRename the original name is
			// returned even if taken.
			while(autoRenameWhenAlreadyExists && File.Exists(path.IPathCombine(fileName)))
			{
				// name and extension come from the original fileName, so each attempt restarts
				// from the base name, not the last attempt.
				fileName = onGenerateDuplicateFileName(name, counter++, fullFileName.Extension);
			}

			return path.IPathCombine(fileName);
		}

		/// <summary>
		/// Determines whether the given string is numeric. An empty string is not numeric.
		/// Uses RegExp. Compiled for performance gain
		/// </summary>
		/// <param name="aNumber">a number.</param>
		/// <returns><c>true</c> if the specified string is a number; otherwise, <c>false</c>.</returns>
		public static bool IIsNumeric(this string aNumber)
		{
			if (aNumber.IIsNullOrEmpty()) return false;
			// Only ASCII-style digit runs pass: "-1", "1.5" and " 12" are not numeric.
			return Regex.IsMatch(aNumber, @"^\d+$", RegexOptions.Compiled);
		}

		/// <summary>
		/// Returns a simple formatted string
		/// </summary>
		/// <param name="aString"></param>
		/// <param name="args">The arguments.</param>
		/// <returns>formatted string given the format string</returns>
		public static string IFormat(this string aString, params object[] args)
		{
			return string.Format(aString, args);
		}

		/// <summary>
		/// Converts CSV string values to an IEnumerable of the target type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="aCsv">a CSV.</param>
		/// <returns>cast collection given the target type</returns>
		public static IEnumerable<T> IFromCsv<T>(this string aCsv)
		{
			return aCsv.ISplit<T>(',');
		}

		/// <summary>
		/// Converts CSV string values to a string IEnumerable
		/// </summary>
		/// <param name="aCsv">a CSV.</param>
		/// <returns>IEnumerable&lt;System.String&gt;.</returns>
		public static IEnumerable<string> IFromCsv(this string aCsv)
		{
			return aCsv.ISplit(',');
		}


		/// <summary>
		/// Splits the specified string, on the given delimiter, AS IS
		/// HAS NEW LINES, use the CSVSplitting, to split new lines that are escaped text
		/// </summary>
		/// <param name="aToSplit">a to split.</param>
		/// <param name="aDelimiter">a delimiter.</param>
		/// <returns>IEnumerable&lt;System.String&gt;.</returns>
		public static IEnumerable<string> ISplit(this string aToSplit, char aDelimiter)
		{
			if (aToSplit == null) aToSplit = "";
			return aToSplit.Split(aDelimiter).AsEnumerable();
		}

		/// <summary>
		/// Splits a limited delimited string and converts each splitted element into the target type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="aToSplit"></param>
		/// <param name="aDelimiter">a delimiter.</param>
		/// <returns>cast collection given the target type</returns>
		public static IEnumerable<T> ISplit<T>(this string aToSplit, char aDelimiter)
		{
			if (aToSplit == null) aToSplit = "";
			// Each element is converted lazily on enumeration, so a bad value throws only when it
			// is reached.
			foreach (var value in aToSplit.Split(aDelimiter).AsEnumerable())
				yield return (T)Convert.ChangeType(value, typeof(T));
		}

		/// <summary>
		/// Appends the given values to the original string, each separated by the delimiter
		/// </summary>
		public static string ConcatWithDelimiter(this string OriginalString, char aDelimiter, params string[] values)
		{
			// A null original becomes just the delimiter, which is then kept as a leading
			// delimiter; trailing ones are trimmed.
			var ret = OriginalString + aDelimiter;
			foreach (var value in values)
				ret += value + aDelimiter;

			// TrimEnd removes every trailing delimiter, including those from empty values at the
			// end.
			return ret.TrimEnd(aDelimiter);
		}

		/// <summary>
		/// Deserializes the given JSON string into the target type
		/// </summary>
		public static T IAsJSON<T>(this string aJSON)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<T>(aJSON);
		}

		/// <summary>
		/// Loads the lines of the given file into a list
		/// </summary>
		public static List<string> IAsFilenameToLoadToList(this string aFilename)
		{
			var ret = new List<string>();
			ret.ILoadFromFile(aFilename, true);
			return ret;
		}

		/// <summary>
		/// Converts the string into a DateTime using the Australian day/month formats.
		/// Throws when the value can't be parsed
		/// </summary>
		public static DateTime IToDateTime(this string aString)
		{
			// The initial value is always overwritten by the TryParse calls; it is never returned.
			DateTime ret = DateTime.Now;
			var formats = new[] { "d/M", "d/M/yy", "d/M/yyyy" };
			var ausCultureInfo = CultureInfo.CreateSpecificCulture("en-au");
			// MonthDayPattern is changed on this private culture copy only.
			ausCultureInfo.DateTimeFormat.MonthDayPattern = "MMMM d";

			// The day-first exact formats are tried before the looser culture parse, so "3/4" is 3
			// April.
			if (!formats.Any(format => DateTime.TryParseExact(aString, format, ausCultureInfo, DateTimeStyles.None, out ret))
				&& !DateTime.TryParse(aString, ausCultureInfo, DateTimeStyles.None, out ret))
				throw new Exception("Date value is not supported: [{0}]".IFormat(aString));

			return ret;
		}

		/// <summary>
		/// Converts the string into a DateTime, or null if it is empty or can't be parsed
		/// </summary>
		public static DateTime? IToDateTimeOrNull(this string aString)
		{
			// Only the exact empty string short-circuits; null and unparsable text fall into the
			// catch and also return null.
			if (aString == string.Empty) return null;

			try
			{
				// Parses with the current thread culture, unlike IToDateTime.
				return DateTime.Parse(aString);
			}
			catch
			{
				return null;
			}
		}

		public static char IToChar(this string astring)
		{
			char ret;
			// Anything other than exactly one character leaves ret as '\0'.
			char.TryParse(astring, out ret);
			return ret;
		}

		public static char IToChar(this string astring, char defaultValue)
		{
			char ret;
			if (char.TryParse(astring, out ret)) return ret;
			return defaultValue;
		}

		public static string ILeftStr(this string aString, int aLength)
		{
			// Throws if aLength exceeds the string length.
			return aString.Substring(0, aLength);
		}

		public static string IRightStr(this string aString, int aLength)
		{
			return aString.Substring(aString.Length - aLength, aLength);
		}

		public static string IRightStr(this string aString, string fromPattern)
		{
			if (aString.IIsNullOrEmpty()) return aString;
			if (fromPattern.IIsNullOrEmpty()) return aString;
			if (!aString.Contains(fromPattern)) return "";

			// The whole pattern is skipped: "a::b" with "::" gives "b".
			return aString.Substring(aString.IndexOf(fromPattern) + fromPattern.Length);
		}

		/// <summary>
		/// Removes the last character of the string
		/// </summary>
		public static string IChop(this string aString)
		{
			if (string.IsNullOrEmpty(aString)) return aString;
			// A single character is kept, not removed.
			if (aString.Length <= 1) return aString;
			return aString.Substring(0, aString.Length - 1);
		}

		/// <summary>
		/// Removes the given pattern from the end of the string, if it ends with it
		/// </summary>
		public static string IChop(this string aString, string aLastPatternToChop)
		{
			var patternLength = aLastPatternToChop.Length;
			// Shorter input is returned as-is, which also keeps IRightStr from throwing.
			if (aString.Length < patternLength) return aString;

			if (aString.IRightStr(patternLength) == aLastPatternToChop)
				return aString.ILeftStr(aString.Length - patternLength);

			return aString;
		}

		public static bool IIsNullOrEmpty(this string aString, bool Trim = true)
		{
			if (aString == null) return true;
			// With Trim on, whitespace-only counts as empty.
			return string.IsNullOrEmpty(Trim ? aString.Trim() : aString);
		}

		/// <summary>
		/// As IIsNullOrEmpty(Trim), with the result for null given by the caller.
		/// </summary>
		public static bool IIsNullOrEmpty(this string aString, bool returnOnNull, bool Trim = true)
		{
			if (aString == null) return returnOnNull;
			return aString.IIsNullOrEmpty(Trim);
		}

		/// <summary>
		/// Unlike the bool overload, this one does not trim by default, so "  " is returned
		/// unchanged.
		/// </summary>
		public static string IIsNullOrEmpty(this string aString, string defaultString, bool Trim = false)
		{
			if (aString.IIsNullOrEmpty(Trim)) return defaultString;
			return aString;
		}

		/// <summary>
		/// Determines whether the string starts with any of the given values, ignoring case
		/// </summary>
		public static bool IStartsIn(this string aString, params string[] args)
		{
			foreach (var arg in args)
			{
				// A null aString throws; an empty arg always matches.
				if (aString.StartsWith(arg, StringComparison.CurrentCultureIgnoreCase))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Determines whether the string contains any of the given values
		/// </summary>
		public static bool IContains(this string aToCompare, params string[] args)
		{
			foreach (var arg in args)
			{
				if (aToCompare.Contains(arg))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Inserts a space before each inner capital letter
		/// </summary>
		public static string IInsertProperSpace(this string aStr)
		{
			return Regex.Replace(aStr, "(\\B[A-Z])", " $1");
		}

		public static T IToEnum<T>(this string str)
		{
			if (!typeof(T).IsEnum)
				throw new NotSupportedException("T must be an enum");

			return (T)Enum.Parse(typeof(T), str, true);
		}

		public static bool ICSVIsIn(this string CSV, string value)
		{
			foreach (var item in CSV.Split(','))
			{
				// ToLower is culture-sensitive, and items are compared untrimmed, so "a, b" holds
				// " b", not "b".
				if (item.ToLower() == value.ToLower())
					return true;
			}

			return false;
		}

		public static string ICSVAddTo(this string CSV, string value)
		{
			// Whitespace-only CSV is replaced, not appended to.
			if (CSV.IIsNullOrEmpty())
				CSV = value;
			else
				CSV = "{0},{1}".IFormat(CSV, value);

			return CSV;
		}

		public static string ICSVRemove(this string CSV, string value)
		{
			var ret = string.Empty;
			foreach (var item in CSV.Split(','))
			{
				// Items are rebuilt through ICSVAddTo, so empty items are dropped and their commas
				// with them.
				if (item.ToLower() != value.ToLower())
					ret = ret.ICSVAddTo(item);
			}

			return ret;
		}

		public static byte[] IZip(this string str, CompressionLevel compressionLevel = CompressionLevel.Optimal, Func<byte[], byte[]> onBeforeZip = null)
		{
			// Empty input gives an empty array, not a valid gzip stream; IUnzip of it throws.
			if (str.IIsNullOrEmpty()) return new byte[0];
			return Encoding.UTF8.GetBytes(str).IZip(compressionLevel, onBeforeZip);
		}

		public static byte[] IZip(this byte[] bytes, CompressionLevel compressionLevel = CompressionLevel.Optimal, Func<byte[], byte[]> onBeforeZip = null)
		{
			if (bytes == null || bytes.Length < 1) return new byte[0];

			// The hook runs before compression, so IUnzip's onAfterUnzipped must apply the
			// inverse.
			if (onBeforeZip != null)
				bytes = onBeforeZip(bytes);

			using (var input = new MemoryStream(bytes))
			using (var output = new MemoryStream())
			{
				// The GZipStream must be disposed before ToArray so its final block and trailer
				// are flushed into output.
				using (var zip = new GZipStream(output, compressionLevel))
				{
					input.CopyTo(zip);
				}

				return output.ToArray();
			}
		}

		public static string IUnzip(this string str, Func<string, byte[]> base64StringToByte = null, Func<byte[], byte[]> onAfterUnzipped = null)
		{
			// Without a decoder the text is taken as base64 of the gzip bytes (IZip(...).IToBase64()).
			byte[] bytes = base64StringToByte != null
				? base64StringToByte(str)
				: Convert.FromBase64String(str);

			return Encoding.UTF8.GetString(bytes.IUnzip(onAfterUnzipped));
		}

		public static byte[] IUnzip(this byte[] bytes, Func<byte[], byte[]> onAfterUnzipped = null)
		{
			using (var input = new MemoryStream(bytes))
			using (var output = new MemoryStream())
			{
				using (var zip = new GZipStream(input, CompressionMode.Decompress))
				{
					// Decompression finishes inside this block before ToArray reads the output.
					zip.CopyTo(output);
				}

				var ret = output.ToArray();
				if (onAfterUnzipped != null)
					ret = onAfterUnzipped(ret);

				return ret;
			}
		}

		public static string IConvertToString(this string[] pInput, char pSeparator)
		{
			var sb = new StringBuilder();
			foreach (var item in pInput)
			{
				sb.Append(item);
				sb.Append(pSeparator);
			}

			// Trailing separators from empty last items are trimmed too.
			return sb.ToString().TrimEnd(pSeparator);
		}

		public static string IConvertJSONToXMLString(this string str)
		{
			try
			{
				// Any malformed JSON, or JSON with more than one root property, becomes an empty
				// string.
				return JsonConvert.DeserializeXmlNode(str).OuterXml;
			}
			catch
			{
				return string.Empty;
			}
		}

		public static DataTable IGetDataTableFromXMLString(this string xmlString)
		{
			// DTDs are refused and external resources never resolved while reading the XML.
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			var ds = new DataSet();
			using (var reader = new StringReader(xmlString))
			using (var xmlReader = XmlReader.Create(reader, settings))
			{
				ds.ReadXml(xmlReader);
			}

			// Returns null when the XML defines no table.
			if (ds.Tables.Count == 0) return null;
			return ds.Tables[0];
		}

		public static T IObjectFromXMLString<T>(this string xmlString)
		{
			var serializer = new XmlSerializer(typeof(T));
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			using (var reader = new StringReader(xmlString))
			using (var xmlReader = XmlReader.Create(reader, settings))
			{
				return (T)serializer.Deserialize(xmlReader);
			}
		}

		public static float IToFloat(this string s)
		{
			if (s.IIsNullOrEmpty()) return 0f;
			// Uses the current culture, so "1.5" may fail where the decimal separator is a comma.
			return float.Parse(s);
		}

		public static string IReplaceXMLEscapedChar(this string s)
		{
			// "&" is replaced first; doing it later would re-escape the ampersands of the other
			// entities.
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		public static string IReplaceEscapedCharToXML(this string s)
		{
			// "&amp;" is decoded first, so "&amp;lt;" becomes "<", not "&lt;".
			return s.Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'");
		}

		/// <summary>
		/// True when the text is a stored procedure name, optionally schema-qualified and
		/// bracketed (e.g. "spsX", "[FINANCE].spsX"), rather than any other SQL text.
		/// </summary>
		public static bool ICheckIsRenvivikStorecProc(this string s)
		{
			return !s.IIsNullOrEmpty() && Regex.IsMatch(s.Trim(), @"^(\[?\w+\]?\.)?\[?\w+\]?$");
		}
	}
}
