/*
 * Extends the DevExpress page control only to set its client instance name in OnInit: the ClientID
 * when UseUniqueClientInstanceName is set, otherwise the result of
 * ControlCommon.UpdateClientInstanceName.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxPageControl runat=server></QUATAVIOAspxPageControl>"),
    ]

    public class QUATAVIOAspxPageControl : ASPxPageControl
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
        }
    } //class
} //ns
