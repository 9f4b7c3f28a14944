/*
 * Code-behind for a payment step control whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{
    public partial class PaymentStep : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }

}
