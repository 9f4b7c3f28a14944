using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Renvivik.Extensions;
using Renvivik.Utilities;

namespace Renvivik.Utilities
{
    /// <summary>
    /// RenvivikXMLUtils class that holds all the methods that are associated with XML in Renvivik
    /// </summary>
    public static class RenvivikXMLUtils
    {
        #region Private variables

        /// <summary>
        /// Logging instance
        /// </summary>
        private static readonly log4net.ILog m_logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Default file path for XML strings file
        /// </summary>
        private static String _defaultFilePath = "~/strings.xml";

        /// <summary>
        /// Strings XML document
        /// </summary>
        private static XmlDocument stringsXML = null;

        #endregion       

        #region Static properties

        /// <summary>
        /// Gets the strings XML document.
        /// </summary>
        /// <value>The strings XML document.</value>
        private static XmlDocument StringsXMLDocument
        {
            get
            {
                // The document is loaded once and cached in a static field for all later calls.
                // This needs HttpContext.Current, so it only works inside a request.
                if (stringsXML == null)
                {
                    var filename = System.Web.HttpContext.Current.Server.MapPath(_defaultFilePath);

                    if (filename == null) throw new Exception("Could not find strings.xml.");

                    var doc = new XmlDocument();


                    doc.Load(filename);
                    stringsXML = doc;
                    
                    
                }

                return stringsXML;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Sets the default strings XML file path
        /// </summary>
        /// <param name="newPath"></param>
        public static void utSetXmlStringPath(string newPath)
        {
            // The cache is replaced immediately. newPath is loaded as given, without MapPath.
            _defaultFilePath = newPath;

            var doc = new XmlDocument();

            doc.Load(newPath);
            stringsXML = doc;
        }

        /// <summary>
        /// Reads XML strings using the xml field ID
        /// </summary>
        /// <param name="strID">The xml element ID</param>
        /// <returns>The xml element as a string</returns>
        public static string ReadXMLString(string strID)
        {
            // GetElementsByTagName never returns null here. The first match in document order
            // wins, and a missing element throws.
            if (StringsXMLDocument.GetElementsByTagName(strID) != null && StringsXMLDocument.GetElementsByTagName(strID).Count > 0)
            {
                return StringsXMLDocument.GetElementsByTagName(strID).Item(0).InnerText.IToString(); 
            }
            else
            {
                throw new Exception("Strings XML, Cannot find {0} node.".IFormat(strID));
            }
        }

        /// <summary>
        /// Returns the <see cref="String" /> result of Method <see cref="string.GetNodeValue(string, string)" />.
        /// </summary>        
        /// <param name="aXmlString">XML string to parse.</param>
        /// <param name="aXMLNodeName">Name of the node to return value for.</param>
        /// <returns></returns>
        public static string IXMLGetNodeValue(this string aXmlString, string aXMLNodeName)
        {
            return GetNodeValue(aXmlString, aXMLNodeName);
        }

        /// <summary>
        /// Returns the <see cref="T" /> result of Method <see cref="string.GetNodeValue{T}(string, string)" />.
        /// </summary>        
        /// <param name="aXmlString">XML string to parse.</param>
        /// <param name="aXMLNodeName">Name of the node to return value for.</param>
        /// <returns></returns>
        public static T IXMLGetNodeValue<T>(this string aXmlString, string aXMLNodeName)
        {
            return GetNodeValue<T>(aXmlString, aXMLNodeName);
        }

        /// <summary>
        /// Gets an xml element from the specified xml document
        /// </summary>
        /// <param name="xmlString">The xml document as a string</param>
        /// <param name="xmlNodeName">The name of the xml element to return the value for</param>
        /// <returns>
        /// The node inner text as a <see cref="string"/>. If no node is found returns <see cref="String.Empty"/>.
        /// </returns>
        public static string GetNodeValue(string aXMLString, string aXMLNodeName)
        {
            return GetNodeValue(aXMLString, aXMLNodeName, null);
        }

        /// <summary>
        /// Gets an xml element from the specified xml document
        /// </summary>
        /// <param name="xmlString">The xml document as a string</param>
        /// <param name="xmlNodeName">The name of the xml element to return the value for</param>
        /// <returns>
        /// The node inner text as a <see cref="string"/>. If no node is found returns <see cref="String.Empty"/>.
        /// </returns>
        public static string GetNodeValue(XmlDocument xmlDoc, string xmlNodeName)
        {
            if (xmlDoc == null || xmlNodeName.IIsNullOrEmpty())
            {
                return string.Empty;
            }

            return GetNodeValueFromXmlDoc(xmlNodeName, xmlDoc);
        }

        /// <summary>
        /// Gets an xml element from the specified xml document
        /// </summary>
        /// <param name="xmlString">The xml document as a string</param>
        /// <param name="xmlNodeName">The name of the xml element to return the value for</param>
        /// <param name="log">Method to pass the exceptio message to, provided for debug only. Can be null.</param>
        /// <returns>
        /// The node inner text as a <see cref="string"/>. If no node is found returns <see cref="String.Empty"/>.
        /// </returns>
        public static string GetNodeValue(string aXMLString, string aXMLNodeName, Action<string> aLog)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Load or parse failures are logged without the XML content, and an empty string
                // is returned.
                xmlDoc.Load(new StringReader(aXMLString));

                return GetNodeValueFromXmlDoc(aXMLNodeName, xmlDoc);
            }
            catch (Exception ex)
            {
                // The xml string is not logged as it may contain sensitive security information.

                m_logger.Error($"Exception occurred @ {nameof(RenvivikXMLUtils)} > {nameof(GetNodeValue)} > XMLString: [{"=== xmlstring is obfuscated due to sensitive security information ==="}] XMLNodeName: [{aXMLNodeName}] Exception: {ex.Message} Stack Trace:\r\n{ex.StackTrace}");

                return String.Empty;
            }
        }

