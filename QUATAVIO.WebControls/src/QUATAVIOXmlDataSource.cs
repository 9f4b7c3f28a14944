/*
 * XML data source whose write-only XMLData property HTML-decodes its value into Data. It reads
 * HttpContext.Current, so it can only be set while a request is being handled.
 */
using System.Web;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIOXmlDataSource runat=server></{0}:QUATAVIOXmlDataSource>")]   
    public class QUATAVIOXmlDataSource : System.Web.UI.WebControls.XmlDataSource
    {
		/// <summary>
		/// Data to decode
		/// </summary>
		public string XMLData
		{
			set
			{
				Data = HttpContext.Current.Server.HtmlDecode(value);
			}
		}
    }
}
