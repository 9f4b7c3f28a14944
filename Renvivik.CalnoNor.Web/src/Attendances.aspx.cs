using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QUATAVIO.WebControls;
using DevExpress.Web;
using System.Web.SessionState;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// The Student Attendances page.
    /// </summary>
    public class Attendances : Renvivik.CalnoNor.Web.PortalBasePage
    {
        /// <summary>
        /// Startup script that moves the browser focus back to the control whose client id is
        /// substituted for REQUEST_LASTFOCUS. The timeout of 1 ms runs it after the page has
        /// rendered, and the try/catch keeps a missing or blank id from raising a script error.
        /// </summary>
        const string SCRIPT_DOFOCUS = @"
            function DoFocus()
            {
                try {
                    document.getElementById('REQUEST_LASTFOCUS').focus();
                } catch (ex) {}
            }
            
            window.setTimeout('DoFocus()', 1);";

        protected System.Web.UI.HtmlControls.HtmlGenericControl CustomHtml;
        protected System.Web.UI.HtmlControls.HtmlTableRow attendancesCriteriaRow;
        protected System.Web.UI.WebControls.TextBox yearTextBox;
        protected System.Web.UI.WebControls.CompareValidator yearValidator;
        protected QUATAVIOLabel labelSemester;
        protected System.Web.UI.WebControls.TextBox semesterTextBox;
        protected System.Web.UI.WebControls.CompareValidator semesterValidator;
        protected System.Web.UI.WebControls.DropDownList semesterClassDropDown;
        protected System.Web.UI.WebControls.CheckBox attendedCheckBox;
        protected System.Web.UI.WebControls.CheckBox notAttendedCheckBox;
        protected System.Web.UI.WebControls.Button refreshButton;
        protected System.Web.UI.HtmlControls.HtmlTableRow attendancesHeaderRow;
        protected System.Web.UI.WebControls.Label forLabel;
        protected System.Web.UI.HtmlControls.HtmlTableRow attendancesGridRow;
        protected DevExpress.Web.ASPxGridView studentAttendancesGridView;
        protected System.Web.UI.HtmlControls.HtmlTableRow attendancesSummaryGridRow;
        protected System.Web.UI.HtmlControls.HtmlGenericControl summaryLabel;
        protected DevExpress.Web.ASPxGridView summaryGridView;
        protected System.Web.UI.HtmlControls.HtmlTableRow attendancesSummaryRow;
        protected System.Web.UI.WebControls.Label summaryFullDayAbsentLabel;
        protected DevExpress.Web.ASPxGridView summaryFullDayAbsentGridView;

        #region Protected Methods

        #region OnInit()

        /// <summary>
        /// Event method to setup the page.
        /// </summary>
        /// <param name="e">EventArgs. Standard # .Net Event Args.</param>
        protected override void OnInit(EventArgs e)
        {
            //set the CurrentStudentID and the CurrentPortalUserID in the session state of the sessionmodel in class sessionmanager
            //get userid and get student id
            //this methodcall is used to intialize the instance properties, CurrentStudentID and ProfilePortalUserId
            LoginManager.GetUserID();

            // The user and student ids are set before base.OnInit runs, so the base page and the
            // later handlers read the current student from the session model.
            base.OnInit(e);
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Load student preferences
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {

            //check is not a postback
            if (IsPostBack)
                return;

            // The counter moves forward for every flag, including empty or duplicate ones, so each
            // flag keeps its position number. For example, the third flag always maps to
            // "UserFlag3" even if the second flag is skipped.
            int i = 0;
            //create a new CheckBoxField field for each preference that doesn't already exist
            foreach (string flag in AttendancesManager.GetUserFlagList(SynComPortSessionManager.Model.CurrentStudentID))
            {
                i++;
                // Empty flags are skipped, and so are flags whose header already matches a grid
                // column caption, which stops a column from being repeated. The new field is built
                // here but never added to the grid.
                if (!string.IsNullOrEmpty(flag) && GetColumnByHeaderText(flag) == null)
                {
                    //create a new CheckBoxField field for the header text
                    CheckBoxField chk = new CheckBoxField();
                    chk.DataField = "UserFlag" + i.ToString();
                    chk.ReadOnly = true;
                    chk.HeaderText = flag;
                }

            }
        }

        /// <summary>
        /// Event method to setup the page.
        /// </summary>
        /// <param name="sender">System.Object.</param>
        /// <param name="e">EventArgs. Standard # .Net Event Args.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The onfocus hooks are attached on the first request only and travel in view
                // state after that, so postbacks do not add them again.
                if (!this.IsPostBack)
                    HookOnFocus(this.Page);

                ((DevExpress.Web.GridViewDataDateColumn)this.studentAttendancesGridView.Columns["AttendanceDate"]).PropertiesDateEdit.DisplayFormatString = ConfigManager.GetAttendanceDateTimeFormat();

                // This can be null on the first request. JavaScriptStringEncode turns null into an
                // empty string, so the script then looks up an empty id and the catch hides the
                // failure.
                string focusedControl = this.Request["__LASTFOCUS"];

                // The id is encoded before it is placed inside the quoted script, so a posted
                // value cannot end the string literal.
                ScriptManager.RegisterStartupScript(this, GetType(), "ScriptDoFocus", SCRIPT_DOFOCUS.Replace("REQUEST_LASTFOCUS", HttpUtility.JavaScriptStringEncode(focusedControl)), true);

                //Retrieve the Custom HTML text strings
                CustomHtml.InnerHtml = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Attendances);

                //the default attendance date
                if (string.IsNullOrEmpty(this.yearTextBox.Text))
                    yearTextBox.Text = SynComPortSessionManager.Model.CurrentFileYear.ToString();

                // Blank boxes fall back to the session's current file year and semester. Text that
                // is present but not numeric is left unchanged.
                if (string.IsNullOrEmpty(this.semesterTextBox.Text))
                    semesterTextBox.Text = SynComPortSessionManager.Model.CurrentFileSemester.ToString();

                // An unparsable year makes IToInt fall back to the current file year.
                // Convert.ToInt32 further down does not fall back; it throws, and the catch then
                // reports the error.
                SynComPortSessionManager.Model.CurrentAbsenceYear = yearTextBox.Text.IToInt(SynComPortSessionManager.Model.CurrentFileYear);

                //Get the absence day format (i.e. day, period, ampm)
                string lstrAbsenceFormat = AttendancesManager.GetFileTerm();

                // The class list is bound on every request, using the year in effect at that time.
                // The chosen class is kept when it also exists for that year.
                string selectedClass = this.semesterClassDropDown.SelectedValue;
                //populate semester class combo box
                this.semesterClassDropDown.DataSource = AttendancesManager.GetLookupStudentClassesDataTable(SynComPortSessionManager.Model.CurrentAbsenceYear,
                    SynComPortSessionManager.Model.CurrentFileSemester, SynComPortSessionManager.Model.CurrentStudentID);
                this.semesterClassDropDown.DataValueField = "ClassCode";
                this.semesterClassDropDown.DataTextField = "Description";
                this.semesterClassDropDown.DataBind();
                if (this.semesterClassDropDown.Items.FindByValue(selectedClass) != null)
                    this.semesterClassDropDown.SelectedValue = selectedClass;

                if (!this.IsPostBack)
                {
                    //set the default value show attendances for the semester class only
                    this.notAttendedCheckBox.Checked = true;

                    //set the default semester
                    this.semesterTextBox.Text = SynComPortSessionManager.Model.CurrentFileSemester.ToString();
                }

                //Sets up visuals in page.
                SetupVisuals();

                // Without a selected student (id 0 or less), every criteria, header, grid and
                // summary row is hidden and nothing is queried.
                this.attendancesCriteriaRow.Visible = SynComPortSessionManager.Model.CurrentStudentID > 0;
                this.attendancesHeaderRow.Visible = this.attendancesCriteriaRow.Visible;
                this.attendancesGridRow.Visible = this.attendancesCriteriaRow.Visible;
                this.attendancesSummaryGridRow.Visible = this.attendancesCriteriaRow.Visible;
                this.attendancesSummaryRow.Visible = this.attendancesCriteriaRow.Visible;

                if (SynComPortSessionManager.Model.CurrentStudentID > 0)
                {
                    System.Data.DataSet attendanceDataSet = AttendancesManager.GetAttendancesDataSet("", Convert.ToInt32(yearTextBox.Text), Convert.ToInt32(semesterTextBox.Text), "", this.semesterClassDropDown.SelectedValue,
                        null, 0, SynComPortSessionManager.Model.CurrentStudentID, this.attendedCheckBox.Checked, this.notAttendedCheckBox.Checked);

                    // The three grids depend on the table names "Attendance Details", "Attendance
                    // Summary" and "Full Day Absent Summary". If any of these tables is missing, a
                    // NullReferenceException is thrown and the catch below handles it.
                    this.studentAttendancesGridView.DataSource = attendanceDataSet.Tables["Attendance Details"];
                    this.studentAttendancesGridView.KeyFieldName = "AttendanceSeq";
                    this.studentAttendancesGridView.DataBind();

                    this.summaryGridView.DataSource = attendanceDataSet.Tables["Attendance Summary"];
                    this.summaryGridView.DataBind();
                    // A summary grid and its label appear only when the table has rows, so an
                    // empty result hides both.
                    this.summaryGridView.Visible = attendanceDataSet.Tables["Attendance Summary"].Rows.Count > 0;
                    this.summaryLabel.Visible = this.summaryGridView.Visible;

                    this.summaryFullDayAbsentGridView.DataSource = attendanceDataSet.Tables["Full Day Absent Summary"];
                    this.summaryFullDayAbsentGridView.DataBind();
                    this.summaryFullDayAbsentGridView.Visible = attendanceDataSet.Tables["Full Day Absent Summary"].Rows.Count > 0;
                    this.summaryFullDayAbsentLabel.Visible = this.summaryFullDayAbsentGridView.Visible;
                    this.summaryFullDayAbsentLabel.Text = string.Format("Total full days absent for {0} {1} {2}:", yearTextBox.Text, lstrAbsenceFormat, semesterTextBox.Text);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure during the load is sent to the base page's error handling, so the
                // user never sees an unhandled exception page.
                this.ProcessSystemError(ex.Message);
            }
        }

        protected void refreshButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setup the page's visul elements based on the portal settings.
        /// </summary>
        private void SetupVisuals()
        {
            // The year comes from the text box, so the caption shows what the user typed, HTML encoded.
            this.forLabel.Text = String.Format("for {0} in {1}", CommunityManager.GetStudentGivenName(SynComPortSessionManager.Model.CurrentStudentID), HttpUtility.HtmlEncode(this.yearTextBox.Text));

            //intialise semester label
            string semLabel = ConfigManager.GetFileSemDescription();
            // If no semester description is configured, the label falls back to "Semester:".
            this.labelSemester.Text = String.Format("{0}:", string.IsNullOrEmpty(semLabel) ? "Semester" : semLabel);
        }

        /// <summary>
        /// Adds an onfocus event handler for each textbox control object contained in the CurrentControl object parameter.
        /// </summary>
        /// <param name="CurrentControl">The current control.</param>
        private void HookOnFocus(System.Web.UI.Control CurrentControl)
        {
            // Need to keep track of the last form control focused on by the user. Changing
            // web user controls can cause Request.Form("__LASTFOCUS") to be null even though
            // focus is being set. To work around this issue, hook the onfocus event clientside
            // to populate a hidden form field with the appropriate client id.
            // !!If you use a custom method to change focus you will need to ensure the
            // __LASTFOCUS field is updated correctly.
            if ((CurrentControl is System.Web.UI.WebControls.TextBox) | (CurrentControl is System.Web.UI.WebControls.DropDownList) | (CurrentControl is System.Web.UI.WebControls.ListBox) | (CurrentControl is System.Web.UI.WebControls.Button))
            {
                (CurrentControl as System.Web.UI.WebControls.WebControl).Attributes.Add("onfocus", @"try{document.getElementById('__LASTFOCUS').value=this.id} 
                       catch(e) {}");
            }
            // The method recurses through the whole control tree so that nested inputs inside
            // containers get the hook as well.
            if (CurrentControl.HasControls())
            {
                foreach (System.Web.UI.Control CurrentChildControl in CurrentControl.Controls)
                {
                    HookOnFocus(CurrentChildControl);
                }
            }
        }

        /// <summary>
        /// Get a column given a header in the student attendances grid.
        /// </summary>
        /// <param name="aHeaderText">System.String.</param>
        /// <returns>DevExpress.Web.GridViewColumn.</returns>
        private GridViewColumn GetColumnByHeaderText(string aHeaderText)
        {
            // When no caption matches, the method returns null, and callers treat null as "no
            // column yet". Captions are compared exactly, with case sensitivity.
            GridViewColumn column = null;

            foreach (GridViewColumn tempColumn in studentAttendancesGridView.Columns)
            {
                if (aHeaderText == tempColumn.Caption)
                {
                    column = tempColumn;
                    break;
                }
            }

            return column;
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// This call is required by the ASP.NET Web Form Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
        #endregion
    }
}
