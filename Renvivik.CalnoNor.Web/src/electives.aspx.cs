/*
 * Shows the elective preference form for the current student. Page_Load loads the student's
 * elective groups through CoCurricularManager. It binds them to the list view only when data
 * exists and the selected community is the current student. Otherwise it shows the configured
 * no-electives text and keeps the submit button hidden. The submitted-preferences message is
 * stored in a hidden field on every load, and any exception goes to ProcessSystemError.
 */
using System;
using System.Collections.Generic;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    public class electives : PortalBasePage
    {
        protected System.Web.UI.WebControls.Literal customHTMLTopLiteral;
        protected System.Web.UI.WebControls.ListView listviewElectiveGroup;
        protected QUATAVIO.WebControls.QUATAVIOAspxLabel labelNoElectivesText;
        protected System.Web.UI.HtmlControls.HtmlInputButton submitButton;
        protected QUATAVIO.WebControls.QUATAVIOAspxHiddenField preferenceMessageHiddenField;


        override protected void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Only when SelectedCommunityID equals CurrentStudentID does the page show its top
                // HTML and offer preference submission.
                bool studentPageOwner = ((SynComPortSessionManager.Model.SelectedCommunityID == SynComPortSessionManager.Model.CurrentStudentID));

                if (studentPageOwner)
                {
                    customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Electives);
                }

                // On postback the list view is first bound to null, clearing items from the
                // previous request before any fresh data is bound below.
                if (IsPostBack)
                {
                    this.listviewElectiveGroup.DataSource = null;
                    this.listviewElectiveGroup.DataBind();
                }

                IEnumerable<ElectiveGroupStudentPreferences> data = CoCurricularManager.GetStudentElectivePreferences(new Dictionary<string, object>()
                {
                    { "@StudentID", SynComPortSessionManager.Model.CurrentStudentID}, // needs to be Current as we are admin
                    { "@UsePortalDateFlag", true }
                });
                bool displayPreferenceSubmission = false;
                if (data != null && data.IAny() && studentPageOwner)
                {
                    displayPreferenceSubmission = true;
                }

                // Both controls start in the no-data state. The block below switches them only
                // when there is data to submit.
                this.labelNoElectivesText.Visible = true;
                this.submitButton.Visible = false;
                if (!displayPreferenceSubmission)
                {
                    this.labelNoElectivesText.Text = ConfigManager.GetSportsNoElectivesTextMessage();
                }
                if (displayPreferenceSubmission)
                {
                    this.labelNoElectivesText.Visible = false;
                    this.submitButton.Visible = true;

                    this.listviewElectiveGroup.DataSource = data;
                    this.listviewElectiveGroup.DataBind();
                }

                preferenceMessageHiddenField.Set("PreferenceMessage", ConfigManager.GetSportsPreferencesSubmittedMessage());
            }
            catch (Exception ex)
            {
                ProcessSystemError(ex.Message);
            }
        }
    }
}
