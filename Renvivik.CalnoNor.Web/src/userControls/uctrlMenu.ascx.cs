/*
 * Code-behind for the menu user control; its single load handler runs no code, so it adds no
 * server-side logic when the page loads.
 */
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Manager;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Renvivik.CalnoNor.Web.userControls
{
    public partial class UCtrlMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Runs on each page load, including postbacks, but its body is empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
