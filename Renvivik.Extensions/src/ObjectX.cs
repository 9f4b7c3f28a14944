using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Contains general extensions for an object
    /// </summary>
    public static class ObjectX
    {
        /// <summary>
        /// Converts object to it's XML representation
        /// </summary>
        /// <param name="obj"><see cref="object"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = new Product();
        /// var xml = o.IToXML();
        /// </example>
        public static string IToXML(this object obj)
        {
            // A null object yields an empty string rather than an exception.
            if (obj == null) { return ""; }

            // The serializer is built for the runtime type, so a derived instance serializes with
            // its own members and root name rather than those of the declared type.
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            using (StringWriter sww = new StringWriter())
            {
                xs.Serialize(sww, obj);

                return sww.ToString();
            }
        }

        /// <summary>
        /// Serializes an object to XML
        /// </summary>
        /// <param name="obj"><see cref="object"/></param>
        /// <param name="parentNodeName">The parent node name to use for the first node in the xml.</param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// object o = null;
        /// try
        /// {
        ///     o = (T)serial.Deserialize(reader);
        /// }
        /// catch (Exception ex)
        /// {
        ///    Debug.Fail(ex.ToString());
        /// }
        /// </example>
        public static string ISerializeToXML(this object obj, string parentNodeName = "")
        {
            var xmlset = new XmlWriterSettings();
            // Output starts at the root element with no <?xml ...?> line, so it can be embedded in
            // another document.
            xmlset.OmitXmlDeclaration = true;

            var memoryStream = new MemoryStream();
            var writer = XmlWriter.Create(memoryStream, xmlset);

            var xmlns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from writing
            // the default xsi and xsd declarations on the root.
            xmlns.Add("", "");

            XmlRootAttribute xRoot = null;
            // When parentNodeName counts as empty to StringX.IIsNullOrEmpty, xRoot stays null and
            // the root name comes from the type or its XmlRoot attribute.
            if (!StringX.IIsNullOrEmpty(parentNodeName, true))
            {
                xRoot = new XmlRootAttribute(parentNodeName);
            }

            // obj is not null-checked here, unlike IToXML; a null obj throws at GetType.
            var serial = new XmlSerializer(obj.GetType(), xRoot);
            serial.Serialize(writer, obj, xmlns);

            memoryStream.Flush();
            // The stream is rewound so ReadToEnd reads from the start; left at the end it would
            // return an empty string.
            memoryStream.Seek(0, SeekOrigin.Begin);

            var reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Retrieves the properties of an object
        /// </summary>
        /// <param name="obj"><see cref="object"/></param>
        /// <returns><see cref="IEnumerable{PropertyDescriptor}"/></returns>
        /// <example>
        /// var o = new MyObject(); 
        /// var properties = o.IGetPropertyDescriptors();
        /// </example>
        public static IEnumerable<PropertyDescriptor> IGetPropertyDescriptors(this object obj)
        {
            // Iterator method: nothing runs until enumeration, and a null object gives an empty
            // sequence, never null.
            if (obj == null) { yield break; }

            // TypeDescriptor honours ICustomTypeDescriptor and registered providers, so the list
            // can differ from plain reflection over public properties.
            var properties = TypeDescriptor.GetProperties(obj);
            if (properties == null
                    || properties.Count < 1) { yield break; }
            foreach (var prop in properties) { yield return (PropertyDescriptor)prop; }
        }

        /// <summary>
        /// Converts object to a query string (i.e. t=1&p=test)
        /// </summary>
        /// <param name="obj"><see cref="object"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = new Product() { Price = 40 };
        /// var qString = o.IToHttpQueryString();
        /// </example>
        public static string IToHttpQueryString(this object obj)
        {
            if (obj == null) { return ""; }

            var properties = obj.IGetPropertyDescriptors() ?? Enumerable.Empty<PropertyDescriptor>();
            if (!properties.IAny()) { return ""; }

            // Builds "Name=value&..." in property order, with values URL-encoded by the
            // collection's ToString. A null value becomes an empty value, as in "Price=40&Name=".
            // Assigning by key means a repeated name keeps only the last value.
            return properties
                .Select(p => new { k = p.Name, v = (p.GetValue(obj) ?? "").ToString() })
                .Aggregate(HttpUtility.ParseQueryString(""),
                    (ac, e) => { ac[e.k] = e.v; return ac; })
                .ToString();
        }

        /// <summary>
        /// Converts an object to the string representation of the format
        /// http://stackoverflow.com/questions/16406287/c-sharp-equivalent-of-coldfusions-fusion-attribute-collection-or-urlscope
        /// </summary>
        /// <param name="anObject"><see cref="object"/></param>
        /// <param name="aFormat"><see cref="string"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = new Sample() { Value = "Example" };
        /// string anow = o.IToStringFormat("Example {Value}");
        /// </example>
        public static string IToStringFormat(this object anObject, string aFormat)
        {
            try
            {
                // Any exception collapses the whole result to an empty string. This includes a
                // null object or format, a missing ToString(string, IFormatProvider) overload, or
                // an ambiguous member name.
                return IToStringFormat(anObject, aFormat, null);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts an object to the string representation of the format
        /// http://stackoverflow.com/questions/16406287/c-sharp-equivalent-of-coldfusions-fusion-attribute-collection-or-urlscope
        /// </summary>
        /// <param name="anObject"><see cref="object"/></param>
        /// <param name="aFormat"><see cref="string"/></param>
        /// <param name="formatProvider">Supply a format provider</param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = new Sample() { Value = "Example" };
        /// string anow = o.IToStringFormat("Example {Value}");
        /// </example>
        public static string IToStringFormat(this object anObject, string aFormat, IFormatProvider formatProvider)
        {
            StringBuilder sb = new StringBuilder();
            Type type = anObject.GetType();
            // Each match is a brace pair with at least one non-'}' character between; "{}" and
            // lone braces stay as literal text.
            Regex reg = new Regex(@"({)([^}]+)(})", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(aFormat);
            int startIndex = 0;
            foreach (Match m in mc)
            {
                Group g = m.Groups[2]; //it's second in the match between { and }
                // The minus one drops the opening brace. For "Example {Value}", g.Index is 9 and
                // startIndex 0, so length 8 copies "Example ".
                int length = g.Index - startIndex - 1;
                sb.Append(aFormat.Substring(startIndex, length));

                string toGet = string.Empty;
                string toFormat = string.Empty;
                // Only the first colon splits, so "{Price:0.00}" reads member Price with format
                // "0.00", and any later colons stay in the format.
                int formatIndex = g.Value.IndexOf(":"); //formatting would be to the right of a :
                if (formatIndex == -1) //no formatting, no worries
                {
                    toGet = g.Value;
                }
                else //pickup the formatting
                {
                    toGet = g.Value.Substring(0, formatIndex);
                    toFormat = g.Value.Substring(formatIndex + 1);
                }

                //first try properties
                PropertyInfo retrievedProperty = type.GetProperty(toGet);
                Type retrievedType = null;
                object retrievedField = null;
                if (retrievedProperty != null)
                {
                    retrievedType = retrievedProperty.PropertyType;
                    retrievedField = retrievedProperty.GetValue(anObject, null);
                }
                else //try fields
                {
                    FieldInfo retrievedFieldProperty = type.GetField(toGet);
                    if (retrievedFieldProperty != null)
                    {
                        retrievedType = retrievedFieldProperty.FieldType;
                        retrievedField = retrievedFieldProperty.GetValue(anObject);
                    }
                }

                // A member found with a null value writes nothing in place of the placeholder.
                if (retrievedType != null) //Cool, we found something
                {
                    string result = string.Empty;
                    if (retrievedField != null && toFormat == string.Empty) //no format info
                    {
                        result = retrievedType.InvokeMember("ToString",
                          BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.IgnoreCase
                          , null, retrievedField, null) as string;
                    }
                    else if (retrievedField != null) //format info
                    {
                        // This needs a ToString(string, IFormatProvider) on the member's type, as
                        // numeric and DateTime types have; otherwise InvokeMember throws. A null
                        // formatProvider means the current culture for those types.
                        result = retrievedType.InvokeMember("ToString",
                          BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.IgnoreCase
                          , null, retrievedField, new object[] { toFormat, formatProvider }) as string;
                    }
                    sb.Append(result);
                }
                else //didn't find a property with that name, so be gracious and put it back
                {
                    // An unknown name is written back unchanged, braces included, so "{Missing}"
                    // survives in the output.
                    sb.Append("{");
                    sb.Append(g.Value);
                    sb.Append("}");
                }
                // Moves past the closing brace. For "Example {Value}" this is 9 + 5 + 1 = 15, the
                // string length, so nothing trails.
                startIndex = g.Index + g.Length + 1;
            }
            if (startIndex < aFormat.Length) //include the rest (end) of the string
            {
                sb.Append(aFormat.Substring(startIndex));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the Binary Formatter value of an object as a byte array
        /// </summary>
        /// <param name="source"><see cref="object"/></param>
        /// <returns><see cref="byte"/></returns>
        /// <example>
        /// var o = new MyClass();
        /// var bits = o.IAsByteArray();
        /// </example>
        public static byte[] IAsByteArray(this object source)
        {
            // A null source gives an empty array, which IFromByteArray turns back into null.
            if (source == null) { return new byte[0]; }

            using (MemoryStream ms = new MemoryStream())
            {
                // Every object in the graph must be marked serializable, or BinaryFormatter throws
                // SerializationException.
                new BinaryFormatter().Serialize(ms, source);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns the Binary Formatter value of an byte array as the object
        /// </summary>
        /// <param name="source"><see cref="byte()"/></param>
        /// <returns><see cref="object"/></returns>
        /// <example>
        /// var bits = GetbitsFromSomewhere();
        /// var o = bits.IFromByteArray();
        /// </example>
        public static object IFromByteArray(this byte[] source)
        {
            if (source == null) { return null; }
            // Null and empty input both give null, with no attempt to deserialize.
            if (source.Length < 1) { return null; }

            using (MemoryStream ms = new MemoryStream(source))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        public static string IFormatTo(this object aArg, string template)
        {
            // aArg fills {0} only and is passed as a single argument even when it is an array; a
            // template that refers to {1} throws FormatException.
            return string.Format(template, aArg);
        }

        /// <summary>
        /// Checks the Object to see if it is a valid DataTable and contains rows
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="bool"/></returns>
        /// <example>
        /// var o = new DataTable()
        /// var result = o.IIsValidDataSet();
        /// </example>
        public static bool IIsValidDataSet(this object o)
        {
            return IIsValidDataSet(o, null);
        }

        /// <summary>
        /// Checks the Object to see if it is a valid DataTable and contains rows
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="aAdditionalValidation"><see cref="Func{Boolean}"/></param>
        /// <returns><see cref="bool"/></returns>
        /// <example>
        /// var o = new DataTable();
        /// var result = o.IIsValidDataSet(
        ///     () => o.CoulmnExists("Columnname").IToBool(););
        /// </example>
        public static bool IIsValidDataSet(this object o
            , Func<bool> aAdditionalValidation)
        {
            if (o == null) { return false; }
            // Only a DataTable passes; a DataSet or any other object gives false despite the
            // method name.
            if (!(o is DataTable)) { return false; }
            if ((o as DataTable).Rows.Count <= 0) { return false; }

            // The extra check runs only after the table is known to have rows, so it can assume a
            // non-empty table.
            if (aAdditionalValidation == null) { return true; }
            return aAdditionalValidation();
        }

        public static readonly JsonSerializerSettings __JSON_Settings_Default = new JsonSerializerSettings()
        {
            StringEscapeHandling = StringEscapeHandling.EscapeHtml,
            DateTimeZoneHandling = DateTimeZoneHandling.Local
        };

        /// <summary>
        /// Attempts to convert an object to the JSON representation
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = new Product();
        /// var json = o.IToJSON();
        /// </example>
        public static string IToJSON(this object o)
        {
            // This assigns the process-wide Newtonsoft default, so every later JsonConvert call in
            // the application made without explicit settings also uses these settings.
            JsonConvert.DefaultSettings = () => __JSON_Settings_Default;
            // The converter writes DateTime values such as "2012-09-29T14:01:39.333+02:00". K
            // gives "Z" for UTC values, the offset for local ones and nothing for unspecified
            // ones.
            return JsonConvert.SerializeObject(o,
                new JsonConverter[] {
                    new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd\\THH:mm:ss.fffK" }
                });
        }

        /// <summary>
        /// Converts from JSON to a given type
        /// </summary>
        /// <typeparam name="T"><see cref="object"/></typeparam>
        /// <param name="s"><see cref="string"/></param>
        /// <returns><see cref="T"/></returns>
        public static T IFromJSON<T>(this string s)
        {
            return JsonConvert.DeserializeObject<T>(s, __JSON_Settings_Default);
        }

        /// <summary>
        /// Attempts to convert an object to a generic type
        /// </summary>
        /// <typeparam name="T"><see cref="object"/></typeparam>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="T"/></returns>
        /// <example>
        /// var o = "123";
        /// int i = o.ITo<int>();
        /// </example>
        public static T ITo<T>(this object o)
        {
            if (o == null) { return default(T); }

            // Convert.ChangeType needs an IConvertible source and cannot target Nullable<T>, so
            // ITo<int?> with a non-null value throws InvalidCastException. DBNull throws for
            // numeric targets. Strings parse with the current culture.
            return (T)Convert.ChangeType(o, typeof(T));
        }

        /// <summary>
        /// Attempts to convert an object to a generic type
        /// </summary>
        /// <typeparam name="T"><see cref="object"/></typeparam>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="T"/></returns>
        /// <example>
        /// var o = "123";
        /// int i = o.ITo<int>(123);
        /// </example>
        public static T ITo<T>(this object o, T defaultValue)
        {
            // Null short-circuits to the default, and so does every conversion failure below.
            if (o == null) { return defaultValue; }

            try
            {
                return o.ITo<T>();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Boolean"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Boolean"/></returns>
        /// <example>
        /// var o = "1"
        /// var result = o.IToBool();
        /// </example>
        public static bool IToBool(this object o)
        {
            if (o == null) { return false; }
            // Convert.ToString maps DBNull to an empty string, so DBNull also reads as false here.
            if (o.IToString() == string.Empty) { return false; }

            // "1" and "0" are tested before Convert.ToBoolean, which rejects those strings. A
            // boxed int 1 also matches, since its string form is "1".
            if (o.IToString().Trim() == "1") { return true; }
            if (o.IToString().Trim() == "0") { return false; }

            if (o.IToString().ToLower().Trim() == "true") { return true; }
            if (o.IToString().ToLower().Trim() == "false") { return false; }
            // Remaining input goes to Convert.ToBoolean. Any non-zero number gives true, so 2 is
            // true. Strings such as "yes", "2" or whitespace throw FormatException.
            return Convert.ToBoolean(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Boolean"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="Boolean"/></returns>
        /// <example>
        /// var o = "";
        /// var result = o.IToBool();
        /// </example>
        public static bool IToBool(this object o, bool defaultValue)
        {
            try
            {
                // Null and empty never reach the default, since IToBool returns false for them;
                // only throwing input does.
                return o.IToBool();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a nullable <see cref="Boolean"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Boolean"/></returns>
        /// <example>
        /// var o = "1"
        /// var result = o.IToNullableBool();
        /// </example>
        public static bool? IToNullableBool(this object o)
        {
            // Only a real null gives null; DBNull and an empty string give false.
            if (o == null) { return null; }
            return o.IToBool();
        }

        /// <summary>
        /// Attempts to convert an object to a nullable <see cref="int"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Boolean"/></returns>
        /// <example>
        /// var o = 1
        /// var result = o.IToNullableInt();
        /// </example>
        public static int? IToNullableInt(this object o)
        {
            if (o == null) { return null; }
            // DBNull is not null here and reaches Convert.ToInt32, which throws
            // InvalidCastException.
            return o.IToInt();
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Boolean"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Boolean"/> or <see cref="null"/></returns>
        /// <example>
        /// var o = "";
        /// var result = o.IToBool();
        /// </example>
        public static bool? IToBoolDefaultNull(this object o)
        {
            try
            {
                // Null, DBNull and "" all convert to an empty string and give null. Input that
                // IToBool cannot parse also gives null.
                if (o.IToString() == string.Empty) { return null; }
                return o.IToBool();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="decimal"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="decimal"/></returns>
        /// <example>
        /// var o = "1.0";
        /// decimal d = o.IToDecimal();
        /// </example>
        public static decimal IToDecimal(this object o)
        {
            // Null gives 0 and DBNull throws. Strings parse with the current culture, so "1.0"
            // depends on the decimal separator.
            return Convert.ToDecimal(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="decimal"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="decimal"/></returns>
        /// <example>
        /// var o = "";
        /// decimal d = o.IToDecimal(1.0m);
        /// </example>
        public static decimal IToDecimal(this object o, decimal defaultValue)
        {
            try
            {
                // A null object returns 0 from IToDecimal, not defaultValue.
                return o.IToDecimal();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="byte"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="byte"/></returns>
        /// <example>
        /// var o = "";
        /// byte b = o.IToByte(1);
        /// </example>
        public static byte IToByte(this object o, byte defaultValue)
        {
            if (o == null) { return defaultValue; }

            try
            {
                // Convert.ToByte throws OverflowException outside 0 to 255, so 300 yields
                // defaultValue.
                return Convert.ToByte(o);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="int"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="int"/></returns>
        /// <example>
        /// var o = "1";
        /// int i = o.IToInt();
        /// </example>
        public static int IToInt(this object o)
        {
            // Null gives 0. Fractional numbers round to the nearest even integer, so 2.5 gives 2
            // and 3.5 gives 4. The string "1.5" throws FormatException.
            return Convert.ToInt32(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="int"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="int"/></returns>
        /// <example>
        /// var o = "";
        /// int i = o.IToInt(1);
        /// </example>
        public static int IToInt(this object o, int defaultValue)
        {
            // Unlike the Int16, double and int? overloads, null returns defaultValue here rather
            // than 0.
            if (o == null) { return defaultValue; }

            try
            {
                return o.IToInt();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Int16"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Int16"/></returns>
        /// <example>
        /// var o = "1";
        /// Int16 i = o.IToInt16();
        /// </example>
        public static Int16 IToInt16(this object o)
        {
            return Convert.ToInt16(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Int16"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="Int16"/></returns>
        /// <example>
        /// var o = "";
        /// Int16 i = o.IToInt16(1);
        /// </example>
        public static Int16 IToInt16(this object o, Int16 defaultValue)
        {
            try
            {
                // Null returns 0 rather than defaultValue. Out-of-range values such as 40000 throw
                // OverflowException and yield defaultValue.
                return o.IToInt16();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Nullable{int}"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="int"/></returns>
        /// <example>
        /// var o = "";
        /// int? i = o.IToInt(null);
        /// </example>
        public static int? IToInt(this object o, int? defaultValue)
        {
            try
            {
                // Null gives 0, not defaultValue, because Convert.ToInt32(null) returns 0. Passing
                // a literal null as the default selects this overload.
                return o.IToInt();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="double"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Double"/></returns>
        /// <example>
        /// var o = "10.2";
        /// var result = o.IToDouble();
        /// </example>
        public static double IToDouble(this object o)
        {
            return Convert.ToDouble(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Double"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Default to set if parse fails</param>
        /// <returns><see cref="double"/></returns>
        /// <example>
        /// var o = "";
        /// var result = o.IToDouble();
        /// </example>
        public static double IToDouble(this object o, double defaultValue)
        {
            try
            {
                // A null object gives 0 rather than defaultValue; an empty string throws
                // FormatException and gives defaultValue.
                return o.IToDouble();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="Guid"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Guid"/></returns>
        /// <example>
        /// var o = "f53c0b10-cc50-4980-a9d5-0a6fab489f28";
        /// var guid = o.IToGuid();
        /// </example>
        public static Guid IToGuid(this object o)
        {
            // Null throws NullReferenceException. Guid.Parse accepts the N, D, B, P and X layouts
            // and throws FormatException otherwise.
            return Guid.Parse(o.ToString());
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="string"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = 123;
        /// var result = o.IToString();
        /// </example>
        public static string IToString(this object o)
        {
            // Never returns null: a null object or DBNull both give an empty string. Numbers and
            // dates use the current culture.
            return Convert.ToString(o);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="string"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Value to set if convert fails</param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = "";
        /// var result = o.IToString("fallback");
        /// </example>
        public static string IToString(this object o, string defaultValue)
        {
            return o.IToString(defaultValue, false, false);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="string"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="toLower">Convert value to LowerCase</param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = "Test";
        /// var result = o.IToString(true);
        /// </example>
        public static string IToString(this object o, bool toLower)
        {
            return o.IToString(string.Empty, toLower, false);
        }

        /// <summary>
        /// Attempts to convert an object to a <see cref="string"/> value
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="defaultValue">Value to set if convert fails</param>
        /// <param name="toLower">Convert value to LowerCase</param>
        /// <param name="ignoreWhiteSpace">Trim the value and check for null or empty and return default</param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var o = "Test";
        /// var result = o.IToString(defaultValue: "fallback", toLower: true, ignoreWhiteSpace: true);
        /// </example>
        public static string IToString(this object o
            , string defaultValue, bool toLower, bool ignoreWhiteSpace)
        {
            if (o == null) { return defaultValue; }

            try
            {
                var result = o.IToString();
                // Only spaces are removed for this test; tabs and line breaks still count as
                // content.
                if (ignoreWhiteSpace
                    && StringX.IIsNullOrEmpty(result.Replace(" ", string.Empty), true))
                {
                    return defaultValue;
                }

                // The early returns hand back defaultValue unchanged; it is lowercased only on the
                // exception path below.
                if (StringX.IIsNullOrEmpty(result, true)) { return defaultValue; }
                if (toLower) { result = result.ToLower(); }
                return result;
            }
            catch
            {
                if (toLower) { defaultValue = defaultValue.ToLower(); }
                return defaultValue;
            }
        }

        /// <summary>
        /// Attempts to substring the string
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <param name="startIndex"><see cref="int"/></param>
        /// <param name="length"><see cref="int"/></param>
        /// <returns><see cref="string"/></returns>
        /// <example>
        /// var result = oldObj.IToString().ISubstring(startIndex: 5, length: 5);
        /// </example>
        public static string ISubstring(this object o, int startIndex, int length)
        {
            var str = o.IToString();
            // When the string is no longer than length, the whole string comes back and startIndex
            // is ignored. Otherwise startIndex plus length must fit: "HelloWorld!" with 5 and 5
            // gives "World", but with 8 and 5 throws ArgumentOutOfRangeException.
            return (str.Length <= length)
                ? str
                : str.Substring(startIndex, length);
        }

        /// <summary>
        /// Attempts to convert to a <see cref="Datetime"/> without 
        /// throwing an exception. Object should be a nullable <see cref="Datetime"/>
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Datetime"/></returns>
        /// <example>
        /// var o = reader["DateCreated"];
        /// var result = o.IToDateTimeNullable();
        /// </example>
        public static DateTime? IToDateTimeNullable(this object o)
        {
            try
            {
                // This is an unboxing cast, not a parse. Null gives null and a boxed DateTime
                // passes; DBNull or a date string fails and gives null.
                return (DateTime?)o;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Converts to a <see cref="Datetime"/> format string
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="String"/></returns>
        /// <example>
        /// var o = reader["DateCreated"]; // return 2012-09-29 14:01:39.333;
        /// var result = o.IToDateTimeNullableFormat("ddMMM"); // 29Sep
        /// </example>
        public static string IToDateTimeNullableFormat(this object o, string format)
        {
            if (o == null || o is DBNull) { return ""; }
            // Anything besides null, DBNull or a boxed DateTime throws InvalidCastException.
            return ((DateTime)o).ToString(format);
        }

        /// <summary>
        /// Attempts to convert to a <see cref="Datetime"/> 
        /// Object should be a <see cref="Datetime"/>
        /// </summary>
        /// <param name="o"><see cref="object"/></param>
        /// <returns><see cref="Datetime"/></returns>
        /// <example>
        /// var o = reader["DateCreated"];
        /// var result = o.IToDateTime();
        /// </example>
        public static DateTime IToDateTime(this object o)
        {
            try
            {
                // Any non-DateTime input, null and DBNull included, returns the current local time
                // instead of failing.
                return (DateTime)o;
            }
            catch
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Converts and object to a <see cref="DataTable"/>
        /// </summary>
        /// <param name="Obj"><see cref="object"/></param>
        /// <returns><see cref="DataTable"/></returns>
        /// <example>
        /// var o = new Product() { Price = 40 };
        /// var dt = o.IToDTable();
        /// </example>
        public static DataTable IToDTable(this object Obj)
        {
            DataTable tbl = new DataTable();

            // Columns follow the runtime type's public properties; a null Obj throws here.
            foreach (var prop in Obj.GetType().GetProperties())
            {
                // DataColumn does not accept Nullable<T>, so nullable properties get their
                // underlying type, and null values are stored as DBNull.Value below.
                tbl.Columns.Add(new DataColumn(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
            }

            var row = tbl.NewRow();
            foreach (var prop in Obj.GetType().GetProperties())
            {
                row[prop.Name] = Obj.GetType().GetProperty(prop.Name).GetValue(Obj, null) ?? DBNull.Value;
            }
            tbl.Rows.Add(row);

            return tbl;
        }

        /// <summary>
        /// Converts and array of objects to a <see cref="DataTable"/>
        /// </summary>
        /// <param name="Objs"><see cref="Object()"/></param>
        /// <returns><see cref="DataTable"/></returns>
        /// <example>
        /// var o = new Product[] { new Product() { Price = 40 } };
        /// var dt = o.IToDTable();
        /// </example>
        public static DataTable IToDTable(this object[] Objs)
        {
            // Null or empty input gives a table with no columns and no rows.
            if (Objs == null || Objs.Length <= 0) { return new DataTable(); }

            DataTable tbl = new DataTable();
            // Columns come from the first element's type only. Each later element must expose the
            // same property names, or the row indexer throws.
            foreach (var prop in Objs[0].GetType().GetProperties())
            {
                tbl.Columns.Add(new DataColumn(prop.Name, prop.PropertyType));
            }

            foreach (var obj in Objs)
            {
                var row = tbl.NewRow();
                foreach (var prop in obj.GetType().GetProperties())
                {
                    row[prop.Name] = obj.GetType().GetProperty(prop.Name).GetValue(obj, null);
                }
                tbl.Rows.Add(row);
            }

            return tbl;
        }

        /// <summary>
        /// Deep clone an object by serializing and deserializing back to a typed version
        /// </summary>
        /// <example>
        /// var newCopyOfObj = obj.ICloneJson();
        /// </example>
        public static T ICloneJson<T>(this T source)
        {
            if (source == null) { return default(T); }
            // Object type names are written as $type and read back, so a derived instance comes
            // back as its runtime type instead of being cut down to T.
            var deserializeSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Objects,
            };
            // Only members Json.NET serializes survive the round trip; by default that means
            // public properties and fields.
            return JsonConvert.DeserializeObject<T>(
                JsonConvert.SerializeObject(source, deserializeSettings),
                deserializeSettings);
        }

        /// <summary>
        /// replaces '/' with '_' and '+' with '-' for use in URLs
        /// </summary>
        /// <returns>A URL-formatted base64</returns>
        public static string ToBase64Url(this string base64)
        {
            // Only the two characters are swapped and '=' padding stays, so "a+b/c==" becomes
            // "a-b_c==".
            return base64.Replace("/", "_").Replace("+", "-");
        }

        public static string FromBase64Url(this string base64Url)
        {
            // Exact inverse of ToBase64Url. The result decodes with Convert.FromBase64String only
            // if the padding was kept.
            return base64Url.Replace("_", "/").Replace("-", "+");
        }

        /// <summary>
        /// Returns <see cref="null"/> if the two objects are the same
        /// </summary>
        /// <param name="v"><see cref="int"/></param>
        /// <param name="arg"><see cref="int"/></param>
        /// <returns><see cref="int?"/></returns>
        public static int? IIntNullIf(this int v, int arg)
        {
            // 5.IIntNullIf(5) gives null and 5.IIntNullIf(0) gives 5.
            return (v != arg) ? v : (int?)null;
        }

        /// <summary>
        /// Returns <see cref="null"/> if the two objects are the same
        /// </summary>
        /// <param name="v"><see cref="string"/></param>
        /// <param name="arg"><see cref="string"/></param>
        /// <returns><see cref="string"/></returns>
        public static string IStringNullIf(this string v, string arg)
        {
            string sRet = null;
            // String == compares ordinally and case-sensitively, so "A" and "a" differ; a null v
            // always gives null.
            if (v != arg) sRet = v;
            return sRet;
        }

        /// <summary>
        /// Converts an object to a <see cref="string()"/>
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns><see cref="string"/></returns>
        public static string IToStringNullSafe(this object value)
        {
            // Null gives an empty string; DBNull also gives an empty string through its ToString.
            return (value ?? string.Empty).ToString();
        }

        /// <summary>
        /// Splits the string based on a camelcase casing
        /// </summary>
        /// <param name="input"><see cref="string"/></param>
        /// <returns><see cref="string"/></returns>
        public static string ICamelCaseSplit(this string input)
        {
            // Every capital gets a leading space, so "CamelCaseSplit" becomes "Camel Case Split"
            // and "ID" becomes "I D". Trim drops the space before a leading capital.
            return Regex.Replace(input, "([A-Z])", " $1", RegexOptions.Compiled).Trim();
        }
    }
}
