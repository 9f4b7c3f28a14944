/*
 * Extends the DevExpress radio button so its OnInit forces client enabling, adds a marker CSS
 * class once, picks the client instance name and replaces the disabled-state CSS class.
 */
namespace QUATAVIO.WebControls
{
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Web;
    using DevExpress;

    [
       ToolboxData("<{0}:CDAASPxRadioButton runat=server></CDAASPxRadioButton>"),
    ]

    public class CDAASPxRadioButton : DevExpress.Web.ASPxRadioButton
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            base.ClientEnabled = true; // ' Prevent the control being greyed out. 

            if(!CssClass.Contains(" CDAASPxRadioButton "))
            {
                CssClass = CssClass + " CDAASPxRadioButton ";
            }

            // The name is the ClientID when UseUniqueClientInstanceName is set; otherwise it is
            // whatever ControlCommon.UpdateClientInstanceName returns for this control and its
            // current name.
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            DisabledStyle.CssClass = "quatavioDisabledRadioButton";
        }
    }
}
