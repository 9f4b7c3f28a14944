/*
 * Internal subclass of the DevExpress tab control that only sets its client instance name in
 * OnInit, from ClientID when UseUniqueClientInstanceName is set, otherwise from
 * ControlCommon.UpdateClientInstanceName.
 */
namespace QUATAVIO.WebControls
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Web;

    [
        ToolboxData("<{0}:QUATAVIOAspxTabControl runat=server></QUATAVIOAspxTabControl>"),
    ]
    internal class QUATAVIOAspxTabControl : ASPxTabControl
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
        }
    }
}
