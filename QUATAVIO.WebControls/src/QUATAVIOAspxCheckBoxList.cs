/*
 * Extends the DevExpress check box list so OnInit forces client enabling, appends a marker CSS
 * class once, sets the client instance name from ClientID or
 * ControlCommon.UpdateClientInstanceName, and replaces the disabled-state CSS class.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;

    [
        ToolboxData("<{0}:QUATAVIOAspxCheckBoxList runat=server></QUATAVIOAspxCheckBoxList>"),
    ]
    public class QUATAVIOAspxCheckBoxList : ASPxCheckBoxList
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            base.ClientEnabled = true;

            if (!CssClass.Contains(" QUATAVIOAspxCheckBoxList "))
            {
                CssClass = CssClass + " QUATAVIOAspxCheckBoxList ";
            }

            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            // The assignment replaces any disabled class given in markup instead of adding to it.
            DisabledStyle.CssClass = "quatavioDisabledCheckBoxList";
        }
    } //class
} //ns
