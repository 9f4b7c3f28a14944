/*
 * Round panel whose OnInit sets an 11px Arial font and assigns background colours, built with
 * Color.FromName, to the panel and its header, overriding any given in markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIORoundPanel runat=server></{0}:QUATAVIORoundPanel>")]
    public class QUATAVIORoundPanel : DevExpress.Web.ASPxRoundPanel
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            this.Font.Size = FontUnit.Parse("11px");
            this.Font.Name = "Arial";
            base.BackColor = Color.FromName("#F7F7F7");
            this.HeaderStyle.BackColor = Color.FromName("#DEDEDE");
        }
    }
}
