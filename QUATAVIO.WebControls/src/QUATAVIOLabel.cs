using System;
using System.Linq;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:quatavioLabel runat=server></{0}:quatavioLabel1>")]
    public class QUATAVIOLabel : System.Web.UI.WebControls.Label
    {
        /// <summary>
        /// Appends the shared label class unless it is already present, so a class set in markup is
        /// kept.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            // Contains matches any substring, so a class such as "quatavioLabelBold" also counts
            // as present.
            if (!this.CssClass.Contains("quatavioLabel"))
            {
                this.CssClass = this.CssClass + " quatavioLabel ";
            }
        }
    }
}
