/*
 * Puts the user ID for this tile into a hidden field, using the logged-in user when the host left
 * UserID at 0.
 */
using QUATAVIO.WebControls;
using Renvivik.CalnoNor.Manager;
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web.UserControlsActionCentre
{
    public class UCtrlActionMessageTile : System.Web.UI.UserControl
    {
        protected HtmlGenericControl ActionCentreTilePlaceholder;
        protected HtmlGenericControl dataJSON;
        protected Literal messageCountsDT;
        protected QUATAVIOAspxHiddenField hdnUserID;

        public int UserID { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Zero means unset, so a host that assigns UserID before load shows that user
                // instead.
                if (UserID == 0)
                {
                    UserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
                }
                // An existing entry is left untouched, so the first stored value stays.
                if (!hdnUserID.Contains("UserID"))
                    hdnUserID.Add("UserID", UserID);
            }
        }
    }
}
