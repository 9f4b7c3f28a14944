/*
 * Extends the DevExpress list box so OnInit forces client enabling, sets the client instance name
 * and applies the same disabled CSS class as QUATAVIOAspxCheckBoxList; it adds no marker class.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxListBox runat=server></QUATAVIOAspxListBox>"),
    ]
    public class QUATAVIOAspxListBox : ASPxListBox
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e); 
            // This is set after base.OnInit, so it overrides ClientEnabled="false" given in
            // markup.
            base.ClientEnabled = true; // ' Prevent the control being greyed out. 

            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            DisabledStyle.CssClass = "quatavioDisabledCheckBoxList";
        }
    } //class
} //ns
