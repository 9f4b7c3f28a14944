/*
 * Hosts a user form chosen at run time by the "userform" query value. Page_Load looks up that
 * form's data row and builds the control path from its Resource1 column. If the control file
 * exists on disk, the page loads it into the panel; if not, it reports a user error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.userControls;

namespace Renvivik.CalnoNor.Web
{
    public partial class uForm : PortalBasePage
    {
        int _UserFormSeq = -1;
        /// <summary>
        /// Reparses the query string on every read and overwrites the backing field, so a value
        /// assigned through the setter is replaced on the next get. For example, "userform=12"
        /// gives 12, while "userform=x" or a missing value gives -1.
        /// </summary>
        public int UserFormSeq
        {
            get
            {
                string UserFormSeq = "-1";
                if(!StringX.IIsNullOrEmpty(PageManager.GetQueryStringValue("userform"), true))
                {
                     UserFormSeq = PageManager.GetQueryStringValue("userform");
                }

                if(!int.TryParse(UserFormSeq, out _UserFormSeq))
                    _UserFormSeq = -1;        

                return _UserFormSeq;
            }

            set { _UserFormSeq = value; }
        }

        #region WebForm Designer generated code
        /// <summary>
        /// InitializeComponent attaches Page_Load to the Load event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadUserForm();
        }

        private void LoadUserForm()
        {
            // Zero and any positive value count as a form id, and -1 triggers the
            // missing-parameter error.
            if (UserFormSeq > -1)
            {
                DataTable dt = UserFormsManager.ReturnUserFormDataRow(UserFormSeq);
                // When no row matches, nothing is added and no error is shown.
                if (dt.Rows.Count > 0)
                {
                    var userControlPath = UserFormsManager.GenerateUserControlFilePath(UserFormSeq, (string)dt.Rows[0]["Resource1"]);

                    // The path is checked on disk before LoadControl is called, so a form that was
                    // never generated gives a user error instead of a load failure.
                    if (System.IO.File.Exists(Server.MapPath(userControlPath)))
                        userFromPanel.Controls.Add(LoadControl(userControlPath));
                    else ProcessUserError("Error, the required user form could not be found. The user form may need to be generated via the admin controls.");
                }
            }
            else ProcessUserError("Error, this page expected a user form id in the URL but was unable to locate the user-form parameter.");
        }
    }
}
