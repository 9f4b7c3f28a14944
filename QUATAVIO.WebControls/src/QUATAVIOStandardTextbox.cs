/*
 * Text box that takes the standardControl CSS class on init only when no class was set beforehand,
 * so a class from markup or code wins.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOStandardTextbox : TextBox
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (string.IsNullOrEmpty(this.CssClass))
            {
                this.CssClass = "standardControl";
            }
        }
    }
}
