/*
 * Button that starts with the CssClass StandardButton, which a class from markup then replaces.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOStandardButton : Button
    {
        public QUATAVIOStandardButton() : base()
        { 
            this.CssClass = "StandardButton";
        }
    }
}
