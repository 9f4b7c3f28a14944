using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Renvivik.Utilities;
using Renvivik.Common;

namespace Renvivik.Utilities
{
    /// <summary>
    /// RenvivikStringUtils class that holds all the methods that are associated with processing text strings
    /// </summary>
    public static class RenvivikStringUtils
    {
        #region Formatting methods : +Date()/Int()/Money()/BOOL()/Phone
        /// <summary>
        /// Convert a specified date to a string. RETURN EMPTY STRING for dates of '01/01/0001'
        /// </summary>
        /// <param name="date">Date to convert to string</param>
        /// <returns>The specified date as a string. Empty string if the date is default C# (01/01/0001)</returns>
        public static string DateToString(DateTime aDate)
        {
            // Only the date part is compared, so any time on the minimum date still gives an empty
            // string. Every later date is formatted.
            if (aDate.Date > DateTime.MinValue)
            {
                // Lower-casing turns the AM/PM designator into "am"/"pm", so 14:07 is written as
                // "2:07pm" after the dd/MM/yyyy part.
                return aDate.ToString("dd/MM/yyyy h:mmtt").ToLower();
            }

            return "";
        }

        /// <summary>
        /// Convert a specified date to a string, in the dd/MM/yyyy format. RETURN EMPTY STRING for dates of '01/01/0001'
        /// </summary>
        /// <param name="date">Date to convert to string</param>
        /// <returns>The specified date as a string, in the dd/MM/yyyy format. Empty string if the date is default C# (01/01/0001)</returns>
        public static string DateOnlyToString(DateTime aDate)
        {
            // Same rule as DateToString: a value on the minimum date gives an empty string instead
            // of a formatted date.
            if (aDate.Date > DateTime.MinValue)
            {
                return aDate.ToString("dd/MM/yyyy");
            }

            return "";
        }

        /// <summary>
        /// Convert the time of a specified date to a string, in the h:mmtt format 
        /// </summary>
        /// <param name="date">Date to convert to string</param> 
        /// <returns>The time of the specified date as a string, in the h:mmtt format</returns> 
        public static string TimeToString(DateTime aDateTime)
        {
            // A value on the minimum date gives an empty string even when it carries a time of
            // day.
            if (aDateTime.Date > DateTime.MinValue)
            {
                return aDateTime.ToString("h:mmtt");
            }

            return "";
        }

        /// <summary>
        /// Convert a specified amount to a currency string, in the $0.00 format 
        /// </summary>
        /// <param name="date">Amount to convert to string</param> 
        /// <returns>The specified amount as a string, in the $0.00 format</returns> 
        public static string CurrencyToString(decimal aDouble)
        {
            // The "$" is a literal in the custom format, so the symbol does not follow the
            // culture. For example 3.456 gives "$3.46" and -2 gives "-$2.00".
            return aDouble.ToString("$0.00");
        }

        /// <summary>
        /// Check if 2 string instances are exactly the same (Type MUST be string or incorrect result may occur : Object.Equals())
        /// </summary>
        /// <param name="aString1">The first string to compare</param>
        /// <param name="aString2">The second string to compare</param>
        /// <example>Utils.Equals(MyType object.GetType().FullName, "SwiftPage.EditPage)</example>
        /// <returns>'true' if the compared strings are exactly the same and both specified strings are non-null; 'false' if string properties differ or one of the strings is null.</returns>
        public static bool IsMatchingString(string aString1, string aString2)
        {
            // This is an ordinal, case-sensitive comparison. A null aString2 gives false, and a
            // null aString1 throws NullReferenceException.
            return aString1.Equals(aString2);
        }

        /// <summary>
        /// Get the extension of the specified string path
        /// </summary>
        /// <param name="aFileName">The file path</param>
        /// <example>Utils.GetExtension(Request.Path);</example>
        /// <returns>The current file's extension, or an empty string if no extension exists.</returns>
        public static string GetExtension(string aFileName)
        {
            return System.IO.Path.GetExtension(aFileName);
        }

