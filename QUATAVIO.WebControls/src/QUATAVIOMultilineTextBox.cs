/*
 * Text box forced into multi-line mode on init; it appends standardControl to its CSS class and
 * takes an 80-pixel height when none was set.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOMultilineTextBox : TextBox
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.CssClass = this.CssClass + " standardControl";
            this.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;

            if (this.Height == Unit.Empty)
            {
                this.Height = Unit.Pixel(80);
            }
        }
    }
}
