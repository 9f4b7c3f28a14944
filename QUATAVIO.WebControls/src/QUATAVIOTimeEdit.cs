/*
 * Time editor whose OnInit sets a 100-pixel width when unset, an 11px Arial font and the default
 * cursor, appends a padded CSS class once, replaces the disabled class and picks a client instance
 * name. OnLoad fills in the current time when no value is set.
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
    [ToolboxData("<{0}:QUATAVIOTimeEdit runat=server width=100px></{0}:QUATAVIOTimeEdit>")]
    public class QUATAVIOTimeEdit : ASPxTimeEdit
    {

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (Width.IsEmpty)
            {
                Width = Unit.Pixel(100);
            }
            this.Font.Size = FontUnit.Parse("11px");
            this.Font.Name = "Arial";
            this.Cursor = "default" ;

            if (!this.CssClass.Contains(" QUATAVIOTimeEdit "))
            {
                this.CssClass = this.CssClass + " QUATAVIOTimeEdit ";
            }
            this.DisabledStyle.CssClass = " QUATAVIOTimeEdit  quatavioDisabledCheckBoxList";
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DateTime.MinValue is treated as no value, so on any load, postbacks included, an
            // unset editor gets the server's local DateTime.Now.
            if (this.DateTime == DateTime.MinValue)
            {
                this.DateTime = System.DateTime.Now;
            }


        }

        public bool UseUniqueClientInstanceName { get; set; }
    }
}
