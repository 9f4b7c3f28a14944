using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Text;
using System;
using System.Linq;
using Renvivik.Extensions;

namespace Renvivik.Extensions
{
	public static class XmlDocumentX
	{
		/// <summary>
		/// http://forums.asp.net/t/1472932.aspx/1
		/// </summary>
		/// <param name="documentElement"></param>
		/// <returns></returns>
		public static XmlDocument RemoveXMLNamespaces(this XmlDocument documentElement)
		{
			var newDocElement = documentElement.OuterXml;
			newDocElement = RemoveXMLNamespaces(newDocElement);

			XmlDocument targetDocument = new XmlDocument();
			if(!string.IsNullOrEmpty(newDocElement))
				targetDocument.LoadXml(newDocElement);

			return targetDocument;
		}

		public static string RemoveXMLNamespaces(this string xml)
		{
			// Only double-quoted xmlns declarations are matched; the prefix part matches a whole
			// word.
			var xmlnsPattern = "\\s+xmlns\\s*(:(?<prefix>\\w+))?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";
			foreach (Match match in Regex.Matches(xml, xmlnsPattern))
			{
				// Each match is replaced everywhere in the string, so a repeated declaration goes
				// in one pass.
				xml = xml.Replace(match.ToString(), "");
				// A removed prefix also goes from the element and attribute names using it, so the
				// result still loads.
				if (match.Groups["prefix"].Success)
					xml = Regex.Replace(xml, "(?<=</?)" + match.Groups["prefix"].Value + ":|(?<=\\s)" + match.Groups["prefix"].Value + ":(?=[\\w.-]+\\s*=)", "");
			}

			return xml;
		}

		public static string	RemoveXMLNamespacesXDoc(this string xml)
		{
			var doc = XDocument.Load(new StringReader(xml));
			// The root loses its namespace name and its namespace declarations.
			doc.Root.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
			doc.Root.Name = doc.Root.Name.LocalName;

			foreach (var elem in doc.Root.Descendants())
			{
				// Each element loses its namespace name and its namespace declarations.
				elem.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
				elem.Name = elem.Name.LocalName;
			}

			using (var sw = new System.IO.StringWriter())
			{
				using (var xw = new System.Xml.XmlTextWriter(sw))
				{
					doc.WriteTo(xw);
					return sw.ToString();
				}
			}
		}

		/// <remarks>Note: This will destroy comments.</remarks>
		/// <param name="multipleRootElements">Per http://stackoverflow.com/questions/1123718/format-xml-string-to-print-friendly-xml-string </param>
		public static string	PrettyXML( this string xml, bool multipleRootElements, bool isNoIndentChars = false)
		{
			StringBuilder ret = new StringBuilder( );
			if( multipleRootElements )
			{
				// A temporary wrapper lets a fragment with several top-level elements parse as one
				// document.
				xml = string.Format( "<ROOT>{0}</ROOT>" , xml );
			}

			// per http://msdn.microsoft.com/en-us/library/bb387014.aspx
			XElement root = XElement.Parse( xml );

			var xmlWriterSettings	= new XmlWriterSettings
				{
					OmitXmlDeclaration = true ,
					Indent = true, // force indentation
					Encoding = System.Text.Encoding.Default
				};

			if (isNoIndentChars)
				xmlWriterSettings.IndentChars = "";

			using ( XmlWriter xmlWriter = XmlWriter.Create ( ret , xmlWriterSettings ) )
			{
				root.Save( xmlWriter );
			}

			if( multipleRootElements )
			{
				// The wrapper is removed by text match, relying on the writer's "\r\n" line ends.
				ret.Replace( "<ROOT>\r\n" , "" );
				ret.Replace( "\r\n</ROOT>" , "" );
			}

			return ret.ToString( ).TrimStart();
		}

		public static XElement NullSafeElement<T>(this XElement element, string nodeName, object defaultValue)
		{
			if (element == null || element.Element(nodeName) == null || string.IsNullOrWhiteSpace(element.Element(nodeName).Value))
			{
				// The default is returned in a new detached element, not added to element.
				return new XElement(nodeName) { Value = defaultValue.IToString() };
			}
			return element.Element(nodeName);
		}
	}
}