        private static string GetNodeValueFromXmlDoc(string aXMLNodeName, XmlDocument xmlDoc)
        {
            XmlNodeList xmlList = xmlDoc.GetElementsByTagName(aXMLNodeName);

            // The first element with that name in document order is used. A missing element gives
            // an empty string.
            if (xmlList == null)
            {
                return String.Empty;
            }

            XmlNode node = xmlList.Item(0);
            xmlDoc = null;

            if (node != null)
            {
                return node.InnerText;
            }

            return String.Empty;
        }

        /// <summary>
        /// This method selects a specified node value from a specified xml document, then fetches the nodes inner XML
        /// </summary>
        /// <param name="aXMLString">The xml document as a string</param>
        /// <param name="aXMLNodeName">The name of the xml element to return the value for</param>
        /// <returns>The node inner XML as a string</returns>
        public static string GetNodeValueXML(string aXMLString, string aXMLNodeName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(new StringReader(aXMLString));

                // InnerXml keeps child markup, unlike GetNodeValue, which returns text only.
                XmlNode node = xmlDoc.GetElementsByTagName(aXMLNodeName).Item(0);
                if (node != null) { return node.InnerXml; }
                return "";
            }
            catch (Exception ex)
            {
                m_logger.Error($"Exception occurred @ {nameof(RenvivikXMLUtils)} > {nameof(GetNodeValue)} > XMLString: [{"=== xmlstring is obfuscated due to sensitive security information ==="}] XMLNodeName: [{aXMLNodeName}] Exception: {ex.Message} Stack Trace: {ex.StackTrace}");

                return String.Empty;
            }
        }

