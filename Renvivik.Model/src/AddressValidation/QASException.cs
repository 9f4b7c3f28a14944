/*
 * Defines an exception type for address validation errors, plus a static helper that turns a SOAP
 * fault into one. The helper walks the child elements of the fault's detail node, joins their text
 * into one bracketed string, and always throws rather than returning.
 */
using System;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;
using System.Xml;

namespace Renvivik.Model.AddressValidation
{
    /// <summary>
    /// See https://ca.qas.com/platform/web-search/faq.htm
    /// </summary>
    [Serializable]
    public class QASException : Exception
    {
        public QASException()
        { }

        public QASException(string message) : base(message)
        { }

        public QASException(string message, Exception inner) : base(message, inner)
        { }

        protected QASException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Takes a SoapException from WebSearchWebService and produces a better exception from it based on the content of the message
        /// </summary>
        public static void HandleException(SoapException soapException)
        {
            XmlNode node = soapException.Detail;

            string exceptionDetails = string.Empty;
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                string[] error = itemNode.InnerText.Split('\n');
                // With exactly two lines, the second goes first: "A\nB" under a node named Code
                // gives "Code: [B A] ".
                if (error.Length == 2)
                {
                    exceptionDetails += itemNode.Name + ": [" + error[1].Trim() + " " + error[0].Trim() + "] ";
                }
                else
                {
                    // Otherwise only the first line is kept and any later lines are dropped.
                    exceptionDetails += itemNode.Name + ": [" + error[0].Trim() + "] ";
                }
            }
            // The SoapException is kept as the inner exception.
            throw new QASException(exceptionDetails, soapException);
        }
    }
}
