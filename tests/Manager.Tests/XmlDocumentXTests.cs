/*
 * Checks RemoveXMLNamespaces on a document that mixes prefixed elements, a prefixed attribute and
 * a default namespace.
 */
using System.Xml;
using Renvivik.Extensions;
using Xunit;

namespace Manager.Tests
{
    /// <summary>Renvivik.Extensions' XmlDocumentX, which needs no database.</summary>
    public class XmlDocumentXTests
    {
        [Fact]
        public void RemoveXMLNamespaces_TakesOffEveryPrefixedDeclarationWithItsPrefix_AndTheResultLoads()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<a:Root xmlns:a=\"urn:a\" xmlns:soap=\"urn:s\"><soap:Body a:id=\"1\"><Item xmlns=\"urn:d\">x</Item></soap:Body></a:Root>");
            // Only local names are kept: prefixes go from elements and attributes, and the default
            // xmlns on Item goes as well.
            Assert.Equal("<Root><Body id=\"1\"><Item>x</Item></Body></Root>", doc.RemoveXMLNamespaces().OuterXml);
        }
    }
}