        /// <summary>
        /// This method selects a specified node value from a specified xml document, then fetches the nodes inner XML
        /// </summary>
        /// <param name="aXMLString">The xml document as a string</param>
        /// <param name="aXMLNodeName">The name of the xml element to return the value for</param>
        /// <returns>The node inner text as a <see cref="T"/>.</returns>
        public static T GetNodeValue<T>(string aXMLString, string aXMLNodeName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // If the element is missing or the conversion fails, default(T) is returned. For
                // numeric types that value cannot be told apart from a real 0.
                xmlDoc.LoadXml(aXMLString);

                XmlNode node = xmlDoc.GetElementsByTagName(aXMLNodeName).Item(0);
                if (node != null) { return node.InnerText.ITo<T>(); }
                return default;
            }
            catch (Exception ex)
            {
                m_logger.Error($"Exception occurred @ { nameof(RenvivikXMLUtils)} > { nameof(GetNodeValue) } > XMLString: [{ "=== xmlstring is obfuscated due to sensitive security information ===" }] XMLNodeName: [{ aXMLNodeName }] Exception: { ex.Message} Stack Trace:\r\n{ ex.StackTrace } ");
                return default;
            }
        }

        /// <summary>
        /// Gets given filepath from the resource template strings file
        /// </summary>
        /// <param name="filePath">Whole filepath of a file </param>
        /// <returns>Returns a string</returns>
        public static string GetResourceString(string filePath)
        {
            string path = "";

            // This throws if there is no helpResource element or a child has no url attribute. The
            // first child whose url is contained in filePath, ignoring case, wins.
            XmlNode rootNode = StringsXMLDocument.GetElementsByTagName("helpResource").Item(0);

            if (rootNode.HasChildNodes != false)
            {
                foreach (XmlNode childNodes in rootNode.ChildNodes)
                {
                    if (filePath.ToLower().Contains(childNodes.Attributes["url"].Value.ToLower()))
                    {
                        path = childNodes.InnerText;
                        break;
                    }
                }
            }

            return path;
        }

        #region Methods to convert special XML characters : http://support.microsoft.com/kb/311259
        /// <summary>
        /// Replaces special XML characters with their escape characters
        /// </summary>
        /// <param name="xmlInput"></param>
        /// <returns></returns>
        public static string ReplaceSpecialCharacters(string xmlInput)
        {
            // "&" must be escaped first, or the entities produced by the later replacements would
            // be escaped again.
            return xmlInput.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// Converts back the XML escape characters back to their equivalent special characters
        /// </summary>
        /// <param name="xmlInput"></param>
        /// <returns></returns>
        public static string RevertSpecialCharacters(string xmlInput)
        {
            return xmlInput.Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'");
        }
        #endregion

        /// <summary>
        /// Gets the XML document from string.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns>
        public static XmlDocument GetXMLDocumentFromString(string xmlString)
        {
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(new StringReader(xmlString));

            return xmlDoc;
        }

        /// <summary>
        /// Deserializes the file to object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlString">The xml string.</param>
        /// <param name="namespaceOptional">The namespace optional.</param>
        /// <returns></returns>
        public static T DeserializeXMLStringToObject<T>(string xmlString, string namespaceOptional = "")
        {
            XmlSerializer serializer = null;

            // With no namespace, the type's own XML mapping is used. Otherwise the given default
            // namespace applies.
            if (namespaceOptional.Equals(string.Empty))
            {
                serializer = new XmlSerializer(typeof(T));
            }
            else
            {
                // e.g. for esp
                serializer = new XmlSerializer(typeof(T), namespaceOptional);
            }

            using (var sr = new StringReader(xmlString))
            {
                return (T)serializer.Deserialize(sr);
            }
        }

        /// <summary>
        /// Model to XML
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string model2XML(this object model)
        {
            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to an empty namespace stops the xsi and xsd declarations
            // from being written on the root.
            emptyNamespaces.Add(string.Empty, string.Empty);

            XmlDocument d = new XmlDocument();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(model.GetType());
            using (var stream = new MemoryStream())
            {
                s.Serialize(stream, model, emptyNamespaces);

                // The stream must be rewound to 0 before loading, or Load would start reading at
                // the end.
                stream.Position = 0;
                d.Load(stream);

                return d.InnerXml;
            }
        }

        #endregion
    }
}
