using System;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    #region Class: Communications
    /// <summary>
    /// Communications
    /// </summary>
    public partial class Communications : PortalBasePage
    {
        #region Event Handlers

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
    #endregion
}
