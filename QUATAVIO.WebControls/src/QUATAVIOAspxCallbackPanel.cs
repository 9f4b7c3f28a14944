/*
 * Extends the DevExpress callback panel only to set its client instance name during OnInit, after
 * base initialisation has applied the markup values.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;
    using DevExpress.Web.Internal;

    [
        ToolboxData("<{0}:QUATAVIOAspxCallbackPanel runat=server></QUATAVIOAspxCallbackPanel>"),
    ]
    public class QUATAVIOAspxCallbackPanel : ASPxCallbackPanel
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // With UseUniqueClientInstanceName the name is the ClientID, which is unique on the
            // page; otherwise ControlCommon.UpdateClientInstanceName decides it.
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
        }
    } //class
} //ns
