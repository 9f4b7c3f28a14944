/*
 * Code-behind for the admin configuration page. Its init only defers to the admin base page and
 * its load handler does nothing, so the work is left to the page's controls.
 */
using System;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.UserControlsAdminConfiguration;

// Page for admin configuration
namespace Renvivik.CalnoNor.Web
{
    public partial class AdminConfiguration : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
