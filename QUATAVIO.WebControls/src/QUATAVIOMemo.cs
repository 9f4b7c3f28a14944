/*
 * Memo control whose OnInit sets an 11px Arial font, colours for the disabled state and a disabled
 * CSS class. It then picks its client instance name from ClientID or from
 * ControlCommon.UpdateClientInstanceName.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:quatavioMemo runat=server></{0}:quatavioMemo>")]
    public class QUATAVIOMemo : ASPxMemo
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            //Colours and styles
            this.Font.Name = "Arial";
            this.Font.Size = FontUnit.Parse("11px");
            this.DisabledStyle.BackColor = ColorTranslator.FromHtml("#F0F0F0");
            this.DisabledStyle.ForeColor = ColorTranslator.FromHtml("#000000");

            //ClientInstanceName derived from ID for duplicate avoidence
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));

            // This runs after base initialisation, so it replaces any DisabledStyle CssClass given
            // in markup.
            this.DisabledStyle.CssClass = "quatavioDisabledCheckBoxList";
        }
        
        public bool UseUniqueClientInstanceName { get; set; }
    }
}
