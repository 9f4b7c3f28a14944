/*
 * Extends the DevExpress hyperlink so OnInit sets its client instance name and then appends a
 * marker CSS class once; it changes neither client enabling nor the disabled style.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
	using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxHyperLink runat=server></QUATAVIOAspxHyperLink>"),
    ]
    public class QUATAVIOAspxHyperLink : ASPxHyperLink
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);

            // Appended with surrounding spaces, e.g. "nav" becomes "nav QUATAVIOAspxHyperLink ".
            if (!CssClass.Contains(" QUATAVIOAspxHyperLink "))
            {
                CssClass = CssClass + " QUATAVIOAspxHyperLink ";
            }
        }
    } //class
} //ns
