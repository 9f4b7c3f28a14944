using System;
using System.Web.UI.WebControls;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.userControls;

namespace Renvivik.CalnoNor.Web
{
    #region Class: Login

    /// <summary>
    /// Login
    /// </summary>
    public partial class login : PortalBasePage
    {
        #region Event Handlers

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The version is fetched once per session; later loads reuse the value already stored
            // on the session model.
            if (SynComPortSessionManager.Model.SynComPortVersion.IIsNullOrEmpty())
            {
                SynComPortSessionManager.Model.SynComPortVersion = SystemManager.GetCalnoNorVersionNumber();
            }
        }
        #endregion
    }
    #endregion
} //end of file