        /// <summary>
        /// Check if 2 string instances are exactly the same (Type MUST be string, or incorrect result may occur : Object.Equals())
        /// </summary>
        /// <param name="aSubString">The potential substring to compare</param>
        /// <param name="aString">The superstring to compare to potential substring</param>
        /// <example>// Check if 2 strings are exactly the same, not just refferenced same object
        ///Utils.Equals(MyType object.GetType().FullName, "SwiftPage.EditPage)
        /// </example>
        /// <returns>'true' if the specified string contains the specified substring</returns>
        public static bool IsSubString(string aSubString, string aString)
        {
            // This is an ordinal, case-sensitive search. An empty aSubString always returns true.
            return aString.Contains(aSubString);
        }

        /// <summary>
        /// Surround all the journaled SQL statements in single quotes and double single quotes
        /// Method is for SQL queries that include 'exec(' string where needed
        /// </summary>
        /// <param name="SurroundWithQuotesStr">The string to surround with single quotes</param>
        /// <returns>The same string but surrounded by single quotes.  Single quotes within the string are replaced with double single quotes.</returns>
        public static string SQLSurroundSingleQuotes(this string aSurroundWithQuotesStr)
        {
            // Doubling each single quote keeps the value as one SQL literal, so O'Brien becomes
            // 'O''Brien'.
            return "'" + aSurroundWithQuotesStr.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Converts a PascalCase string, to a space seperated string which is more human readable
        /// Example : ProgramLine to "Program Line"
        /// Note : will "mess up" all UPPERCASE strings : ABC to A B C
        /// </summary>
        /// <param name="aPascalCase"></param>
        /// <returns></returns>
        public static string PascalCaseToHumanReadable(string aPascalCase)
        {
            // Strings of 0 or 1 characters are returned unchanged. This also keeps the chars[0]
            // and chars[x + 1] reads below in range.
            if (aPascalCase.Length < 2)
            {
                return aPascalCase;
            }
            else
            {
                StringBuilder stb = new StringBuilder();
                char[] chars = aPascalCase.ToCharArray();

                stb.Append(chars[0]);

                // The loop skips the first and last characters so chars[x - 1] and chars[x + 1]
                // stay in bounds. Those two ends are appended without a space.
                for (int x = 1; x < chars.Length - 1; x++)
                {
                    char c = chars[x];
                    if (Char.IsUpper(c))
                    {
                        // Fix for "SQL Server" (two upper case together)
                        if (Char.IsLower(chars[x + 1]) || Char.IsLower(chars[x - 1]))
                        {
                            stb.Append(' ');
                        }
                    }

                    stb.Append(c);
                }

                stb.Append(chars[chars.Length - 1]);

                return stb.ToString();
            }
        }

        /// <summary>
        /// Normalizes the text.
        /// </summary>
        /// <param name="inText">The in text.</param>
        /// <returns></returns>
        public static string NormalizeText(string inText)
        {
            // The real newline character is replaced first, then the two-character literal
            // backslash-n.
            inText = inText.Replace("\n", "<br>").Replace("\\n", "<br>");
            return inText;
        }

        /// <summary>
        /// Ensures the path ends with "\"
        /// </summary>
        /// <param name="path">The path to normalize</param>
        /// <returns>The normalized path</returns>
        public static string NormalizePath(string path)
        {
            // For an empty path LastIndexOf returns -1, which equals Length - 1, so "" comes back
            // unchanged without a backslash.
            if (path.LastIndexOf("\\") != path.Length - 1)
            {
                path += "\\";
            }

            return path;
        }

        /// <summary>
        /// A single parameter, even an empty one, becomes a one-element array, so a "{0}" in the
        /// description is always filled.
        /// </summary>
        public static string ConstructPortalErrorMessage(PortalErrorMessage errorMsgType, string msgParam = "")
        {
            // If there is a param, make it a string array of one and pass to below function

            return ConstructPortalErrorMessage(errorMsgType, new string[] { msgParam });
        }

        /// <summary>
        /// Constructs a portal message from the passed in enumerator type
        /// </summary>
        /// <param name="errorMsgType">The PortalMessage type</param>
        /// <param name="msg">Original error message (optional parameter) to display to user</param>
        /// <returns>Message as a string</returns>
        public static string ConstructPortalErrorMessage(PortalErrorMessage errorMsgType, string[] msgParams)
        {
            // Get the description of the enum ... from the attribute
            string msg = GetEnumDescription(errorMsgType);

            // Are the error messages non-empty ..
            if (msgParams.Length > 0)
            {
                // string.Format throws FormatException when the description uses more placeholders
                // than msgParams supplies. Extra parameters are ignored.
                msg = string.Format(msg, msgParams);
            }

            return msg;
        }

        /// <summary>
        /// Gets the enum description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string GetEnumDescription(System.Enum value)
        {
            // The lookup uses the field named by ToString(). A value that has no field of its own
            // makes GetField return null, and the call then throws.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        /// <summary>
        /// Gets the minimum datetime used in Renvivik
        /// </summary>
        /// <returns>Gets the minimum datetime used in Renvivik</returns>
        public static DateTime GetMinDate()
        {
            return new DateTime(1899, 12, 31, 0, 0, 0, 0);
        }

        /// <summary>
        /// Gets the masked email address.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string GetMaskedEmailAddress(string aEmailAddress)
        {
            string name = aEmailAddress.Substring(1, aEmailAddress.IndexOf("@"));
            string firstLetter = aEmailAddress.Substring(0, 1);
            string end = aEmailAddress.Substring(aEmailAddress.IndexOf("@"));
            string mask = "";
            for (int i = 0; i < name.Length; i++)
            {
                mask += "*";
            }
            return firstLetter + mask + end;
        }

        /// <summary>
        /// Returns a list as a comma separated list in a string
        /// </summary>
        /// <param name="list">List of string to convert into comma separated list in string</param>
        /// <returns>Comma separated list in a string</returns>
        public static string GetListToCsv(List<object> list)
        {
            StringBuilder sb = new StringBuilder();
            // The separator goes only between items, so an empty list gives "". Null items add
            // nothing but still get their comma.
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);
                if (i < list.Count - 1)
                {
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds prefix 0's to a specified number if the number is less than the required number length
        /// </summary>
        /// <param name="targetNumber">The number to fill with zeroes</param>
        /// <param name="numberLength">The number length required</param>
        /// <returns>The specified number filled with zeros if required, otherwise the original number</returns>
        public static string ZeroFill(this int targetNumber, int numberLength)
        {
            string result = targetNumber.ToString();

            // A value already at or beyond the requested length is returned as is. It is never
            // truncated.
            if (result.Length >= numberLength)
            {
                return result;
            }

            // Each pass prepends one zero and stops once the length is reached, so 42 with length
            // 5 gives "00042".
            for (int i = 0; i < numberLength; i++)
            {
                // Zero fill if the number is too short
                result = "0" + result;

                // Stop if the number is now long enough
                if (result.Length >= numberLength)
                {
                    break;
                }
            }

            // The number was too small, so return the zero filled number
            return result.ToString();
        }

        /// <summary>
        /// Validates a specified text value to check whether all characters contain numeric values. Returns true or false depending
        /// onthe processing validation.
        /// </summary>
        /// <param name="val">The string to be validated</param>
        /// <param name="minDigits">Minimum number of digits. Optional parameter ; default is no minimum</param>
        /// <param name="maxDigits">Maximum number of digits. Optional parameter ; default max is unlimited</param>
        /// <returns>True or false depending on validation results</returns>
        public static bool IsDigitsOnlyFlag(this string val, int minDigits = 0, int maxDigits = 0)
        {
            // maxDigits is only used when minDigits > 0. For example min 2, max 4 builds
            // ^[0-9]{2,4}$, and with no minimum the pattern is ^[0-9]+$, so an empty string fails.
            StringBuilder regexString = new StringBuilder(@"^[0-9]");
            if (minDigits > 0)
            {
                if (maxDigits > 0)
                {
                    regexString.Append(String.Format("{{{0},{1}}}$", minDigits, maxDigits));
                }
                else
                {
                    regexString.Append(String.Format("{{{0},}}$", minDigits));
                }
            }
            else
            {
                regexString.Append("+$");
            }
            return System.Text.RegularExpressions.Regex.IsMatch(val, regexString.ToString());
        }

        /// <summary>
        /// Replaces custom [synAmpersand] with & and + with space.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ReplacQuerystringCustomVals(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // The placeholder is replaced before "+" is turned into a space, so every "+" in the
            // input ends up as a space.
            return s.Replace("[synAmpersand]", "&").Replace("+", " ");
        }

        /// <summary>
        /// Converts an amount to a string using commas as a thousands / millions separated and two decimal places.
        /// Converts 123123.21 to 123,123.21
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static string ToAmountWithCommasAndDecimals(this decimal amount)
        {
            // Group separators are inserted and two decimals are always kept. For example
            // 1234567.5 gives "1,234,567.50", 0 gives "0.00" and -1000 gives "-1,000.00".
            return amount.ToString("###,##0.00");
        }

        /// <summary>
        /// Creates the document on ready script.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <returns></returns>
        public static string CreateDocumentOnReadyScript(this string script)
        {
            string s = script;
            // Doubled braces are escapes for string.Format and come out as literal { and }.
            return string.Format("$(document).ready(function(){{ {0}; }});", s);
        }

        /// <summary>
        /// Gets the bool string value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string BooleanToBitStr(bool value)
        {
            if (value)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Nulls the date query string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string NullDateQueryString(object value)
        {
            // DBNull.Value is a singleton, so a reference comparison detects it. The unquoted NULL
            // is meant for SQL text, and month names follow the current culture.
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            else
            {
                return "'" + Convert.ToDateTime(value).ToString("dd MMM yyyy") + "'";
            }
        }

        /// <summary>
        /// Nulls the date query string.
        /// </summary>
        /// <param name="FieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string NullDateQueryString(string FieldName, object value)
        {
            // Same rule as the single-argument overload, prefixed with "FieldName = ".
            if (value == null || value == DBNull.Value)
            {
                return FieldName + " = NULL";
            }
            else
            {
                return FieldName + " = '" + Convert.ToDateTime(value).ToString("dd MMM yyyy") + "'";
            }
        }

        /// <summary>
        /// Strings to null.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string StringToNull(string value)
        {
            // Only the empty string maps to "NULL". A null value is returned as null.
            if (value == "")
            {
                return "NULL";
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Strings the date STD.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string StringDateStd(object value)
        {
            // The "as string" test only catches empty strings. Any other type goes to
            // Convert.ToDateTime, which throws if it cannot convert.
            if (value == null || value == DBNull.Value || (value as string) == "")
            {
                return "";
            }
            return Convert.ToDateTime(value).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Strings to empty.
        /// </summary>
        /// <param name="Val">The val.</param>
        /// <returns></returns>
        public static string NullString(string Val)
        {
            if (Val == null)
            {
                return "";
            }
            return Val;
        }

        /// <summary>
        /// CDAs the encrypt.
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        public static string QUATAVIOEncrypt()
        {
            return "";
        }

        /// <summary>
        /// CDAs the decrypt.
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        public static string QUATAVIODecrypt()
        {
            return "";
        }

        /// <summary>
        /// Converts the markup text to text.
        /// http://www.codeproject.com/KB/dotnet/HtmlToText.aspx
        /// </summary>
        /// <param name="htmlText">The html text.</param>
        /// <returns></returns>
        public static string ConvertHTMLToText(string htmlText)
        {
            // Any exception during conversion returns the input unchanged.
            try
            {
                //remove line breaks
                string result = htmlText.Replace("\r", " ");
                //remove line breaks
                result = result.Replace("\n", " ");
                //remove tabs
                result = result.Replace("\t", String.Empty);
                //remove multiple white spaces
                result = Regex.Replace(result,
                    @"( )+", " ");

                //remove <head></head>
                result = Regex.Replace(result,
                    @"<( )*head([^>])*>", "<head>",
                    RegexOptions.IgnoreCase);
                // Closing tags are normalised so the greedy removal below can match them.
                result = Regex.Replace(result,
                    @"(<( )*(/)( )*head( )*>)", "</head>",
                    RegexOptions.IgnoreCase);
                // Newlines were replaced by spaces earlier, so "." can span the whole text. The
                // greedy .* removes everything from the first <head> to the last </head>.
                result = Regex.Replace(result,
                    "(<head>).*(</head>)", String.Empty,
                    RegexOptions.IgnoreCase);

                //remove any script
                result = Regex.Replace(result,
                    @"<( )*script([^>])*>", "<script>",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"(<( )*(/)( )*script( )*>)", "</script>",
                    RegexOptions.IgnoreCase);
                // Greedy match: with several script blocks, everything from the first opening tag
                // to the last closing tag is removed, including content between blocks.
                result = Regex.Replace(result,
                   "(<script>).*(</script>)", String.Empty,
                   RegexOptions.IgnoreCase);

                //remove any style
                result = Regex.Replace(result,
                    @"<( )*style([^>])*>", "<style>",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"(<( )*(/)( )*style( )*>)", "</style>",
                    RegexOptions.IgnoreCase);
                // Greedy like the script removal, so text between two style blocks is lost too.
                result = Regex.Replace(result,
                   "(<style>).*(</style>)", String.Empty,
                   RegexOptions.IgnoreCase);

                //insert tabs in spaces of <td> tags
                result = Regex.Replace(result,
                    @"<( )*td([^>])*>", "\t",
                    RegexOptions.IgnoreCase);

                //insert line breaks in places of <BR> and <LI> tags
                result = Regex.Replace(result,
                    @"<( )*br( )*>", "\r",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"<( )*li( )*>", "\r",
                    RegexOptions.IgnoreCase);

                //insert line paragraphs (double line breaks) in place
                //if <P>, <DIV> and <TR> tags
                result = Regex.Replace(result,
                    @"<( )*div([^>])*>", "\r\r",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"<( )*tr([^>])*>", "\r\r",
                    RegexOptions.IgnoreCase);
                // This also matches any tag whose name starts with "p", because [^>]* follows the
                // p.
                result = Regex.Replace(result,
                    @"<( )*p([^>])*>", "\r\r",
                    RegexOptions.IgnoreCase);

                //Finally, remove all HTML tags and return plain text
                result = Regex.Replace(result,
                    @"<[^>]*>", String.Empty,
                    RegexOptions.IgnoreCase);

                //Get rid of empty space
                result = Regex.Replace(result,
                    @" ", " ",
                    RegexOptions.IgnoreCase);

                //Special Characters
                result = Regex.Replace(result,
                    @"&bull;", " * ",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&lsaquo;", "<",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&rsaquo;", ">",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&trade;", "(tm)",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&frasl;", "/",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&lt;", "<",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&gt;", ">",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&copy;", "(c)",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"&reg;", "(r)",
                    RegexOptions.IgnoreCase);
                // Any other entity whose name is 2–6 characters long is dropped. This step must
                // stay after the named replacements above or they would never match.
                result = Regex.Replace(result,
                    @"&(.{2,6});", String.Empty,
                    RegexOptions.IgnoreCase);

                // Replace line breaks with new line
                result = result.Replace("\n", "\r");
                // Replace spaces between white space characters.
                result = Regex.Replace(result,
                    @"(\r)( )+(\r)", "\r\r",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"(\t)( )+(\t)", "\t\t",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"(\t)( )+(\r)", "\t\r",
                    RegexOptions.IgnoreCase);
                result = Regex.Replace(result,
                    @"(\r)( )+(\t)", "\r\t",
                    RegexOptions.IgnoreCase);
                // Replace lines holding only tabs with empty lines.
                result = Regex.Replace(result,
                    @"(\r)(\t)+(\r)", "\r\r",
                    RegexOptions.IgnoreCase);
                // Reduce tabs that follow a line break to a single tab.
                result = Regex.Replace(result,
                    @"(\r)(\t)+", "\r\t",
                    RegexOptions.IgnoreCase);

                // Remove multiple white lines.
                string removedMultipleWhiteLines = "\r\r\r";
                // Remove multiple white Spaces.
                string removedMultipleWhiteSpaces = "\t\t\t\t\t";
                // The pass count is bounded by the current text length. Each pass collapses triple
                // line breaks and cuts runs of five or more tabs down to four.
                for (int i = 0; i < result.Length; i++)
                {
                    result = result.Replace(removedMultipleWhiteLines, "\r");
                    result = result.Replace(removedMultipleWhiteSpaces, "\t\t\t\t");
                    removedMultipleWhiteSpaces += "\t";
                }

                return result;
            }
            catch
            {
                return htmlText;
            }
        }

        /// <summary>
        /// Remove all 'dbo.' reference to the SQL
        /// </summary>
        /// <param name="sqlText">The sql text to remove dbo ref from</param>
        /// <returns>Sql text sithout dbo refs</returns>
        public static string RemoveDBOReferences(string sqlText)
        {
            // Null is returned as null. Other input is trimmed, and whitespace-only text returns
            // "".
            if (sqlText == null)
            {
                return null;
            }

            sqlText = sqlText.Trim();

            if (sqlText == "")
            {
                return "";
            }

            return RenvivikCommon.RegexDbo.Replace(sqlText, string.Empty);
        }

        /// <summary>
        /// Replace all references to dbo with the passed in schema
        /// </summary>
        /// <param name="sqlText">The sql text</param>
        /// <param name="schema">The schema to swap in</param>
        /// <returns>The sql with correct schemas</returns>
        public static string ReplaceDBOWithSchema(string sqlText, string schema, bool isStoredProcedureFlag = false)
        {
            if (sqlText == null || schema == null)
            {
                return null;
            }

            sqlText = sqlText.Trim();

            if (sqlText == string.Empty)
            {
                return string.Empty;
            }

            schema = schema.Trim();

            // A trailing dot is ensured, so "fin" and "fin." both become "fin." before
            // substitution.
            if (!schema.EndsWith("."))
            {
                schema += ".";
            }

            string sqlTextWithSchema = RenvivikCommon.RegexDbo.Replace(sqlText, schema);

            // Stored procedure EXEC statements (or data type in declarations)
            if (isStoredProcedureFlag && !string.IsNullOrEmpty(schema))
            {
                // For stored procedures, text not already beginning with the schema is prefixed,
                // so "usp_X" becomes "sch.usp_X". The StartsWith check is case-sensitive.
                if (!sqlTextWithSchema.StartsWith(schema))
                {
                    sqlTextWithSchema = string.Format("{0}{1}", schema, sqlTextWithSchema);
                }
            }

            return sqlTextWithSchema;
        }

        /// <summary>
        /// Replace all references to finance with the passed in schema
        /// </summary>
        /// <param name="sqlText">The sql text</param>
        /// <param name="schema">The schema to swap in</param>
        /// <returns>The sql with correct schemas</returns>
        public static string ReplaceFinanceWithSchema(string sqlText, string schema, bool isStoredProcedureFlag = false)
        {
            if (sqlText == null || schema == null)
            {
                return null;
            }

            sqlText = sqlText.Trim();

            if (sqlText == string.Empty)
            {
                return string.Empty;
            }

            schema = schema.Trim();

            if (!schema.EndsWith("."))
            {
                schema += ".";
            }

            // This is a plain, case-sensitive text replacement, so it also hits "finance." inside
            // longer identifiers.
            return sqlText.Replace("finance.", schema);
        }

        /// <summary>
        /// Gets regex string pattern for matching
        /// </summary>
        /// <param name="regexPattern">Regex pattern from enum</param>
        /// <returns>Regex string pattern</returns>
        public static string GetRegexPattern(RegexPatterns regexPattern)
        {
            string pattern = string.Empty;

            switch (regexPattern)
            {
                case RegexPatterns.Base64:
                    // Matches groups of four Base64 characters with optional "=" or "==" padding
                    // at the end. The empty string also matches.
                    pattern = @"^(?:[A-Za-z0-9+/]{4})*(?:[A-Za-z0-9+/]{2}==|[A-Za-z0-9+/]{3}=)?$";
                    break;
                case RegexPatterns.Numbers:
                    // Digits only, at least one.
                    pattern = @"^[0-9]+$";
                    break;
                case RegexPatterns.Hash128:
                    // A hash (e.g. a payment gateway's fingerprint) written in hexadecimal, at most
                    // 128 digits.
                    pattern = @"^[0-9A-Fa-f]{1,128}$";
                    break;
            }

            // An enum value without a case returns an empty pattern.
            return pattern;
        }

        #region Enums

        /// <summary>
        /// Portal error message types.
        /// Shared between the 2 portal pages
        /// Format parameters use "{0}", "{1}" etc.
        /// </summary>
        public enum PortalErrorMessage
        {
            /// <summary>
            /// Each description is a format string, and its placeholders must match the parameters
            /// passed to ConstructPortalErrorMessage.
            /// </summary>
            [Description("Invalid credentials supplied. Logon denied for user {0}.")]
            InvalidCredntials,                      // {0} = user name

            [Description("Invalid ID ({0}).")]
            InvalidID,                              // {0} = ID entered

            [Description("There are no students to display for user ID {0}.")]
            NoStudentsForID,                        // {0} = user ID

            [Description("No Windows credentials supplied. Logon denied.")]
            NoWindowsCredentialsSupplied,

            [Description("Config table key missing : {0}.")]
            MissingCofingTableKey,                  // {0} = config key name

            [Description("<b>Fatal Error.</b> Error message : {0}")]
            FatalError,

            [Description("Invalid user name.")]
            InvalidUserName,

            [Description("New password is different from the confirmed password.")]
            MismatchPasswordConfirmed,

            [Description("Invalid password / username.")]
            InvalidPasswordUsername,

            [Description("Could not send password reminder - email not defined in database.")]
            PasswordUnableToSendEmailNotInDatabase,

            [Description("Could not send password reminder - to {0}")]
            PasswordUnableToSendEmail,              // {0} = message to XXX

            [Description("Registry key missing : {0}.")]
            MissingRegistryKey,                     // {0} = missing registry key name

            [Description("Connection {0} is closed.")]
            ConnectionClosed,                       // {0} = connection string

            [Description("There are no results available to display at this time.")]
            NoResultsAvailable,

            [Description("Could not load file : {0}")]
            CouldNotLoadFile,                       // {0} = filename

            [Description("Homepage configuration mismatch.")]
            MismatchHomepageConfig,

            [Description("Authentication failure - cannot resolve current user, session may have timed out")]
            AuthenticationFailureCurrentUser,
            
            [Description("Authentication failure - missing the sign on authenticating page config value")]
            AuthenticationFailureMissingSignOn,

            [Description("Could not send password reminder - incorrect username.")]
            PasswordReminderIncorrectUsername,

            [Description("Could not send password reminder - password decryption failed.")]
            PasswordReminderPasswordDecryptionFail,

            [Description("You do not have permission to access this page - {0}")]
            NoPermissionForPage,

            [Description("There is no information available for this person.")]
            NoInformationAvailablePerson,

            [Description("Administrator does not have group security permission to view this page when impersonating user")]
            AdminImpersonateNoPermissionPage,

            [Description("Action Centre is not enabled")]
            ActionCentreDisabled,

            [Description("Calendar is not enabled")]
            CalendarDisabled,

            [Description("The page {0} is not enabled.")]
            PAGE_DISABLED,                          // {0} = page title

            [Description("Community member {0} was not found in the portal.")]
            CommunityNotFoundInPortal,              // {0} = community ID

            [Description("{0} was called without its debtor (dbid) and debtor student (dsid) parameters.")]
            Missing_Querystring_DebtorId_DebtorStudentId_Param, // {0} = page name

            [Description("Administrator does not have group security permission to make an event payment when impersonating user")]
            AdminImpersonateNotAllowedToCreateEventTransaction,

            [Description("The old password does not match.")]
            OldPasswordDoesNotMatch,

            [Description("Could not send the email. Error message : {0}")]
            MailMessageCreate_Auth,                 // {0} = error message

            [Description("Your email could not be sent. Error message : {0}")]
            SendEmail,                              // {0} = error message

            [Description("The report could not be displayed. Error message : {0}")]
            ReportFileUnspecifiedError              // {0} = error message
        }

        public enum RegexPatterns
        {
            Base64,
            Numbers,
            Hash128
        }

        #endregion

        #endregion
    }
}
