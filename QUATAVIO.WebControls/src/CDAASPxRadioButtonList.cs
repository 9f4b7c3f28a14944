/*
 * Extends the DevExpress radio button list with the same OnInit steps as the single radio button:
 * forced client enabling, a once-only marker CSS class, a chosen client instance name and its own
 * disabled-state CSS class.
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
       ToolboxData("<{0}:CDAASPxRadioButtonList runat=server></CDAASPxRadioButtonList>"),
    ]

    public class CDAASPxRadioButtonList : ASPxRadioButtonList
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            base.ClientEnabled = true; // ' Prevent the control being greyed out. 

            // The marker is stored with a space on each side, which is the exact form this check
            // looks for; an empty class becomes " CDAASPxRadioButtonList ".
            if (!CssClass.Contains(" CDAASPxRadioButtonList "))
            {
                CssClass = CssClass + " CDAASPxRadioButtonList ";
            }
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            DisabledStyle.CssClass = "quatavioDisabledRadioButtonList";
        }
    }
}
