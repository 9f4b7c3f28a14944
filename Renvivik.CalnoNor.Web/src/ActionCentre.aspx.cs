/*
 * Serves the action centre page and, on a first request, refuses it with a portal error when the
 * configuration has the action centre switched off.
 */
using System;

namespace Renvivik.CalnoNor.Web
{
    public partial class ActionCentre : PortalBasePage
    {
        #region Properties

        #endregion
        #region Events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }
        #endregion
        #region Overrides
        #endregion Overrides
        #region Privates
        /// <summary>
        /// The check is skipped on postbacks. When it throws, the Load handler is never attached.
        /// </summary>
        private void InitializeComponent() 
        {
            if (!IsPostBack && !Manager.ConfigManager.GetActionCentreEnabledFlag())
            {
                throw new Exception(Utilities.RenvivikStringUtils.ConstructPortalErrorMessage(Utilities.RenvivikStringUtils.PortalErrorMessage.ActionCentreDisabled, ""));
            }

            Load += new EventHandler(this.Page_Load);
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        #endregion
    }
}
