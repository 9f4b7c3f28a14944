/*
 * Shows a logged-in parent the contact details other families share for their student's year
 * group, and lets them choose which of their own details (home phone, mobile, email, address) to
 * share. On a postback the posted checkbox choices are saved first. The saved preferences are then
 * read back to set the checkboxes and previews, and the DevExpress grid is bound to shared
 * contacts only when something is shared. Headings come from configuration templates.
 * RenderReport, a static page method, rebuilds the same contacts as grouped HTML tables, narrowed
 * by a grid filter converted into a DataTable expression.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renvivik.CalnoNor.Manager;
using Ninject;
using Renvivik.Interface;
using Renvivik.Model;
using Renvivik.Utilities;
using Renvivik.Extensions;
using Microsoft.Win32;
using DevExpress.Web;
using DevExpress.Data;
using System.Text;

namespace Renvivik.CalnoNor.Web
{
    public partial class StudentParentContacts : PortalBasePage
    {
        /// <summary>
        /// The session contact whose CommunityID equals the current student ID; it is set on every
        /// logged-in load and read by SetUpCustomHTML for the student's name and year level.
        /// </summary>
        private ContactModel StudentContact;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Adds a script element for the page's client script to the head on every request,
            // postbacks included.
            var script = new System.Web.UI.HtmlControls.HtmlGenericControl
            {
                TagName = "script"
            };

            script.Attributes.Add("type", "text/javascript");
            script.Attributes.Add("language", "javascript");
            script.Attributes.Add("src", "Scripts/StudentParentContacts.js");
            this.Page.Header.Controls.Add(script);



            // A value of -1 means no logged-in user; the page then renders without loading any
            // data.
            int communityID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            if (communityID != -1)
            {
                int stdId = SynComPortSessionManager.Model.CurrentStudentID;
                int fileyear = SynComPortSessionManager.Model.CurrentFileYear;

                // FirstOrDefault yields null when the session list has no entry for the student.
                StudentContact = SynComPortSessionManager.Model.CurrentPageContactsList.Where(k => k.CommunityID == SynComPortSessionManager.Model.CurrentStudentID).FirstOrDefault();

                // Zero means the user has no linked student; this check runs before anything reads
                // StudentContact.
                if (SynComPortSessionManager.Model.CurrentStudentID == 0)
                {
                    throw new Exception("The current logged in user doesn't have any students associated with their login.");
                }

                // Saving the posted checkbox states before SetupSharedContactPrefs means the
                // preferences it reads back, and the grid it binds, reflect the choice just
                // submitted.
                if (IsPostBack)
                {
                    this.UpdateParentContacts(communityID, stdId, fileyear, CheckboxSharePhone.Checked, CheckboxShareMobile.Checked, CheckboxShareEmail.Checked, CheckboxShareAddress.Checked);
                }

                this.SetupSharedContactPrefs(communityID, stdId, fileyear);
                this.SetUpCustomHTML();

                // Runs only on the first load, so filters the user changes later are not reset on
                // postback; it must follow SetupSharedContactPrefs, which sets the DataSource this
                // reads.
                if (!this.IsPostBack)
                {
                    this.SetupGrid(communityID, stdId, fileyear);
                }


                // The file year and student ID are written into hidden inputs in the rendered
                // page.
                txtFileYear.Value = fileyear.ToString();
                txtStdId.Value = stdId.ToString();


            }
        }

        /// <summary>
        /// Auto-filters the grid on the year level and campus of the first bound row whose
        /// StudentID matches. When sharing is off, the bound table is empty, so no row matches and
        /// no filter is set.
        /// </summary>
        private void SetupGrid(int communityID, int studentID, int fileYear)
        {
            var DT = GridViewContacts.DataSource as DataTable;
            List<DataRow> filteredRows = DT.AsEnumerable()
                .Where(row => row["StudentID"].ToString() == studentID.ToString()).ToList();

            if (filteredRows.Count > 0)
            {
                var item = filteredRows[0];
                GridViewContacts.AutoFilterByColumn(GridViewContacts.Columns["YearLevelDesc"], item["YearLevelDesc"].ToString());
                GridViewContacts.AutoFilterByColumn(GridViewContacts.Columns["CampusDesc"], item["CampusDesc"].ToString());
            }
        }

        private void SetUpCustomHTML()
        {
            // Templates come from configuration, with the defaults shown. The name is HTML-encoded
            // where the result goes into InnerHtml; the InnerText assignments below are encoded by
            // the control itself.
            CustomHtml.InnerHtml = ConfigManager.GetConfigValue<string>("CommunityPortal|CustomHTML|StudentParentContacts|TOP"
              , "<h1 class='header' >Class Contacts for {StudentName}</h1>").Replace("{StudentName}", HttpUtility.HtmlEncode(StudentContact.NameExternal));


            OptionsHeadingText.InnerText = ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|StudentParentContacts|OptionsHeadingText"
             , "Share my contact details with {StudentName}  peer year group").Replace("{StudentName}", StudentContact.NameExternal);

            // {StudentYearLevel} is filled with the description StudentManager returns for the
            // contact's YearLevel code, not the raw code.
            ContactsGridHeading.InnerText = ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|StudentParentContacts|ContactsGridHeading"
            , "Class Contact List for {StudentName} , Year {StudentYearLevel}").Replace("{StudentName}", StudentContact.NameExternal).Replace("{StudentYearLevel}", StudentManager.GetluYearLevelDescription(StudentContact.YearLevel).ToString());

            ShareSettingsNotesHTML.InnerHtml = ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|StudentParentContacts|ShareSettingsNotesHTML"
           , "<p></p>").Replace("{StudentName}", HttpUtility.HtmlEncode(StudentContact.NameExternal)).Replace("{StudentYearLevel}", HttpUtility.HtmlEncode(StudentManager.GetluYearLevelDescription(StudentContact.YearLevel).ToString()));
        }

        /// <summary>
        /// Loads saved share flags and preview values into the checkboxes and spans; when no
        /// preference row exists, the checkboxes keep their current state, which on a postback is
        /// the value just posted.
        /// </summary>
        private void SetupSharedContactPrefs(int communityiD, int studentID, int fileYear)
        {
            var dt = CommunityManager.GetStudentParentContactsPrefs(communityiD, studentID);
            bool showPrivacyMessageYearLevel;
            bool showPrivacyMessageCampus;
            bool showPrivacyMessageYearGroup;

            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                this.CheckboxSharePhone.Checked = row["ShareHomePhoneFlag"].IToBool(false);
                this.spanSharePhonePreview.InnerText = row["phone"].IToString();
                this.CheckboxShareMobile.Checked = row["ShareMobileFlag"].IToBool(false);
                this.spanShareMobilePreview.InnerText = row["mobile"].IToString();
                this.CheckboxShareEmail.Checked = row["ShareEmailFlag"].IToBool(false);
                this.spanShareEmailPreview.InnerText = row["email"].IToString();
                this.CheckboxShareAddress.Checked = row["ShareHomeAddressFlag"].IToBool(false);
                this.spanShareAddressPreview.InnerText = row["address"].IToString();
            }

            // Seeing other families' details requires sharing at least one of your own; otherwise
            // an empty table is bound and the grid shows nothing.
            if (CheckboxSharePhone.Checked || CheckboxShareMobile.Checked || CheckboxShareEmail.Checked || CheckboxShareAddress.Checked)
            {
                dt = CommunityManager.GetSharedStudentParentContacts(studentID, fileYear, out showPrivacyMessageYearLevel, out showPrivacyMessageCampus, out showPrivacyMessageYearGroup);
                this.GridViewContacts.DataSource = dt;
                this.GridViewContacts.DataBind();

                // The privacy flags returned with the data hide the campus or year level column.
                // The numeric sort columns stay hidden in both branches and are used only by the
                // sorting handler.
                this.GridViewContacts.Columns["CampusDesc"].Visible = !showPrivacyMessageCampus;
                this.GridViewContacts.Columns["YearLevelDesc"].Visible = !showPrivacyMessageYearLevel;

                this.GridViewContacts.Columns["CampusSort"].Visible = false;
                this.GridViewContacts.Columns["YearLevelSort"].Visible = false;
            }
            else
            {
                dt = new DataTable();
                this.GridViewContacts.DataSource = dt;
                this.GridViewContacts.DataBind();

                this.GridViewContacts.Columns["CampusSort"].Visible = false;
                this.GridViewContacts.Columns["YearLevelSort"].Visible = false;
            }
        }

        /// <summary>
        /// Converts a DevExpress filter expression into a DataTable.Select expression by ANDing
        /// each ' And '-separated criterion onto '(1=1)'. An empty or 'undefined' filter yields
        /// '(1=1) ', which selects every row.
        /// </summary>
        private static string ConvertDXFilterToDatatableFilter(string dxFilter)
        {
            dxFilter = dxFilter.ToLower().Equals("undefined") ? "" : dxFilter;
            if (dxFilter != "")
            {
                // The appended separator leaves an empty final item after the split, which the
                // Where below discards.
                dxFilter += " And ";
            }
            string retStr = "(1=1) ";
            foreach (string nextFilter in dxFilter.Split(new string[] { " And " }, StringSplitOptions.None).
                Where(p => p != "").Select(p => p.Trim() ?? "").ToList())
            {
                string filterDefStr = nextFilter;
                string criteriaMethod = "";
                // For a criterion such as Contains([Name], 'ab'), criteriaMethod is 'Contains' and
                // nextCriteria is ([Name], 'ab'). A plain comparison has no '([' and passes
                // through unchanged.
                if (filterDefStr.IndexOf("([") != -1)
                {
                    criteriaMethod = filterDefStr.Substring(0, filterDefStr.IndexOf("(["));
                }
                string nextCriteria = filterDefStr.Substring(criteriaMethod.Length, filterDefStr.Length - criteriaMethod.Length);
                int posCloseName = nextCriteria.IndexOf("], '");
                switch (criteriaMethod)
                {
                    case "StartsWith":
                        // Replaces the comma after the column name with ' LIKE' and puts '%'
                        // before the closing quote and parenthesis, so ([Name], 'ab') becomes
                        // ([Name] LIKE 'ab%').
                        nextCriteria = nextCriteria.Remove(posCloseName + 1, 1).Insert(posCloseName + 1, " LIKE");
                        nextCriteria = nextCriteria.Insert(nextCriteria.Length - 2, "%");
                        break;
                    case "EndsWith":
                        // Here the '%' goes just after the opening quote, 8 characters past the
                        // start of "] LIKE '", giving ([Name] LIKE '%ab').
                        nextCriteria = nextCriteria.Remove(posCloseName + 1, 1).Insert(posCloseName + 1, " LIKE");
                        posCloseName = nextCriteria.IndexOf("] LIKE '") + 8;
                        nextCriteria = nextCriteria.Insert(posCloseName, "%");
                        break;
                    case "Contains":
                        // For ([Name], 'ab'), posCloseName is 6, so the comma at index 7 becomes '
                        // LIKE'. '%' then goes in at index 14 and again before the final quote,
                        // giving ([Name] LIKE '%ab%').
                        nextCriteria = nextCriteria.Remove(posCloseName + 1, 1).Insert(posCloseName + 1, " LIKE");
                        posCloseName = nextCriteria.IndexOf("] LIKE '") + 8;
                        nextCriteria = nextCriteria.Insert(posCloseName, "%");
                        nextCriteria = nextCriteria.Insert(nextCriteria.Length - 2, "%");
                        break;
                    case "Not Contains":
                        // Same as Contains but with NOT LIKE, whose marker "] NOT LIKE '" is 12
                        // characters long.
                        nextCriteria = nextCriteria.Remove(posCloseName + 1, 1).Insert(posCloseName + 1, " NOT LIKE");
                        posCloseName = nextCriteria.IndexOf("] NOT LIKE '") + 12;
                        nextCriteria = nextCriteria.Insert(posCloseName, "%");
                        nextCriteria = nextCriteria.Insert(nextCriteria.Length - 2, "%");
                        break;
                }
                retStr = retStr + " AND " + nextCriteria;
            }
            return retStr;
        }

        /// <summary>
        /// Callable from client script; returns an empty string unless a user is logged in and
        /// IsValidFamilyCommunityMemberID accepts the requested student.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public static string RenderReport(int studentID, int fileYear, string filterStr)
        {
            bool showPrivacyMessageYearLevel;
            bool showPrivacyMessageCampus;
            bool showPrivacyMessageYearGroup;
            if (SynComPortSessionManager.Model.CurrentLoggedInUserID == -1 || !SynComPortSessionManager.Model.IsValidFamilyCommunityMemberID(studentID))
            {
                return string.Empty;
            }
            DataTable dt = CommunityManager.GetSharedStudentParentContacts(studentID, fileYear, out showPrivacyMessageYearLevel, out showPrivacyMessageCampus, out showPrivacyMessageYearGroup);

            string gridFilterStr = ConvertDXFilterToDatatableFilter(filterStr);
            // Only rows matching the converted filter go into the report.
            DataRow[] rows = dt.Select(gridFilterStr);

            StringBuilder sb = new StringBuilder();
            sb.Append("<br/>");

            // Groups by year level, campus and year level sort key. Groups are ordered by the sort
            // key first, so year levels follow that key rather than their text, then by campus and
            // year level.
            var groups = (from row in rows.AsEnumerable()
                          group row by new { StudentYearLevel = row["YearLevelDesc"], StudentCampus = row["CampusDesc"], YearLevelSort = row["YearLevelSort"] } into grp
                          orderby grp.Key.YearLevelSort, grp.Key.StudentCampus, grp.Key.StudentYearLevel
                          select grp);

            foreach (var group in groups)
            {
                sb.Append("<div>");
                sb.Append("<table border='1' cellpadding='4' cellspacing='0' width='450px' style='border-collapse:collapse;'>");

                sb.Append("<thead style='background-color: Grey'>");
                sb.Append("<td colspan=3>");

                // The heading reads 'Campus,YearLevel', or just the year level when the campus is
                // empty, and is encoded as one string.
                sb.Append(HttpUtility.HtmlEncode((!string.IsNullOrEmpty(group.Key.StudentCampus.ToString()) ? group.Key.StudentCampus + "," : "") + group.Key.StudentYearLevel));

                sb.Append("</td>");
                sb.Append("</thead>");

                var previousStdId = string.Empty;
                // Sorting by student name keeps each student's contacts together; a row with the
                // same name as the one before gets a blank first cell with no top border, so the
                // name shows once per student.
                foreach (var item in group.OrderBy(dr => dr.Field<string>("StudentName")))
                {
                    sb.Append("<tr>");
                    if (item["StudentName"].ToString().Equals(previousStdId))
                    {
                        sb.Append("<td style='width: 100px; border-top: none; border-bottom: none;'>");
                        sb.Append("</td>");
                    }
                    else
                    {
                        sb.Append("<td style='width: 100px; border-bottom: none;'>");
                        sb.Append(HttpUtility.HtmlEncode(item["StudentName"].ToString()));
                        sb.Append("</td>");
                    }
                    sb.Append("<td style='width: 100px'>");
                    sb.Append(HttpUtility.HtmlEncode(item["Name"].ToString()));
                    sb.Append("</td>");
                    sb.Append("<td style='width: 250px'>");
                    // Ensures a <br/> appears only between the E:, M:, H: and A: lines, never
                    // before the first; if all four are empty, the cell stays blank.
                    bool written = false;

                    if (item["EMail"].ToString() != "")
                    {
                        sb.Append("E:" + HttpUtility.HtmlEncode(item["EMail"].ToString()));
                        written = true;
                    }
                    if (item["Mobile"].ToString() != "")
                    {
                        if (written) sb.Append("<br/>");
                        sb.Append("M:" + HttpUtility.HtmlEncode(item["Mobile"].ToString()));
                        written = true;
                    }
                    if (item["Phone"].ToString() != "")
                    {
                        if (written) sb.Append("<br/>");
                        sb.Append("H:" + HttpUtility.HtmlEncode(item["Phone"].ToString()));
                        written = true;
                    }
                    if (item["Address"].ToString() != "")
                    {
                        if (written) sb.Append("<br/>");
                        sb.Append("A:" + HttpUtility.HtmlEncode(item["Address"].ToString()));
                    }

                    sb.Append("</td>");
                    sb.Append("</tr>");

                    previousStdId = item["StudentName"].ToString();
                }
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("<br/>");
                sb.Append("<br/>");
            }

            return sb.ToString();
        }

        private void UpdateParentContacts(int communityID, int studentID, int fileyear, bool phone, bool mobile, bool email, bool address)
        {
            CommunityManager.UpdateStudentParentContactPrefs(communityID, studentID, fileyear, phone, mobile, email, address);
        }

        /// <summary>
        /// Runs for each data cell and republishes the grid's FilterExpression as the cpFilter
        /// client property. Email values become encoded mailto links, one per comma-separated
        /// address; 'a@x,b@y' gives two links, each followed by a break.
        /// </summary>
        protected void GridViewContacts_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            GridViewContacts.JSProperties["cpFilter"] = GridViewContacts.FilterExpression;
            if (e.DataColumn.FieldName == "Email")
            {
                string strItems = e.CellValue.ToString();
                string strLink = string.Empty;
                if (strItems.Contains(","))
                {
                    string[] arrLinks = strItems.Split(',');
                    foreach (string links in arrLinks)
                    {
                        strLink += "<a href='mailto:{0}'>{0}</a>".IFormat(HttpUtility.HtmlEncode(links)) + "<br />";
                    }
                    e.Cell.Text = strLink;
                }
                else
                    e.Cell.Text = "<a href='mailto:{0}'>{0}</a>".IFormat(HttpUtility.HtmlEncode(Convert.ToString(e.CellValue)));
            }
        }

        /// <summary>
        /// When the user sorts by Year Level or Campus, the hidden sort column becomes the primary
        /// sort (index 0) with the same direction, and StudentName ascending is added as the final
        /// tie-breaker.
        /// </summary>
        protected void GridViewContacts_BeforeColumnSortingGrouping(object sender, ASPxGridViewBeforeColumnGroupingSortingEventArgs e)
        {
            try
            {
                // The handler detaches itself while it changes sorting and reattaches on both the
                // normal and the catch path, so it stays subscribed after an exception.
                GridViewContacts.BeforeColumnSortingGrouping -= new ASPxGridViewBeforeColumnGroupingSortingEventHandler(GridViewContacts_BeforeColumnSortingGrouping);
                if (e.Column.Caption.Equals("Year Level") || e.Column.FieldName.Equals("YearLevelDesc"))
                {
                    foreach (GridViewDataColumn dataColumn in GridViewContacts.Columns)
                    {
                        if (dataColumn.Caption.Equals("Year Level") || dataColumn.FieldName.Equals("YearLevelDesc"))
                        {
                            // -1 means the column is not sorted, so the sort key is copied only
                            // from a sorted column.
                            if (dataColumn.SortIndex != -1)
                            {
                                ((GridViewDataColumn)GridViewContacts.Columns["YearLevelSort"]).SortIndex = 0;
                                ((GridViewDataColumn)GridViewContacts.Columns["YearLevelSort"]).SortOrder = dataColumn.SortOrder;
                            }
                        }
                    }
                }
                else if (e.Column.Caption.Equals("Campus") || e.Column.FieldName.Equals("CampusDesc"))
                {
                    foreach (GridViewDataColumn dataColumn in GridViewContacts.Columns)
                    {
                        if (dataColumn.Caption.Equals("Campus") || dataColumn.FieldName.Equals("CampusDesc"))
                        {
                            if (dataColumn.SortIndex != -1)
                            {
                                ((GridViewDataColumn)GridViewContacts.Columns["CampusSort"]).SortIndex = 0;
                                ((GridViewDataColumn)GridViewContacts.Columns["CampusSort"]).SortOrder = dataColumn.SortOrder;
                            }
                        }
                    }
                }

                GridViewContacts.SortBy(GridViewContacts.Columns["StudentName"], ColumnSortOrder.Ascending);
                ((GridViewDataColumn)GridViewContacts.Columns["StudentName"]).SortIndex = GridViewContacts.SortCount;

                HighlightSelectedColumnsHeaderCell(e.Column.Caption);
                GridViewContacts.BeforeColumnSortingGrouping += new ASPxGridViewBeforeColumnGroupingSortingEventHandler(GridViewContacts_BeforeColumnSortingGrouping);
            }
            catch
            {
                GridViewContacts.BeforeColumnSortingGrouping += new ASPxGridViewBeforeColumnGroupingSortingEventHandler(GridViewContacts_BeforeColumnSortingGrouping);
            }
        }

        protected void GridViewContacts_ProcessColumnAutoFilter(object sender, ASPxGridViewAutoFilterEventArgs e)
        {
            GridViewContacts.JSProperties["cpFilter"] = GridViewContacts.FilterExpression;
        }

        protected void GridViewContacts_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType == GridViewRowType.Filter)
            {
                GridViewContacts.Images.FilterRowButton.Url = "~/Images/filter16.png";
            }
        }

        /// <summary>
        /// Gives every column whose caption equals the title a light grey header (230,230,230);
        /// headers highlighted earlier are not reset.
        /// </summary>
        private void HighlightSelectedColumnsHeaderCell(string title)
        {
            foreach (GridViewDataColumn dataColumn in GridViewContacts.Columns)
            {
                if (dataColumn.Caption.Equals(title))
                {
                    dataColumn.HeaderStyle.BackColor = Color.FromArgb(255, 230, 230, 230);
                }
            }
        }
    }
}
