/*
 * Builds an attendance view for the current student. The view has a pivot grid of absence codes by
 * week or cycle and day, plus a grid of absence codes. An optional table of attendance days is
 * shown, and a per-subject summary whose total footer is a present/possible ratio. OnInit resolves
 * the user and registers client scripts. Those scripts highlight pivot cells that match the
 * focused code row and gray out cells holding the no-class code. Page_Load decides whether the
 * semester and timetable-group pickers are shown, and their visibility then drives
 * SelectedFileSemester and SelectedTimetableGroup. LoadGrid then queries and binds every grid on
 * every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxPivotGrid;
using System.Data;
using DevExpress.XtraPivotGrid;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Extensions;
using DevExpress.Data;

namespace Renvivik.CalnoNor.Web
{
    public class attendances2 : Renvivik.CalnoNor.Web.PortalBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl CustomHtml;
        protected DevExpress.Web.ASPxGridView absenceCodeGv;
        protected System.Web.UI.WebControls.Label forLabel;
        protected System.Web.UI.WebControls.Label semesterLabel;
        protected System.Web.UI.WebControls.DropDownList fileSemesterDdl;
        protected System.Web.UI.WebControls.Label timetableGroupLabel;
        protected System.Web.UI.WebControls.DropDownList timetableGroupDdl;
        protected System.Web.UI.WebControls.Button refreshButton;
        protected DevExpress.Web.ASPxPivotGrid.ASPxPivotGrid attendancePg;
        protected DevExpress.Web.ASPxPivotGrid.PivotGridField attendanceRowAreaPgf;
        protected DevExpress.Web.ASPxPivotGrid.PivotGridField dayNumberPgf;
        protected System.Web.UI.HtmlControls.HtmlGenericControl attendanceDaysLabelTr;
        protected System.Web.UI.HtmlControls.HtmlGenericControl attendanceDaysGvTr;
        protected DevExpress.Web.ASPxGridView attendanceDaysGv;
        protected DevExpress.Web.ASPxGridView attSummBySubjectGv;
        /// <summary>
        /// Read from config, with "1" as the default; LoadGrid uses it to pick the pivot row field
        /// and the day field.
        /// </summary>
        protected int DayFormat
        {
            get
            {
                return ConfigManager.GetConfigValue("CommunityPortal|Pages|Attendances2|DayFormat", "1").IToInt(1);
            }
        }
        protected string termSemesterText
        {
            get
            {
                return ConfigManager.GetConfigValue("Students|FileSem|Description", "Semester").ToString();
            }
        }
        protected string AttendanceSummarySubjectCaption_Description
        {
            get
            {
                return "Description";
            }
        }
        protected string AttendanceSummarySubjectCaption_Code
        {
            get
            {
                return (ConfigManager.GetAttendances2_ClassCodeFlag() ? "Class" : "Learning Area") + " Code";
            }
        }
        protected bool AttendanceDaysEnabledFlag
        {
            get
            {
                return ConfigManager.GetAttendances2_AttendanceDayEnabledFlag();
            }
        }
        /// <summary>
        /// When the semester picker is hidden, the session's current semester is used. Otherwise
        /// the picked value is parsed, and null is given as the fallback.
        /// </summary>
        protected int? SelectedFileSemester
        {
            get
            {
                if (!this.fileSemesterDdl.Visible)
                    return SynComPortSessionManager.Model.CurrentFileSemester;

                return this.fileSemesterDdl.SelectedValue.IToInt(default(int?));
            }
        }
        /// <summary>
        /// Returns null when there is at most one timetable group, since the picker is hidden then.
        /// </summary>
        protected string SelectedTimetableGroup
        {
            get
            {
                if (!this.timetableGroupDdl.Visible)
                    return null;

                return this.timetableGroupDdl.SelectedValue;
            }
        }
        /// <summary>
        /// The cell text that marks a period with no class timetabled; both client scripts compare
        /// pivot cell text against it.
        /// </summary>
        protected string GetNoClassTimetabledCode
        {
            get
            {
                return ConfigManager.GetConfigValue("CommunityPortal|Pages|Attendances2|AbsenceCode|NoClassTimetabled", "-").ToString();
            }
        }
        protected int CurrentID { get { return SynComPortSessionManager.Model.CurrentStudentID; } }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();

            LoginManager.GetUserID();
            SynComPortSessionManager.Model.CurrentStudentID = CurrentID;

            this.semesterLabel.Text = this.termSemesterText;

            this.attendancePg.CssFilePath = "Css/attendances2.css?v=1";
            this.attendancePg.CssPostfix = "attendances2";

            // The braces in this string are doubled because it goes through string.Format. {0}
            // becomes the code grid's client instance name and {1} the no-class code. On page
            // ready, the script marks pivot cells whose text equals the focused code row's key and
            // grays the no-class cells. It also strips a leading number from column headers, so "1
            // - Monday" becomes "Monday".
            var jsHelper = string.Format(@" 
<script language=javascript>
    $(function() {{
        // paint those focused row
        var key = {0}.GetRowKey({0}.GetFocusedRowIndex());
        $('.dxpgCell_attendances2').each(function () {{
            if ($(this).text() == key)
            {{
                $(this).addClass('attendance2FocusedRow');
            }} else
            {{
                $(this).removeClass('attendance2FocusedRow');
            }}
        }});
        
        // set no class timetabled to gray                
        $('.dxpgCell_attendances2').each(function () {{
            if ($(this).text() == '{1}')
            {{
                $(this).addClass('attendance2NoClassTimeTabledCell');
            }} else
            {{
                $(this).removeClass('attendance2NoClassTimeTabledCell');
            }}
        }});
        
        // find '1 - Monday' and replace it with 'Monday'
        var re = /\d\s*\-\s*(\w+)/gi;
        $('.dxpgColumnFieldValue_attendances2').each(function () {{
            $(this).text($(this).text().replace(re, '$1'));
        }});
    }});
</script>", this.absenceCodeGv.ClientInstanceName, this.GetNoClassTimetabledCode);

            // The script key includes the page's ClientID, so registering it again for the same
            // page does not add a second block.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), string.Format("{0}QUATAVIOGridContextMenu", this.ClientID), jsHelper);

            // Repeats the gray-out step after each pivot callback, because cells rendered by a
            // callback would otherwise miss the class the ready script set.
            this.attendancePg.ClientSideEvents.EndCallback = string.Format(@"function (s,e) {{
        $('.dxpgCell_attendances2').each(function () {{
            if ($(this).text() == '{0}')
            {{
                $(this).addClass('attendance2NoClassTimeTabledCell');
            }} else
            {{
                $(this).removeClass('attendance2NoClassTimeTabledCell');
            }}
        }});
}}", this.GetNoClassTimetabledCode);
        }
        #region Web Form Designer generated code
        /// <summary>
        /// This call is required by the ASP.NET Web Form Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //Retrieve the Custom HTML text strings
            this.CustomHtml.InnerHtml = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.AttendancesEx);

            this.forLabel.Text = String.Format("for {0}", CommunityManager.GetStudentGivenName(SynComPortSessionManager.Model.CurrentStudentID));

            PageManager.InsertCSS("attendances2.css", this.Page.Header);

            if (!IsPostBack)
            {
                var fileSemesters = AttendancesManager.GetFileSemesters();
                
                // With zero or one semester, the picker and its label are hidden, so
                // SelectedFileSemester falls back to the session semester.
                if (fileSemesters.Rows.Count <= 1)
                {
                    this.fileSemesterDdl.Visible = this.semesterLabel.Visible = false;
                }
                else
                {
                    this.fileSemesterDdl.Visible = this.semesterLabel.Visible = true;
                    this.fileSemesterDdl.DataSource = fileSemesters;
                    this.fileSemesterDdl.DataBind();

                    // The current semester is preselected only if it appears among the bound
                    // items; otherwise the list's default selection stays.
                    if (this.fileSemesterDdl.Items.FindByValue(SynComPortSessionManager.Model.CurrentFileSemester.ToString()) != null)
                    {
                        this.fileSemesterDdl.SelectedValue = SynComPortSessionManager.Model.CurrentFileSemester.ToString();
                    }
                }
            }

            // Groups are fetched on every request, so the picker is hidden whenever at most one
            // group exists. It is bound only on the first load, which keeps the user's choice on
            // postback.
            var timetableGroupDataset = AttendancesManager.GetStudentTimeTableGroup(this.CurrentID, SynComPortSessionManager.Model.CurrentFileYear);

            if (timetableGroupDataset.Tables[0].Rows.Count <= 1)
            {
                this.timetableGroupDdl.Visible = this.timetableGroupLabel.Visible = false;
            }
            else if (!this.IsPostBack)
            {
                this.timetableGroupDdl.Visible = this.timetableGroupLabel.Visible = true;
                this.timetableGroupDdl.DataSource = timetableGroupDataset;
                this.timetableGroupDdl.DataBind();
            }
            
            this.attSummBySubjectGv.Columns["Code"].Caption = AttendanceSummarySubjectCaption_Code;
            this.attSummBySubjectGv.Columns["Description"].Caption = AttendanceSummarySubjectCaption_Description;

            // Both table rows of the attendance-days section follow the config flag; LoadGrid
            // checks the same flag before querying.
            this.attendanceDaysLabelTr.Visible = this.attendanceDaysGvTr.Visible = this.AttendanceDaysEnabledFlag;

            this.LoadGrid();
        }

        /// <summary>
        /// Formats 2 and 3 differ only in the caption. Any other value leaves the pivot field names
        /// and caption as they are in the markup.
        /// </summary>
        private void LoadGrid()
        {
            switch (this.DayFormat)
            {
                case 1:
                    this.attendanceRowAreaPgf.FieldName = "WeekCommence";
                    this.attendanceRowAreaPgf.Caption = "Cycle Start";
                    this.dayNumberPgf.FieldName = "DayNumberStr";
                    break;
                case 2:
                    this.attendanceRowAreaPgf.FieldName = "WeekCommenceReal";
                    this.attendanceRowAreaPgf.Caption = "Week Start (Mon)";
                    this.dayNumberPgf.FieldName = "WeekDay";
                    break;
                case 3:
                    this.attendanceRowAreaPgf.FieldName = "WeekCommenceReal";
                    this.attendanceRowAreaPgf.Caption = "Week Start (Monday)";
                    this.dayNumberPgf.FieldName = "WeekDay";
                    break;
            }

            // Days are ordered by their shown text, for example "1 - Monday" before "2 - Tuesday".
            this.dayNumberPgf.SortMode = PivotSortMode.DisplayText;

            // The first table feeds the pivot grid and the second feeds the absence-code grid.
            var cycleAndAttDs = AttendancesManager.GetAttendanceSummary(this.CurrentID, this.SelectedFileSemester, this.SelectedTimetableGroup);
            this.attendancePg.DataSource = cycleAndAttDs.Tables[0];
            this.attendancePg.DataBind();

            this.absenceCodeGv.DataSource = cycleAndAttDs.Tables[1];
            this.absenceCodeGv.DataBind();

            if (this.AttendanceDaysEnabledFlag)
            {
                var attendanceDaysDs = AttendancesManager.GetAttendanceSemesterDays(this.CurrentID, SynComPortSessionManager.Model.CurrentFileYear, this.SelectedFileSemester);
                this.attendanceDaysGv.DataSource = attendanceDaysDs;
                this.attendanceDaysGv.DataBind();
            }

            var attSummBySubjectDs = AttendancesManager.GetAttendanceSummaryBySubject(this.CurrentID, this.SelectedFileSemester, this.SelectedTimetableGroup);

            this.attSummBySubjectGv.DataSource = attSummBySubjectDs.Tables[0];

            // The totals are summed before DataBind, because the custom total summary reads them
            // while the grid binds; a null count in any row would make Field<int> throw.
            this.totalPresent = attSummBySubjectDs.Tables[0].AsEnumerable().Sum(dr => dr.Field<int>("PresentCount"));
            this.totalPossible = attSummBySubjectDs.Tables[0].AsEnumerable().Sum(dr => dr.Field<int>("PossibleCount"));

            this.attSummBySubjectGv.DataBind();
        }

        /// <summary>
        /// Grand-total cells of the pivot are shown blank in both directions.
        /// </summary>
        protected void attendancePg_CustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
        {
            if (e.RowValueType == PivotGridValueType.GrandTotal || e.ColumnValueType == PivotGridValueType.GrandTotal)
            {
                e.DisplayText = string.Empty;
            }
        }

        private double totalPresent = 0;
        private double totalPossible = 0;

        private double GetPercent()
        {
            return 0;
        }
        

        /// <summary>
        /// The footer total is present over possible, so 45 present of 50 possible gives 0.9. When
        /// possible is zero, TotalValue is left unset instead of dividing by zero.
        /// </summary>
        protected void attSummBySubjectGv_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            if (e.IsTotalSummary && e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                if (totalPossible != 0)
                    e.TotalValue = totalPresent / totalPossible;
            }
        }
    }
}
