/*
 * Builds a student results page from session and query-string state. Page_Load loads pre-report
 * and post-report tables into one DataSet, then renders the student details and class list, with
 * each class's PDF, syllabus and staff rows. It then renders per-class results, rubrics, overall
 * comments and optional markbook marks into nested tables. Rendering helpers share resultsDataSet,
 * the current res_table and m_ResultsColumns, so the order of calls matters: tables must be loaded
 * before the methods that read them, and res_table must be set before the row helpers append to
 * it. Buttons and the tab control redirect back to stures.aspx with dc and tabIndex parameters.
 */
using System;
using System.Data;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Results page for the current student. Its helpers append rows to the cla_table, tab_media
    /// and resultMasterTable controls.
    /// </summary>
    public class StudentResultsPage : PortalBasePage
    {
        /// <summary>
        /// Holds named tables for one request: prereports and postreports, loaded once; classes and
        /// results, replaced per student by their loaders.
        /// </summary>
        private DataSet resultsDataSet;
        /// <summary>
        /// SubjectClassesSeq taken from the scs query value, set only when it is numeric. When set,
        /// results are limited to that class and its class link gets the selected style; otherwise
        /// it stays null.
        /// </summary>
        private string m_SubjectClassSeqParam;
        private string _resultsDocSeqs = "";
        /// <summary>
        /// Column count used for spans in result rows: 3 by default, raised to 4 by
        /// GetStudentResultsDataTable when the results query reports a mark. It is not reset within
        /// the request.
        /// </summary>
        private int m_ResultsColumns = 3;
        private int UserID;
        /// <summary>
        /// When true, the loops render every student record in the session instead of only the
        /// current student, and headers switch to "all students" wording.
        /// </summary>
        private bool m_ShowAllFlag = false;

        protected System.Web.UI.WebControls.Label label1;
        protected System.Web.UI.WebControls.Panel panel2;
        protected System.Web.UI.WebControls.Panel panel3;
        protected System.Web.UI.WebControls.Panel panel4;
        protected System.Web.UI.WebControls.Panel panel5;
        protected System.Web.UI.WebControls.Panel panel6;
        protected System.Web.UI.HtmlControls.HtmlGenericControl CustomHtml;
        protected System.Web.UI.HtmlControls.HtmlTable markbookLayoutOverride;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lb_name;
        /// <summary>
        /// Receives student detail rows and the photo built by RenderStudentDetails.
        /// </summary>
        protected System.Web.UI.WebControls.Table tab_media;
        protected System.Web.UI.HtmlControls.HtmlGenericControl informationLabel;
        protected System.Web.UI.WebControls.Label for_stu;
        /// <summary>
        /// Receives class, pre-report, post-report, syllabus and staff rows from
        /// RenderClassesSection and its helpers.
        /// </summary>
        protected System.Web.UI.WebControls.Table cla_table;
        protected System.Web.UI.HtmlControls.HtmlGenericControl availableResults;
        /// <summary>
        /// Tab control for markbook display mode 3: tab 0 shows results and tab 1 shows the
        /// markbook. It is hidden in other markbook modes.
        /// </summary>
        protected DevExpress.Web.ASPxPageControl pageContolTabs;
        protected System.Web.UI.HtmlControls.HtmlGenericControl label2;
        protected System.Web.UI.WebControls.Label res_com;
        /// <summary>
        /// Only one of these two buttons is left visible when result dates are used; see
        /// GetStudentResultsDataTable.
        /// </summary>
        protected System.Web.UI.WebControls.Button showMostRecentButton;
        protected System.Web.UI.WebControls.Button showAllResultsButton;
        /// <summary>
        /// Outer table: one name row per student, then one row per class wrapping that class's
        /// res_table and, in side-by-side mode, its markbook.
        /// </summary>
        protected System.Web.UI.WebControls.Table resultMasterTable;

        /// <summary>
        /// Calls the base first, then hooks Page_Load onto the Load event, so Page_Load runs before
        /// any postback click handlers in the same request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }

        private System.Web.UI.WebControls.Table m_res_table;
        /// <summary>
        /// The table currently being filled with result rows. RenderResultForStudent replaces it
        /// for each class, and the row helpers append to whichever instance is current, so they
        /// must run after it has been assigned.
        /// </summary>
        private System.Web.UI.WebControls.Table res_table
        {
            get
            {
                return m_res_table;
            }
            set
            {
                m_res_table = value;
            }
        }

        /// <summary>
        /// Read fresh on every access from the session model's CurrentStudentID and returned as a
        /// string. Callers convert it back with Convert.ToInt32.
        /// </summary>
        private string m_StudIDParam
        {
            get
            {
                return SynComPortSessionManager.Model.CurrentStudentID.ToString();
            }
        }

        /// <summary>
        /// Entry point for each request. Any exception from loading or rendering is caught and
        /// passed to ProcessSystemError, so a failure partway through leaves whatever rows had
        /// already been added.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                resultsDataSet = new DataSet("student_results");

                // A non-numeric or missing scs leaves m_SubjectClassSeqParam null, so every class
                // is shown.
                if (Renvivik.Extensions.StringX.IIsNumeric(PageManager.GetQueryStringValue("scs")))
                {
                    m_SubjectClassSeqParam = PageManager.GetQueryStringValue("scs");
                }

                // Starting visibility only. The UseResultDates branch below and
                // GetStudentResultsDataTable may change it again.
                showAllResultsButton.Visible = true;

                UserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;

                //if no student exists
                if (CommunityManager.GetStudentCount() == 0)
                {
                    HideResultsSection();
                }

                // common top HTML
                CustomHtml.InnerHtml = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Results);

                // The prereports and postreports tables must be in the DataSet before
                // RenderStudentAndInformationSection, because RenderClassesSection reads both.
                CheckStudIDParam();
                GetPreAndPostRepDataTables();

                // When result dates are used, the heading reads "New results" and
                // GetStudentResultsDataTable later picks which toggle button to show. Otherwise
                // both toggle buttons are hidden here.
                if (ConfigManager.GetUseResultDates())
                {
                    label2.InnerText = "New results";

                }
                else
                {
                    label2.InnerText = "Available Results";
                    showMostRecentButton.Visible = false;
                    showAllResultsButton.Visible = false;
                }

                // Must run before RenderResultsSection: this call loads the classes table, and
                // RenderResultForStudent returns -1 when that table is absent.
                RenderStudentAndInformationSection();
                int activeTabIndex = 0;
                // int.TryParse sets activeTabIndex to 0 on failure, so a malformed tabIndex such
                // as "x" falls back to the first tab without changing ActiveTabIndex.
                if (!String.IsNullOrEmpty(PageManager.GetQueryStringValue("tabIndex")) && int.TryParse(PageManager.GetQueryStringValue("tabIndex"), out activeTabIndex))
                {
                    pageContolTabs.ActiveTabIndex = activeTabIndex;
                }

                // The tab index decides which markbook view is rendered when the display mode is
                // 3.
                RenderResultsSection(activeTabIndex);

                // Appends a link to the recent-only view (dc=1) showing the number of results
                // since the last login for the current student.
                if (ConfigManager.GetUseResultDates())
                {
                    CustomHtml.InnerHtml += "You have <a href='" + PageManager.FormatPortalUrl("stures.aspx?dc=1") + "'>" + AssessmentManager.GetResultCountSinceLastLoginCount(Convert.ToInt32(m_StudIDParam)) + "</a> new result(s) since your last visit.";
                }

            }
            catch (Exception ex)
            {
                // Catches every exception thrown in Page_Load and hands it to the page's error
                // processing.
                ProcessSystemError(ex);
            }
        }

        /// <summary>
        /// Fills the student details area and class list. It makes two passes over the session's
        /// student records, one for details and one for classes, so all detail rows come before any
        /// class rows.
        /// </summary>
        private void RenderStudentAndInformationSection()
        {
            for (int i = 0; i < SynComPortSessionManager.Model.StudentRecordList.Count; i++)
            {
                Renvivik.Model.StudentRecord stuRecord = SynComPortSessionManager.Model.StudentRecordList[i];
                // Matches on record ID against the current student ID unless show-all is on. If no
                // record matches, neither details nor classes render and the classes table is
                // never loaded.
                if (m_ShowAllFlag || stuRecord.ID == Convert.ToInt32(m_StudIDParam))
                {
                    //-- student photo and details
                    if (PageManager.ShowMediaTab())
                    {
                        lb_name.InnerHtml = CommunityManager.GetStudentFullName(Convert.ToInt32(stuRecord.ID), true);
                        // In show-all mode the name label is overwritten on each matching record
                        // and ends as "All Students".
                        if (m_ShowAllFlag)
                        {
                            lb_name.InnerHtml = "All Students";
                        }
                        RenderStudentDetails(stuRecord.ID);
                    }
                }
            }
            // The heading text and the for_stu suffix are set once, after the loop, using
            // non-breaking spaces so the suffix does not wrap.
            informationLabel.InnerText = ConfigManager.GetClassHeading();
            if (m_ShowAllFlag)
            {
                for_stu.Text = "&nbsp;for&nbsp;all&nbsp;students";
            }
            else
            {
                for_stu.Text = "&nbsp;for&nbsp;" + CommunityManager.GetStudentFullName(Convert.ToInt32(m_StudIDParam), true);
            }

            // Each call to RenderClassesSection reloads the classes table for that student before
            // reading it.
            for (int i = 0; i < SynComPortSessionManager.Model.StudentRecordList.Count; i++)
            {
                Renvivik.Model.StudentRecord stuRecord = SynComPortSessionManager.Model.StudentRecordList[i];
                if (m_ShowAllFlag || stuRecord.ID == Convert.ToInt32(m_StudIDParam))
                {
                    RenderClassesSection(stuRecord.ID);
                }
            }
        }

        /// <summary>
        /// Adds a two-column group header above each run of classes that share a FileType. It uses
        /// a different CSS class in show-all mode.
        /// </summary>
        private void RenderClassTypeHeader(string hdr)
        {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.Text = hdr;
            cell.CssClass = "class_type_cell";
            if (m_ShowAllFlag)
            {
                cell.CssClass = "class_type_cell_allstudents";
            }
            cell.ColumnSpan = 2;
            row.Cells.Add(cell);
            cla_table.Rows.Add(row);
        }

        /// <summary>
        /// Adds the optional two-column heading row shown above the pre-report or post-report
        /// lists.
        /// </summary>
        private void RenderPrePostReportsHeader(string aText)
        {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.Text = aText;
            cell.CssClass = "prepost_hdr_cell";
            cell.ColumnSpan = 2;
            row.Cells.Add(cell);
            cla_table.Rows.Add(row);
        }

        /// <summary>
        /// Writes one student's class list into cla_table in this order: optional name row,
        /// pre-reports, classes (or an empty message), then post-reports. Each class row can be
        /// followed by last-printed, syllabus and staff rows.
        /// </summary>
        private void RenderClassesSection(int aID)
        {
            System.Web.UI.WebControls.TableRow row;
            System.Web.UI.WebControls.TableCell cell;
            string OpenInNewWindow;
            string aCurrentFileType = "";
            string preReportsHeadingText = "";


            // Replaces the classes table for this student. CountFileTypes must run afterwards
            // because it reads the new table.
            GetClassesDataTable(aID);
            int iFileTypeCount = CountFileTypes();
            //-- Show student name
            if (m_ShowAllFlag)
            {
                // Name row used only in show-all mode, so each student's class block is labelled.
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = CommunityManager.GetStudentFullName(aID, false);
                cell.CssClass = "name_cell";
                cell.ColumnSpan = 2;
                row.Cells.Add(cell);
                cla_table.Rows.Add(row);
            }
            //-- pre reports
            for (int i = 0; i < resultsDataSet.Tables["prereports"].Rows.Count; i++)
            {
                // The heading is added once, before the first pre-report row, and only when
                // configured visible. An empty list gets no heading.
                if (i == 0 && ConfigManager.GetPreReportsHeadingVisible())
                {
                    preReportsHeadingText = ConfigManager.GetPreReportsHeadingText();
                    RenderPrePostReportsHeader(preReportsHeadingText);
                }
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = resultsDataSet.Tables["prereports"].Rows[i]["Description"].ToString();
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);

                // label
                cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                // Recomputed on every row; the value is an HTML attribute fragment appended inside
                // the anchor tag.
                if (ConfigManager.GetOpenReportsInNewWindow())
                {
                    OpenInNewWindow = " target='_blank'";
                }
                else
                {
                    OpenInNewWindow = "";
                }

                // AllowPDF returns false for an empty ReportCode without asking ReportManager.
                // Otherwise the link passes student, file year, semester, report code and campus
                // to repdis.aspx; when it returns false the right-hand cell stays empty.
                if (AllowPDF(resultsDataSet.Tables["prereports"].Rows[i]["ReportCode"].ToString()))
                {
                    l.Text = "<a href='" + PageManager.FormatPortalUrl("repdis.aspx?sid=" + m_StudIDParam + "&fy=" + SynComPortSessionManager.Model.CurrentFileYear.ToString() + "&fs=" + SynComPortSessionManager.Model.CurrentFileSemester.ToString() + "&rt=" + resultsDataSet.Tables["prereports"].Rows[i]["ReportCode"].ToString() + "&cm=" + resultsDataSet.Tables["prereports"].Rows[i]["Campus"].ToString() + "&ce=1") + "'" + OpenInNewWindow + "><img border=0 src='images/pdf.png'></a>";
                }

                cell.Controls.Add(l);
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);

                cla_table.Rows.Add(row);
            }
            
            // The "No ... available" message appears only when classes, pre-reports and
            // post-reports are all empty. The pre-report loop above has already run, but with no
            // rows.
            if (resultsDataSet.Tables["classes"].Rows.Count == 0 && resultsDataSet.Tables["prereports"].Rows.Count == 0 && resultsDataSet.Tables["postreports"].Rows.Count == 0)
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                l.Text = "<span class='err_mes'>No " + ConfigManager.GetClassHeading() + " available</span>";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                cell.Style.Add("padding", "5p;");
                cell.Controls.Add(l);
                row.Cells.Add(cell);
                cla_table.Rows.Add(row);
            }
            else
            {
                //-- list classes
                for (int i = 0; i < resultsDataSet.Tables["classes"].Rows.Count; i++)
                {
                    // Headers are drawn only when CountFileTypes found more than one run, and only
                    // at each change of FileType, so rows must arrive grouped by FileType to get
                    // one header per type.
                    if (iFileTypeCount > 1)
                    {
                        if (aCurrentFileType != resultsDataSet.Tables["classes"].Rows[i]["FileType"].ToString())
                        {
                            RenderClassTypeHeader(resultsDataSet.Tables["classes"].Rows[i]["FileTypeDescription"].ToString());
                            aCurrentFileType = resultsDataSet.Tables["classes"].Rows[i]["FileType"].ToString();
                        }
                    }
                    //-- class row
                    row = new System.Web.UI.WebControls.TableRow();

                    // name
                    cell = new System.Web.UI.WebControls.TableCell();
                    System.Web.UI.WebControls.HyperLink l = new System.Web.UI.WebControls.HyperLink();
                    l.Text = resultsDataSet.Tables["classes"].Rows[i]["Description"].ToString();
                    // The class name links back to this page with sn and scs set, which limits the
                    // results section to that class on the next load.
                    l.NavigateUrl = PageManager.FormatPortalUrl("stures.aspx?sn=" + m_StudIDParam + "&scs=" + resultsDataSet.Tables["classes"].Rows[i]["SubjectClassesSeq"].ToString());
                    // Compares strings: the numeric scs value against the row's SubjectClassesSeq
                    // text.
                    if (m_SubjectClassSeqParam == resultsDataSet.Tables["classes"].Rows[i]["SubjectClassesSeq"].ToString())
                    {
                        l.CssClass = "selected_student_name";
                    }

                    cell.Controls.Add(l);
                    cell.CssClass = "res_ttl_cell";
                    row.Cells.Add(cell);

                    // label
                    if (ConfigManager.GetOpenReportsInNewWindow())
                    {
                        OpenInNewWindow = " target='_blank'";
                    }
                    else
                    {
                        OpenInNewWindow = "";
                    }

                    cell = new System.Web.UI.WebControls.TableCell();
                    System.Web.UI.WebControls.Literal ll = new System.Web.UI.WebControls.Literal();
                    // IToBool with a default of true means a missing or unparseable enabled state
                    // still allows the PDF link. The report style must also pass AllowPDF.
                    if (Renvivik.Extensions.ObjectX.IToBool(ConfigManager.GetCrystalReportEnabledState(), true)
                            && AllowPDF(resultsDataSet.Tables["classes"].Rows[i]["AssessmentReportStyle"].ToString()))
                    {
                        ll.Text = "<a href='" + PageManager.FormatPortalUrl("repdis.aspx?sid=" + m_StudIDParam + "&scseq=" + resultsDataSet.Tables["classes"].Rows[i]["SubjectClassesSeq"].ToString()) + "'" + OpenInNewWindow + "><img border=0 src='images/pdf.png'></a>";
                    }
                    cell.Controls.Add(ll);
                    cell.CssClass = "res_ttl_cell";
                    cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                    row.Cells.Add(cell);

                    cla_table.Rows.Add(row);

                    // Same enabled check as the PDF link. RenderLastPrintedRow also requires a
                    // non-empty last-printed text and a PDF-enabled style.
                    if (Renvivik.Extensions.ObjectX.IToBool(ConfigManager.GetCrystalReportEnabledState(), true))
                    {
                        RenderLastPrintedRow(resultsDataSet.Tables["classes"].Rows[i]["CommPortalLastPrintedString"].ToString(), resultsDataSet.Tables["classes"].Rows[i]["AssessmentReportStyle"].ToString());
                    }

                    // Syllabus rows and then staff rows follow each class row directly in
                    // cla_table.
                    RenderSyllabusRow(Convert.ToInt32(resultsDataSet.Tables["classes"].Rows[i]["SubjectClassesSeq"]));
                    RenderClassStaff(resultsDataSet.Tables["classes"].Rows[i]["ClassCode"].ToString(), resultsDataSet.Tables["classes"].Rows[i]["ClassCampus"].ToString(), resultsDataSet.Tables["classes"].Rows[i]["FileType"].ToString());
                }
            }

            //-- post reports
            for (int i = 0; i < resultsDataSet.Tables["postreports"].Rows.Count; i++)
            {
                // Reuses preReportsHeadingText to hold the post-report heading; only the value
                // passed to RenderPrePostReportsHeader matters.
                if (i == 0 && ConfigManager.GetPostReportsHeadingVisible())
                {
                    preReportsHeadingText = ConfigManager.GetPostReportsHeadingText();
                    RenderPrePostReportsHeader(preReportsHeadingText);
                }
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = resultsDataSet.Tables["postreports"].Rows[i]["Description"].ToString();
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);

                // label
                cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                if (ConfigManager.GetOpenReportsInNewWindow())
                {
                    OpenInNewWindow = " target='_blank'";
                }
                else
                {
                    OpenInNewWindow = "";
                }

                // Same PDF rule as pre-reports, with the ReportCode and Campus taken from the
                // postreports row.
                if (AllowPDF(resultsDataSet.Tables["postreports"].Rows[i]["ReportCode"].ToString()))
                {
                    l.Text = "<a href='" + PageManager.FormatPortalUrl("repdis.aspx?sid=" + m_StudIDParam + "&cn=" + "&fy=" + SynComPortSessionManager.Model.CurrentFileYear.ToString() + "&fs=" + SynComPortSessionManager.Model.CurrentFileSemester.ToString() + "&rt=" + resultsDataSet.Tables["postreports"].Rows[i]["ReportCode"].ToString() + "&cm=" + resultsDataSet.Tables["postreports"].Rows[i]["Campus"].ToString() + "&ce=1") + "'" + OpenInNewWindow + "><img border=0 src='images/pdf.png'></a>";
                }

                cell.Controls.Add(l);
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);

                cla_table.Rows.Add(row);
            }

        }

        /// <summary>
        /// Adds one row per syllabus document of a class, with a text link and an icon link to
        /// viewdoc.aspx. Rows whose DocumentStoredFlag is not true (default false) are skipped
        /// entirely.
        /// </summary>
        private void RenderSyllabusRow(int aSubjectClassesSeq)
        {
            DataTable dt = AssessmentManager.GetSubjectClassesSyllabusURLDataTable(aSubjectClassesSeq);
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                var row = new System.Web.UI.WebControls.TableRow();
                var cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.HyperLink link = new System.Web.UI.WebControls.HyperLink();

                string dName = dt.Rows[j]["Description"].ToString();
                link.Text = dName;
                link.CssClass = "res_syllabus_ctrl";

                string OpenInNewWindow = "";
                if (ConfigManager.GetOpenReportsInNewWindow())
                {
                    OpenInNewWindow = " target='_blank'";
                }

                // IToBool defaults to false, so a null or unparseable flag hides the row.
                var documentStoredFlag = Renvivik.Extensions.ObjectX.IToBool(dt.Rows[j]["DocumentStoredFlag"], false);
                if (documentStoredFlag)
                {
                    var syllabusSeq = Renvivik.Extensions.ObjectX.IToInt(dt.Rows[j]["tDocumentsSeq"]);
                    _resultsDocSeqs = _resultsDocSeqs + _resultsDocSeqs;
                    var url = string.Format("viewdoc.aspx?documentSeq={0}", syllabusSeq);
                    var sourcePath = Renvivik.Extensions.ObjectX.IToString(dt.Rows[j]["SourcePath"], "");

                    CacheManager.Insert("resultsPageDocs", _resultsDocSeqs, CacheScope.All);

                    string icon = "<img border=0 src='images/file_unknown.png' width='26'>";
                    // IndexOf is case-sensitive, so a path ending ".PDF" gets the unknown-file
                    // icon. For PDF paths only the icon is a link; for others the name is also a
                    // link to the document.
                    if (sourcePath.IndexOf(".pdf") > -1)
                    {
                        icon = "<img border=0 src='images/pdf.png' width='24'>";
                    }
                    else
                    {
                        link.NavigateUrl = url;
                        link.Target = OpenInNewWindow;
                    }

                    cell.Controls.Add(link);
                    cell.CssClass = "res_ttl_cell";
                    row.Cells.Add(cell);

                    var l = new System.Web.UI.WebControls.Literal();
                    // The icon anchor is always built with the viewdoc URL and the optional
                    // new-window attribute, for example <a href='viewdoc.aspx?documentSeq=12'
                    // target='_blank'>.
                    l.Text = string.Format("<a href='{0}'{1}>{2}</a>", url, OpenInNewWindow, icon);
                    cell = new System.Web.UI.WebControls.TableCell();
                    cell.Controls.Add(l);
                    cell.CssClass = "res_ttl_cell";
                    cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                    row.Cells.Add(cell);

                    cla_table.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Adds a right-aligned two-column row with the class report's last-printed text. Nothing
        /// is added when that text is empty or AllowPDF rejects the report style.
        /// </summary>
        private void RenderLastPrintedRow(string aCommPortalLastPrintedString, string aAssessmentReportStyle)
        {
            if (!String.IsNullOrEmpty(aCommPortalLastPrintedString) && AllowPDF(aAssessmentReportStyle))
            {

                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                l.Text = "<span class='res_last_printed'>" + aCommPortalLastPrintedString + "</span>";

                System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.Controls.Add(l);
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                cell.ColumnSpan = 2;

                System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
                row.Cells.Add(cell);

                cla_table.Rows.Add(row);

            }
        }

        /// <summary>
        /// Fills tab_media for one student: optional name row, configured detail rows, optional
        /// photo, then a closing spacer. All five detail values are fetched up front even when
        /// their rows are hidden.
        /// </summary>
        private void RenderStudentDetails(int aID)
        {
            System.Web.UI.WebControls.TableRow row;
            System.Web.UI.WebControls.TableCell cell;

            // The year level is converted with IToString and, unlike the other details, is shown
            // whenever enabled, even if empty.
            string aStuYearLevel = Renvivik.Extensions.ObjectX.IToString(StudentManager.GetStudentYearLevel(aID));
            string aStuHouse = StudentManager.GetStudentHouse(aID);
            string aStuForm = StudentManager.GetStudentForm(aID);
            string aStuTut = StudentManager.GetStudentTutor(aID);
            string aStuStudiesCode = StudentManager.GetStudentStudiesCode(aID);

            // In show-all mode a name row separates each student's details.
            if (m_ShowAllFlag)
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = CommunityManager.GetStudentFullName(aID, false);
                cell.CssClass = "name_cell";
                cell.ColumnSpan = 2;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }

            //-- fill details
            if (ConfigManager.GetShowYearLevel())
            {
                // Each detail row has a label cell and a right-aligned value cell; the same
                // two-cell layout repeats below.
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = "Student Year Level";
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = aStuYearLevel;
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }
            // House, form, tutor and studies-code rows need both their config switch and a
            // non-empty value.
            if (ConfigManager.GetShowHouse() && aStuHouse != "")
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = "Student House";
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = aStuHouse;
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }
            if (ConfigManager.GetShowForm() && aStuForm != "")
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = "Student Form";
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = aStuForm;
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }
            if (ConfigManager.GetShowTutor() && aStuTut != "")
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = "Tutor Group";
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = aStuTut;
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }
            if (ConfigManager.GetShowStudiesCode() && aStuStudiesCode != "")
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = "Studies Code";
                cell.CssClass = "res_ttl_cell";
                row.Cells.Add(cell);
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = aStuStudiesCode;
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }

            //-- photo
            if (ConfigManager.GetEnableMedia() && CommunityManager.GetCommunityPhoto(aID) != null)
            {

                // The photo needs media enabled and a non-null photo from CommunityManager. A
                // blank spacer row comes before the 150-pixel image, which is served by
                // showpic.ashx for this student ID.
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.ColumnSpan = 2;
                cell.Text = "&nbsp;";
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);

                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.ColumnSpan = 2;
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                System.Web.UI.WebControls.Image i = new System.Web.UI.WebControls.Image();
                i.ImageUrl = PageManager.FormatPortalUrl("showpic.ashx?id=" + aID.ToString());
                i.Width = System.Web.UI.WebControls.Unit.Pixel(150);
                cell.Controls.Add(i);
                row.Cells.Add(cell);
                tab_media.Rows.Add(row);
            }

            // spacer
            row = new System.Web.UI.WebControls.TableRow();
            // Always added, so consecutive students' details stay separated even when no other row
            // was written.
            cell = new System.Web.UI.WebControls.TableCell();
            cell.ColumnSpan = 2;
            cell.Text = "&nbsp;";
            row.Cells.Add(cell);
            tab_media.Rows.Add(row);
        }

        /// <summary>
        /// Sets the results caption, renders results for the current student (or every student in
        /// show-all mode), and shows a no-results message when the count returned is zero or
        /// negative.
        /// </summary>
        private void RenderResultsSection(int activeTabIndex)
        {
            System.Web.UI.WebControls.TableRow row;
            System.Web.UI.WebControls.TableCell cell;

            int iRecCount = 0;
            int iStuID = 0;

            string sStuNum = m_StudIDParam;

            // Passing a null student number to the caption lookup marks the all-students case.
            if (m_ShowAllFlag)
            {
                sStuNum = null;
            }
            // The caption lookup takes the recent-only choice as "1" or "0", along with the cn
            // query value and the session's file year and semester.
            string showRecentResults = GetShowRecentResultsOnly() ? "1" : "0";
            res_com.Text = AssessmentManager.GetResComCaption(showRecentResults, sStuNum,
                PageManager.GetQueryStringValue("cn"),
                SynComPortSessionManager.Model.CurrentFileYear,
                SynComPortSessionManager.Model.CurrentFileSemester);

            // The loop over every session student runs only when both conditions hold; otherwise
            // just the current student ID is rendered. The count is threaded through each call.
            if (m_StudIDParam == null && m_ShowAllFlag)
            {
                for (int i = 0; i < SynComPortSessionManager.Model.StudentRecordList.Count; i++)
                {
                    Renvivik.Model.StudentRecord stuRecord = SynComPortSessionManager.Model.StudentRecordList[i];
                    iRecCount = RenderResultForStudent(stuRecord.ID, iRecCount, activeTabIndex);
                }
            }
            else
            {
                iStuID = Convert.ToInt32(m_StudIDParam);
                iRecCount = RenderResultForStudent(iStuID, iRecCount, activeTabIndex);
            }

            // This replaces res_table with a fresh table holding the message and adds it to the
            // master results table.
            if (iRecCount <= 0)
            {
                res_table = new System.Web.UI.WebControls.Table();
                res_table.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                l.Text = "<span class='err_mes'>There are no results available</span>";
                // In recent-only mode the message names the student (the Given1 name) and gives
                // the last login date before today, formatted by RenvivikStringUtils.DateToString.
                if (GetShowRecentResultsOnly())
                {
                    DateTime lastLoginDate = LoginManager.GetLastLoginDateBeforeToday();
                    string lastLoginDateString = Utilities.RenvivikStringUtils.DateToString(lastLoginDate);
                    l.Text = $"<span class='err_mes'>There are no new results available for {CommunityManager.GetCommunityNameByID(SynComPortSessionManager.Model.CurrentStudentID, "Given1")} since your last visit on {lastLoginDateString}</span>";
                }

                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
                cell.Style.Add("padding", "5px");

                cell.Controls.Add(l);
                row.Cells.Add(cell);

                res_table.Rows.Add(row);

                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                cell.Controls.Add(res_table);
                row.Cells.Add(cell);
                resultMasterTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Renders one student's results into resultMasterTable, one master row per class, and
        /// returns a running count of rendered items. It returns -1 when the classes table was
        /// never loaded. The count is reset to 0 at each class heading, so the returned value
        /// covers the last class that rendered results plus later comments and markbooks.
        /// </summary>
        private int RenderResultForStudent(int aStuID, int aRecCount, int activeTabIndex)
        {
            System.Web.UI.WebControls.TableRow row;
            System.Web.UI.WebControls.TableCell cell;

            string aOverallComment = "";
            string dateString = "";

            // Holds the SubjectClassesSeq whose heading was last drawn, so each class heading and
            // overview is written once. The starting "-1" differs from the sequence strings
            // compared against it.
            string prevClassDesc = "-1";
            
            // Reloads the results table for this student, which also adds RubricRenderedFlag and
            // may widen m_ResultsColumns to 4.
            GetStudentResultsDataTable(aStuID);

            // The classes table is loaded earlier by RenderClassesSection; if it never ran for any
            // student the table is absent and -1 makes the caller show the no-results message.
            if (resultsDataSet.Tables.IndexOf("classes") == -1)
            {
                return -1;
            }

            //-- should we show marks ?
            System.Data.DataTable markbookDt = null;
            // Mode 0 turns the markbook off. Mode 1 shows marks beside results in their own table,
            // mode 2 shows them inside the results table, and mode 3 shows tabs.
            // resultTableDisplayMode is the mode actually used for this request.
            int markbookDisplayMode = ConfigManager.GetStudentResultMarkbookDispalyMode();
            int resultTableDisplayMode = markbookDisplayMode;
            string markbookDisplayText = ConfigManager.GetStudentResultMarkbookDispalyText();

            if (markbookDisplayMode > 0)
            {
                markbookDt = AssessmentManager.GetStudentAssessmentMarkbookTable(aStuID);
                // Mode 3 maps the active tab to a working mode: tab 0 gives 0 (results only) and
                // tab 1 gives 4 (markbook only). Any other tab index leaves it at 3, which renders
                // results and no markbook.
                if (resultTableDisplayMode == 3)
                {
                    this.pageContolTabs.Visible = true;
                    this.pageContolTabs.TabPages[1].Text = markbookDisplayText;
                    if (activeTabIndex == 0)
                    {
                        resultTableDisplayMode = 0;
                    }
                    else if (activeTabIndex == 1)
                    {
                        resultTableDisplayMode = 4;
                    }
                }
                else
                {
                    this.pageContolTabs.Visible = false;
                }
                // In markbook-only mode the section heading takes the configured markbook text
                // instead of the results heading.
                if (resultTableDisplayMode == 4)
                {
                    label2.InnerText = markbookDisplayText;
                }
            }
            row = new System.Web.UI.WebControls.TableRow();
            cell = new System.Web.UI.WebControls.TableCell();
            // Looks up the student's external name in the session contacts list by student ID.
            cell.Text = SynComPortSessionManager.Model.CommunityPortalContactsList[aStuID].NameExternal;
            cell.CssClass = "name_cell";
            // In side-by-side mode the name spans both the results cell and the markbook cell of
            // the master rows below.
            if (resultTableDisplayMode == 1)
            {
                cell.ColumnSpan = 2;
            }
            row.Cells.Add(cell);
            resultMasterTable.Rows.Add(row);

            DataTable classes = resultsDataSet.Tables["classes"];
            // Every class gets a master row wrapping a fresh res_table, even when nothing is
            // rendered into it.
            for (int j = 0; j < classes.Rows.Count; j++)
            {
                // spans the entire width of the student's results
                System.Web.UI.WebControls.Table markbook = null;
                System.Web.UI.WebControls.TableRow resultMasterRow = new System.Web.UI.WebControls.TableRow();
                System.Web.UI.WebControls.TableCell resultMasterCell = new System.Web.UI.WebControls.TableCell();
                resultMasterCell.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                // A new res_table per class; RenderResultClassDescRow,
                // RenderAssessmentOverviewRow, RenderOverallComment and AddBlankLine all write
                // into this instance.
                res_table = new System.Web.UI.WebControls.Table();
                res_table.Width = System.Web.UI.WebControls.Unit.Percentage(100);

                string classSeq = classes.Rows[j]["SubjectClassesSeq"].ToString();
                string thisClassDesc = AssessmentManager.GetClassDesc(Convert.ToInt32(classSeq), true);
                // Classes with an empty SubjectClassesSeq render no content but still get an empty
                // master row.
                if (!string.IsNullOrEmpty(classSeq)) //SubjectClassesSeq
                {
                    
                    // With no scs parameter every class is rendered; with one, only the class
                    // whose sequence text matches it.
                    if (string.IsNullOrEmpty(m_SubjectClassSeqParam) || m_SubjectClassSeqParam == classSeq)
                    {
                        string overview = classes.Rows[j]["SubjectAssessmentOverview"].ToString();
                        bool renderedClassResults = false;
                        System.Data.DataTable resultsDt = resultsDataSet.Tables["results"];
                        // The results table is scanned in full for each class, picking out rows
                        // with this class's SubjectClassesSeq, so row order within a class is the
                        // order of the results table.
                        int rows = resultsDt.Rows.Count;
                        for (int i = 0; i < rows; i++)
                        {
                            System.Data.DataRow resultRow = resultsDt.Rows[i];
                            if (resultRow["SubjectClassesSeq"].ToString() == classSeq)
                            {
                                // In recent-only mode, once the count for this class reaches the
                                // configured recent counter, the next non-COMMENT row ends the
                                // scan for this class. For example, with a counter of 5, the sixth
                                // counted row stops it. COMMENT rows never trigger the stop.
                                if (m_StudIDParam != null && GetShowRecentResultsOnly() && aRecCount == ConfigManager.GetRecentCounter() && resultRow["AreaResultType"].ToString().ToUpper() != "COMMENT")
                                {
                                    break;
                                }

                                // The heading and overview are drawn at the first matching row of
                                // a class, before the display-mode check, so in markbook-only mode
                                // the class heading still appears. renderedClassResults then lets
                                // the markbook render below.
                                if (prevClassDesc != classSeq)
                                {
                                    RenderResultClassDescRow(thisClassDesc);
                                    prevClassDesc = classSeq;

                                    RenderAssessmentOverviewRow(overview);
                                    renderedClassResults = true;
                                    aRecCount = 0;
                                }
                                // Mode 4 skips every result row and leaves only headings, overall
                                // comments and the markbook.
                                if (resultTableDisplayMode != 4) // 4 - show markbook display only.
                                {
                                    string commPortalMeaning = resultRow["CommPortalMeaning"].ToString().ToUpper();
                                    var synergyMeaning = resultRow["SynergyMeaning"].ToString().ToUpper();
                                    // HEADING rows add a blank line, a full-width heading, and an
                                    // overview row only when AreaOverview is not empty. They do
                                    // not change the count.
                                    if (synergyMeaning == "HEADING")
                                    {
                                        AddBlankLine();
                                        row = new System.Web.UI.WebControls.TableRow();
                                        cell = new System.Web.UI.WebControls.TableCell();
                                        cell.Text = resultRow["AreaHeading"].ToString();
                                        cell.CssClass = "hdr_cell";
                                        cell.ColumnSpan = m_ResultsColumns;
                                        row.Cells.Add(cell);
                                        res_table.Rows.Add(row);

                                        row = new System.Web.UI.WebControls.TableRow();
                                        cell = new System.Web.UI.WebControls.TableCell();
                                        string areaOverview = resultRow["AreaOverview"].ToString();
                                        if (areaOverview == "")
                                        {
                                            cell.Text = "";
                                        }
                                        else
                                        {
                                            cell.Text = areaOverview;
                                        }
                                        cell.CssClass = "desc_cell";
                                        cell.ColumnSpan = m_ResultsColumns;
                                        row.Cells.Add(cell);
                                        if (cell.Text != "")
                                        {
                                            res_table.Rows.Add(row);
                                        }
                                    }
                                    else if (commPortalMeaning == "RUBRIC" || commPortalMeaning == "RUBRIC+COMMENT")
                                    {
                                        bool rubricRenderedFlag;
                                        // A flag that is DBNull gives "" and fails TryParse, so
                                        // the rubric renders. Rows already drawn as part of an
                                        // earlier rubric block read "True" and are skipped, which
                                        // prevents duplicates because the outer loop still visits
                                        // them.
                                        if (!(bool.TryParse(resultRow["RubricRenderedFlag"].ToString(), out rubricRenderedFlag) && rubricRenderedFlag))
                                        {
                                            bool renderTopicComment = false;
                                            // Looks ahead from the current row through the rest of
                                            // the table for any RUBRIC+COMMENT row of this class.
                                            // If one exists, the whole rubric gets a Topic Comment
                                            // column.
                                            for (int j2 = i; j2 < rows; j2++)
                                            {
                                                System.Data.DataRow resultRow2 = resultsDt.Rows[j2];
                                                if (resultRow2["SubjectClassesSeq"].ToString() == classSeq && resultRow2["CommPortalMeaning"].ToString().ToUpper() == "RUBRIC+COMMENT")
                                                {
                                                    renderTopicComment = true;
                                                    break;
                                                }
                                            }
                                            AddBlankLine();
                                            row = new System.Web.UI.WebControls.TableRow();
                                            cell = new System.Web.UI.WebControls.TableCell();
                                            cell.CssClass = "&nbsp;";
                                            cell.CssClass = "blnk_lft_cell";
                                            cell.Text = string.Empty;
                                            row.Cells.Add(cell);

                                            cell = new System.Web.UI.WebControls.TableCell();
                                            // The rubric sits in the cell to the right of a blank
                                            // indent cell, so it spans one column fewer than the
                                            // result rows.
                                            cell.ColumnSpan = m_ResultsColumns - 1;
                                            var rubricTable = new System.Web.UI.WebControls.Table();
                                            rubricTable.CssClass = "rubric_tab";
                                            rubricTable.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                                            rubricTable.CellPadding = 0;
                                            rubricTable.CellSpacing = 0;
                                            // Each mask row is a column of the rubric, labelled by
                                            // its MaskDescription, for the area's result type.
                                            DataTable maskTable = LookupTableManager.GetluReportResultTypeMaskExpanded(resultRow["AreaResultType"].ToString());
                                            System.Web.UI.WebControls.TableRow rubricRow = new System.Web.UI.WebControls.TableRow();
                                            System.Web.UI.WebControls.TableCell rubricCell;
                                            // Column 0 holds area headings and columns 1..n the
                                            // masks. Column 1 is dropped when its description is
                                            // empty; for example, masks "", "A", "B" give the
                                            // headers blank, A, B.
                                            int maskColCount = maskTable.Rows.Count + 1;
                                            for (int k = 0; k < maskColCount; k++)
                                            {
                                                rubricCell = new System.Web.UI.WebControls.TableCell();
                                                rubricCell.CssClass = "rubric_hdr_cell";
                                                string maskDesc = string.Empty;
                                                if (k > 0)
                                                {
                                                    maskDesc = maskTable.Rows[k - 1]["MaskDescription"].ToString();
                                                    rubricCell.Text = maskDesc;
                                                }
                                                else
                                                {
                                                    rubricCell.Text = "&nbsp;";
                                                }
                                                // The same column-1 rule is applied to the body rows
                                                // below, so headers and cells stay aligned.
                                                if (k != 1 || !string.IsNullOrEmpty(maskDesc))
                                                {
                                                    rubricRow.Cells.Add(rubricCell);
                                                }
                                            }
                                            // The extra header is added once, after the mask
                                            // columns, when any row in this class has a topic
                                            // comment.
                                            if (renderTopicComment)
                                            {
                                                rubricCell = new System.Web.UI.WebControls.TableCell();
                                                rubricCell.CssClass = "rubric_hdr_cell";
                                                rubricCell.Text = "Topic Comment";
                                                rubricRow.Cells.Add(rubricCell);
                                            }

                                            rubricTable.Rows.Add(rubricRow);
                                            // Consumes the run of consecutive rubric rows of this
                                            // class from the current row onward. Rows of other
                                            // classes are passed over; the first non-rubric row of
                                            // this class ends the run.
                                            for (int j2 = i; j2 < rows; j2++)
                                            {
                                                System.Data.DataRow resultRow2 = resultsDataSet.Tables["results"].Rows[j2];
                                                if (resultRow2["SubjectClassesSeq"].ToString() == classSeq)
                                                {
                                                    string commPortalMeaning2 = resultRow2["CommPortalMeaning"].ToString().ToUpper();
                                                    string resultDesc = resultRow2["ResultDescription"].ToString();
                                                    // Ends the block at the first row of this class that
                                                    // is not a rubric row. Later rubric rows start their
                                                    // own block when the outer loop reaches them.
                                                    if (commPortalMeaning2 != "RUBRIC" && commPortalMeaning2 != "RUBRIC+COMMENT")
                                                    {
                                                        break;
                                                    }

                                                    rubricRow = new System.Web.UI.WebControls.TableRow();
                                                    int rubricColCount = maskTable.Rows.Count + 1;
                                                    for (int k = 0; k < rubricColCount; k++)
                                                    {
                                                        rubricCell = new System.Web.UI.WebControls.TableCell();
                                                        rubricCell.CssClass = "rubric_cell";
                                                        string maskDesc = string.Empty;
                                                        if (k == 0)
                                                        {
                                                            rubricCell.Text = resultRow2["AreaHeading"].ToString();
                                                        }
                                                        else
                                                        {
                                                            maskDesc = maskTable.Rows[k - 1]["MaskDescription"].ToString();
                                                            // A tick marks the column whose mask description
                                                            // equals the result text; empty results tick
                                                            // nothing.
                                                            if (resultDesc == maskDesc && !string.IsNullOrEmpty(resultDesc))
                                                            {
                                                                rubricCell.Text = Renvivik.CalnoNor.Manager.VisualManager.GetTickImageUrl();
                                                            }
                                                            else
                                                            {
                                                                rubricCell.Text = "&nbsp;";
                                                            }
                                                        }
                                                        // Applies the same column-1 rule as the header so
                                                        // body cells line up with their headers.
                                                        if (k != 1 || !string.IsNullOrEmpty(maskDesc))
                                                        {
                                                            rubricRow.Cells.Add(rubricCell);
                                                        }
                                                    }

                                                    string topicComment = resultRow2["TopicComment"].ToString();
                                                    // With the extra column present, RUBRIC rows get a
                                                    // blank styled cell, so every row has the same
                                                    // number of cells.
                                                    if (renderTopicComment)
                                                    {
                                                        rubricCell = new System.Web.UI.WebControls.TableCell();
                                                        if (commPortalMeaning2 == "RUBRIC+COMMENT")
                                                        {
                                                            rubricCell.Text = topicComment;
                                                            rubricCell.CssClass = "rubric_cell";
                                                        }
                                                        else
                                                        {
                                                            rubricCell.Text = "&nbsp;";
                                                            rubricCell.CssClass = "rubric_noTopicComment_cell";
                                                        }
                                                        rubricRow.Cells.Add(rubricCell);
                                                    }

                                                    // Rows with neither a result nor a topic comment are
                                                    // left out of the table but are still flagged and
                                                    // counted below.
                                                    if (!string.IsNullOrEmpty(resultDesc) || !string.IsNullOrEmpty(topicComment))
                                                    {
                                                        rubricTable.Rows.Add(rubricRow);
                                                    }

                                                    // Writes to the DataSet's copy of the results table,
                                                    // so the outer loop skips this row when it reaches
                                                    // it.
                                                    resultRow2["RubricRenderedFlag"] = true;
                                                    aRecCount++;
                                                }
                                            }

                                            // Only the header row means no body rows qualified, so
                                            // nothing is added and the rubric disappears.
                                            if (rubricTable.Rows.Count > 1)
                                            {
                                                cell.Controls.Add(rubricTable);
                                                row.Cells.Add(cell);
                                                res_table.Rows.Add(row);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Ordinary result row: blank indent cell, area text with
                                        // optional comment, result, and date. Topic comments
                                        // appear only when enabled and non-empty.
                                        row = new System.Web.UI.WebControls.TableRow();
                                        cell = new System.Web.UI.WebControls.TableCell();
                                        cell.Text = "&nbsp;";
                                        cell.CssClass = "blnk_lft_cell";
                                        row.Cells.Add(cell);

                                        cell = new System.Web.UI.WebControls.TableCell();
                                        // Fills the configured template; for example,
                                        // "{AreaHeading}: {AreaOverview}" with Essay and Term 1
                                        // gives "Essay: Term 1".
                                        string areaHeadingOverview = ConfigManager.GetAssessmentAreaOverviewFormat()
                                            .Replace("{AreaHeading}", resultRow["AreaHeading"].ToString())
                                            .Replace("{AreaOverview}", resultRow["AreaOverview"].ToString());
                                        // The comment is normalised before the empty check, so
                                        // that check and the one that decides whether the row is
                                        // shown both use the normalised text.
                                        string topicComment = Utilities.RenvivikStringUtils.NormalizeText(resultRow["TopicComment"].ToString());
                                        if (ConfigManager.GetShowTopicComment() && topicComment != "")
                                        {
                                            // Auto-comment meanings pass the text through the
                                            // comment bank with the student ID before display.
                                            if (commPortalMeaning == "RESULT+AUTOCOMMENT" || commPortalMeaning == "AUTOCOMMENT")
                                            {
                                                // do auto comments thing
                                                topicComment = CommentBankManager.SubstituteComment(topicComment, aStuID);
                                            }
                                            cell.Text = string.Format("{0}<br><div class='comnt_txt'>{1}</div>", areaHeadingOverview, topicComment);
                                        }
                                        else
                                        {
                                            cell.Text = areaHeadingOverview;
                                        }
                                        cell.CssClass = "res_ttl_cell";
                                        row.Cells.Add(cell);

                                        string result = resultRow["ResultDescription"].ToString();
                                        string resultType = resultRow["AreaResultType"].ToString();
                                        cell = new System.Web.UI.WebControls.TableCell();
                                        cell.Text = result;
                                        cell.CssClass = "res_grd_cell";
                                        row.Cells.Add(cell);

                                        cell = new System.Web.UI.WebControls.TableCell();
                                        string resultDateString = resultRow["ResultDateString"].ToString();
                                        // A non-empty date is shown after two leading spaces; a
                                        // missing date gives an empty cell.
                                        cell.Text = string.IsNullOrEmpty(resultDateString) ? "" : "  " + resultDateString;
                                        cell.CssClass = "res_date_cell";
                                        row.Cells.Add(cell);

                                        // A row with no result and no comment is shown only when
                                        // the config always shows assessment areas. Only shown
                                        // rows whose type is not HEADING or COMMENT increase the
                                        // count.
                                        if (ConfigManager.GetShowAlwaysAssessmentArea() || !string.IsNullOrEmpty(result) || !string.IsNullOrEmpty(topicComment))
                                        {
                                            res_table.Rows.Add(row);
                                            if (resultType.ToUpper() != "HEADING" & resultType.ToUpper() != "COMMENT")
                                            {
                                                aRecCount++; // needs to be here for rubric count
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Reset before each class so a comment from a previous class cannot carry
                        // over into this one.
                        aOverallComment = "";
                        dateString = "";
                        GetSAROverallCommentAndModifiedDate(aStuID, Convert.ToInt32(classSeq), ref aOverallComment, ref dateString);
                        if (!string.IsNullOrEmpty(aOverallComment))
                        {
                            // A class with an overall comment but no result rows still gets its
                            // heading and overview here. renderedClassResults stays false, so no
                            // markbook follows.
                            if (prevClassDesc != classSeq)
                            {
                                RenderResultClassDescRow(thisClassDesc);
                                prevClassDesc = classSeq;
                                RenderAssessmentOverviewRow(overview);
                            }
                            RenderOverallComment(aOverallComment, dateString);
                            aRecCount++;
                        }

                        // Markbook output and the closing blank line need at least one result row
                        // rendered for this class. The blank line is skipped when an overall
                        // comment already ends the block.
                        if (renderedClassResults)
                        {
                            if (string.IsNullOrEmpty(aOverallComment))
                            {
                                AddBlankLine();
                            }
                            // markbookDt is loaded only for non-zero markbook modes.
                            if (markbookDt != null)
                            {
                                // Only working modes 1, 2 and 4 render marks; 0 and the unmapped 3
                                // skip them.
                                if (resultTableDisplayMode == 1 || resultTableDisplayMode == 2 || resultTableDisplayMode == 4) // 4 - show markbook display only.
                                {
                                    DataView dv = markbookDt.DefaultView;
                                    // The filter is set on the shared DefaultView for each class
                                    // and copied out with ToTable. For example, classSeq 57 gives
                                    // "SubjectClassesSeq = 57".
                                    dv.RowFilter = string.Format("SubjectClassesSeq = {0}", classSeq); //query example = "id = 10"
                                    DataTable markbookDtr = dv.ToTable();

                                    // Side-by-side mode builds a separate 225-pixel table, which
                                    // later goes in a second cell of the master row. Modes 2 and 4
                                    // point markbook at res_table, so marks follow the results in
                                    // the same table.
                                    if (resultTableDisplayMode == 1)
                                    {
                                        markbook = new System.Web.UI.WebControls.Table();
                                        markbook.Width = System.Web.UI.WebControls.Unit.Pixel(225);
                                    }
                                    else if (resultTableDisplayMode == 2 || resultTableDisplayMode == 4) // results and marks OR markbook only
                                    {
                                        markbook = res_table;
                                    }

                                    // With no marks for this class nothing is added and the count
                                    // is unchanged, although a mode-1 markbook table still exists
                                    // and gets its empty cell later.
                                    if (markbookDtr.Rows.Count > 0)
                                    {
                                        System.Web.UI.WebControls.TableRow markbookRow;
                                        System.Web.UI.WebControls.TableCell markBookCell;

                                        // markbook side-by-side with results only include headings
                                        // or if it's in its own tab.
                                        if (resultTableDisplayMode != 4)
                                        {
                                            // Add the results heading ABOVE the table
                                            markbookRow = new System.Web.UI.WebControls.TableRow();
                                            markBookCell = new System.Web.UI.WebControls.TableCell();
                                            // Side-by-side headings include the class description
                                            // because the markbook sits in its own column; in mode
                                            // 2 the class heading is already above.
                                            if (resultTableDisplayMode == 1) // results and marks side by side
                                            {
                                                markBookCell.Text = string.Format("{0} results - {1}", markbookDisplayText, thisClassDesc);
                                            }
                                            else
                                            {
                                                markBookCell.Text = string.Format("{0} results", markbookDisplayText);
                                            }
                                            markBookCell.CssClass = "markbook_heading_cell";
                                            markBookCell.ColumnSpan = m_ResultsColumns;
                                            markbookRow.Cells.Add(markBookCell);
                                            markbook.Rows.Add(markbookRow);
                                        }

                                        // If any of the three extra columns is enabled, marks go
                                        // into a bordered grid; otherwise they are laid out like
                                        // ordinary result rows.
                                        bool showResultTypeFlag = ConfigManager.GetStudentResultsMaintMarkbookShowResultTypeFlag();
                                        bool showMarkOutOfFlag = ConfigManager.GetStudentResultsMaintMarkbookShowMarkOutOfFlag();
                                        bool showWeightingFlag = ConfigManager.GetStudentResultsMaintMarkbookShowWeightingFlag();

                                        if (showResultTypeFlag || showMarkOutOfFlag || showWeightingFlag)
                                        {
                                            // Counts the grid columns for the comment row span:
                                            // heading, the enabled extras, then Result. With all
                                            // three extras on it reaches 5.
                                            int markBookColCount = 1;
                                            var markbookTable = new System.Web.UI.WebControls.Table();
                                            markbookTable.CssClass = "rubric_tab";
                                            markbookTable.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                                            markbookTable.CellPadding = 0;
                                            markbookTable.CellSpacing = 0;

                                            markbookRow = new System.Web.UI.WebControls.TableRow();
                                            markBookCell = new System.Web.UI.WebControls.TableCell();
                                            markBookCell.CssClass = "rubric_hdr_cell";
                                            markBookCell.Text = string.Empty;
                                            markbookRow.Cells.Add(markBookCell);

                                            if (showResultTypeFlag)
                                            {
                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.CssClass = "rubric_hdr_cell";
                                                markBookCell.Text = "Result Type";
                                                markbookRow.Cells.Add(markBookCell);
                                                markBookColCount++;
                                            }

                                            if (showMarkOutOfFlag)
                                            {
                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.CssClass = "rubric_hdr_cell";
                                                markBookCell.Text = "Mark Out of";
                                                markbookRow.Cells.Add(markBookCell);
                                                markBookColCount++;
                                            }

                                            if (showWeightingFlag)
                                            {
                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.CssClass = "rubric_hdr_cell";
                                                markBookCell.Text = "Weighting";
                                                markbookRow.Cells.Add(markBookCell);
                                                markBookColCount++;
                                            }

                                            // The Result column is always last, after the optional
                                            // columns in a fixed order.
                                            markBookCell = new System.Web.UI.WebControls.TableCell();
                                            markBookCell.CssClass = "rubric_hdr_cell";
                                            markBookCell.Text = "Result";
                                            markbookRow.Cells.Add(markBookCell);
                                            markBookColCount++;

                                            markbookTable.Rows.Add(markbookRow);

                                            foreach (DataRow markbookDtrRow in markbookDtr.Rows)
                                            {
                                                string mark = markbookDtrRow["Result"].ToString();
                                                string mbTopicComment = markbookDtrRow["TopicComment"].ToString();
                                                string heading = markbookDtrRow["Heading"].ToString();

                                                markbookRow = new System.Web.UI.WebControls.TableRow();
                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.CssClass = "rubric_cell";
                                                markBookCell.Text = heading;
                                                markbookRow.Cells.Add(markBookCell);

                                                if (showResultTypeFlag)
                                                {
                                                    markBookCell = new System.Web.UI.WebControls.TableCell();
                                                    markBookCell.CssClass = "rubric_cell";
                                                    markBookCell.Text = markbookDtrRow["ResultType"].ToString();
                                                    markbookRow.Cells.Add(markBookCell);
                                                }

                                                if (showMarkOutOfFlag)
                                                {
                                                    markBookCell = new System.Web.UI.WebControls.TableCell();
                                                    markBookCell.CssClass = "rubric_cell";
                                                    markBookCell.Text = markbookDtrRow["MarkOutof"].ToString();
                                                    markbookRow.Cells.Add(markBookCell);
                                                }

                                                if (showWeightingFlag)
                                                {
                                                    markBookCell = new System.Web.UI.WebControls.TableCell();
                                                    markBookCell.CssClass = "rubric_cell";
                                                    markBookCell.Text = markbookDtrRow["WeightingFactor"].ToString();
                                                    markbookRow.Cells.Add(markBookCell);
                                                }

                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.CssClass = "rubric_cell";
                                                markBookCell.Text = markbookDtrRow["Result"].ToString();
                                                markbookRow.Cells.Add(markBookCell);

                                                markbookTable.Rows.Add(markbookRow);
                                                // A topic comment gets its own row under the mark,
                                                // spanning every grid column.
                                                if (ConfigManager.GetShowTopicComment() && !string.IsNullOrEmpty(mbTopicComment))
                                                {
                                                    markbookRow = new System.Web.UI.WebControls.TableRow();
                                                    markBookCell = new System.Web.UI.WebControls.TableCell();
                                                    markBookCell.CssClass = "rubric_cell";
                                                    markBookCell.ColumnSpan = markBookColCount;
                                                    markBookCell.Text = string.Format("<div class='comnt_txt'>{0}</div>", Utilities.RenvivikStringUtils.NormalizeText(mbTopicComment));
                                                    markbookRow.Cells.Add(markBookCell);
                                                    markbookTable.Rows.Add(markbookRow);
                                                }
                                            }
                                            markbookRow = new System.Web.UI.WebControls.TableRow();
                                            // Modes 2 and 4 add a blank indent cell to match the
                                            // result rows in res_table. Mode 1 does not, because
                                            // its markbook table stands alone.
                                            if (resultTableDisplayMode != 1) // results and marks OR markbook only
                                            {
                                                markBookCell = new System.Web.UI.WebControls.TableCell();
                                                markBookCell.Text = "&nbsp;";
                                                markBookCell.CssClass = "blnk_lft_cell";
                                                markbookRow.Cells.Add(markBookCell);
                                            }
                                            markBookCell = new System.Web.UI.WebControls.TableCell();
                                            markBookCell.Controls.Add(markbookTable);
                                            // Spans one column fewer than the result layout,
                                            // leaving room for the indent cell.
                                            markBookCell.ColumnSpan = m_ResultsColumns - 1;
                                            markbookRow.Cells.Add(markBookCell);
                                            markbook.Rows.Add(markbookRow);
                                        }
                                        else
                                        {
                                            // Without extra columns each mark becomes an indented
                                            // row in the result layout: heading with optional
                                            // comment, mark, and date.
                                            foreach (DataRow markbookDtrRow in markbookDtr.Rows)
                                            {
                                                string mark = markbookDtrRow["Result"].ToString();
                                                string mbTopicComment = markbookDtrRow["TopicComment"].ToString();
                                                string heading = markbookDtrRow["Heading"].ToString();

                                                var markbookSubRow = new System.Web.UI.WebControls.TableRow();
                                                // As with the grid, the indent cell is added only
                                                // when the marks share res_table.
                                                if (resultTableDisplayMode != 1)
                                                {
                                                    var subCell = new System.Web.UI.WebControls.TableCell();
                                                    subCell.Text = "&nbsp;";
                                                    subCell.CssClass = "blnk_lft_cell";
                                                    markbookSubRow.Cells.Add(subCell);
                                                }
                                                var markBookSubCell = new System.Web.UI.WebControls.TableCell();
                                                markBookSubCell.Text = heading;
                                                markBookSubCell.CssClass = "res_ttl_cell";

                                                if (ConfigManager.GetShowTopicComment() && !string.IsNullOrEmpty(mbTopicComment))
                                                {
                                                    markBookSubCell.Text = string.Format("{0}<br><div class='comnt_txt'>{1}</div>", heading, Utilities.RenvivikStringUtils.NormalizeText(mbTopicComment));
                                                }

                                                markbookSubRow.Cells.Add(markBookSubCell);
                                                markBookSubCell = new System.Web.UI.WebControls.TableCell();
                                                markBookSubCell.Text = mark;
                                                markBookSubCell.CssClass = "res_grd_cell";

                                                markbookSubRow.Cells.Add(markBookSubCell);
                                                markBookSubCell = new System.Web.UI.WebControls.TableCell();
                                                markBookSubCell.Text = markbookDtrRow["ResultDateString"].ToString();
                                                markBookSubCell.CssClass = "res_date_cell";
                                                markbookSubRow.Cells.Add(markBookSubCell);

                                                markbook.Rows.Add(markbookSubRow);
                                            }
                                        }
                                        // A class with at least one mark adds one to the count,
                                        // however many marks it has.
                                        aRecCount++;
                                    }
                                }
                            }
                        }
                    }
                }
                // The class's res_table goes in the first cell of the master row, aligned to the
                // top so it lines up with a markbook beside it.
                resultMasterCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                resultMasterCell.Controls.Add(res_table);
                resultMasterRow.Cells.Add(resultMasterCell);

                // Only side-by-side mode adds a second cell; in other modes markbook is res_table
                // or null and is already part of the first cell.
                if (markbookDt != null && markbook != null && resultTableDisplayMode == 1)
                {
                    System.Web.UI.WebControls.TableCell rightSideCell = new System.Web.UI.WebControls.TableCell();
                    rightSideCell.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
                    rightSideCell.Controls.Add(markbook);
                    resultMasterRow.Cells.Add(rightSideCell);
                }
                resultMasterTable.Rows.Add(resultMasterRow);
            }
            return aRecCount;
        }

        /// <summary>
        /// Adds a full-width overview row to the current res_table, only when overviews are enabled
        /// and the text is non-empty.
        /// </summary>
        private void RenderAssessmentOverviewRow(string assessmentOverview)
        {
            if (ConfigManager.GetShowOverview() && !string.IsNullOrEmpty(assessmentOverview))
            {
                System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
                System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
                cell.Text = assessmentOverview;
                cell.CssClass = "class_overview_cell";
                cell.ColumnSpan = m_ResultsColumns;
                row.Cells.Add(cell);
                res_table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds the full-width class heading row to the current res_table.
        /// </summary>
        private void RenderResultClassDescRow(string subjectClassDescription)
        {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.Text = subjectClassDescription;
            cell.CssClass = "class_cell";
            cell.ColumnSpan = m_ResultsColumns;
            row.Cells.Add(cell);
            res_table.Rows.Add(row);
        }

        /// <summary>
        /// Adds a full-width, left-aligned row to the current res_table with the normalised overall
        /// comment inside an overall_comm div.
        /// </summary>
        private void RenderOverallComment(string aOverallComment, string aOverallCommentModifiedDateString)
        {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.Text = "<div class=overall_comm>" + Utilities.RenvivikStringUtils.NormalizeText(aOverallComment) + "</div>";
            cell.CssClass = "overall_comm_cell";
            cell.ColumnSpan = m_ResultsColumns;
            cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            row.Cells.Add(cell);
            res_table.Rows.Add(row);
        }

        /// <summary>
        /// Adds one right-aligned row per staff member of the class to cla_table, with the name
        /// and, depending on the email mode, a mail link.
        /// </summary>
        private void RenderClassStaff(string aClassCode, string aClassCampus, string aFileType)
        {
            System.Web.UI.WebControls.TableRow row;
            System.Web.UI.WebControls.TableCell cell;

            DataTable dt = AssessmentManager.GetStudentAssessmentClassStaffTable(aClassCampus, aClassCode, aFileType);

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                row = new System.Web.UI.WebControls.TableRow();
                cell = new System.Web.UI.WebControls.TableCell();
                System.Web.UI.WebControls.Literal l = new System.Web.UI.WebControls.Literal();
                string mailIcon = "";
                // Single quotes in the name become "!" before it goes into the link query string,
                // and the address is passed encrypted to the portal mail page.
                string mailTo = dt.Rows[j]["MailNamePrimary"].ToString();
                string mailAddress = Utilities.RenvivikEncryptUtils.Encrypt(dt.Rows[j]["OccupEmail"].ToString());
                mailTo = mailTo.Replace("'", "!");

                // A mail icon is considered only when the staff member has an email address.
                if (!dt.Rows[j]["OccupEmail"].ToString().IIsNullOrEmpty(true))
                {
                    // Portal mail modes link to email.aspx with the results tab number, the name
                    // and the encrypted address; direct-email mode uses a mailto link with the
                    // plain address.
                    if (ConfigManager.GetEmailMode().IIsIn((int)ConfigEmailMode.portalMailOn, (int)ConfigEmailMode.portalMailAndDirectEmail))
                    {
                        mailIcon = "<a href=" + PageManager.FormatPortalUrl("'email.aspx?ss=" + Extensions.ObjectX.IToString((int)PortalGlobal.PortalTabsEnum.Results, "10") + "&tn=" + mailTo + "&te=" + mailAddress) + "' class='emailPageIcon'><img src='images/mailgif.gif' border=0></a>&nbsp;";
                    }
                    else if (ConfigManager.GetEmailMode() == (int)ConfigEmailMode.directEmailOn)
                    {
                        mailIcon = "<a href='mailto:" + dt.Rows[j]["OccupEmail"].ToString() + "'><img src='images/mailgif.gif' border=0></a>&nbsp;";
                    }

                    // Disabling student email removes any icon built above, whatever the email
                    // mode.
                    if (!ConfigManager.GetEnableStuEmail())
                    {
                        mailIcon = "";
                    }
                }
                l.Text = mailIcon + "<span class='gray_lbl'>" + dt.Rows[j]["MailNamePrimary"].ToString() + "</span>";
                cell.Controls.Add(l);
                cell.CssClass = "res_ttl_cell";
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                cell.ColumnSpan = 2;
                row.Cells.Add(cell);

                cla_table.Rows.Add(row);
            }

        }

        /// <summary>
        /// Adds an empty full-width row to the current res_table to space out blocks.
        /// </summary>
        private void AddBlankLine()
        {
            System.Web.UI.WebControls.TableRow row = new System.Web.UI.WebControls.TableRow();
            System.Web.UI.WebControls.TableCell cell = new System.Web.UI.WebControls.TableCell();
            cell.Text = "&nbsp;";
            cell.ColumnSpan = m_ResultsColumns;
            row.Cells.Add(cell);
            res_table.Rows.Add(row);
        }

        /// <summary>
        /// Loads the report lists shown before and after the class list. The flag picks the
        /// post-report list when true. Adding a second table with the same name to the DataSet
        /// throws, so this runs once per request.
        /// </summary>
        private void GetPreAndPostRepDataTables()
        {
            DataTable dt = AssessmentManager.GetluYearLevelStudentReportsExtraDataTable(Convert.ToInt32(m_StudIDParam), false);
            dt.TableName = "prereports";
            resultsDataSet.Tables.Add(dt);

            dt = AssessmentManager.GetluYearLevelStudentReportsExtraDataTable(Convert.ToInt32(m_StudIDParam), true);
            dt.TableName = "postreports";
            resultsDataSet.Tables.Add(dt);

        }

        /// <summary>
        /// Removes any earlier classes table first, so each student's list replaces the previous
        /// one and the name stays unique.
        /// </summary>
        private void GetClassesDataTable(int aID)
        {
            if (resultsDataSet.Tables.IndexOf("classes") > -1)
            {
                resultsDataSet.Tables.Remove("classes");
            }

            DataTable dt = AssessmentManager.GetStudentAssessmentClassesTable(Convert.ToInt32(aID));
            dt.TableName = "classes";
            resultsDataSet.Tables.Add(dt);
        }

        /// <summary>
        /// Replaces the results table for a student using the cc and cn query values and the
        /// recent-only choice. It also sets the toggle buttons and the column count.
        /// </summary>
        private void GetStudentResultsDataTable(int stuID)
        {

            if (resultsDataSet.Tables["results"] != null)
            {
                resultsDataSet.Tables.Remove("results");
            }

            bool markFoundFlag = false;
            // When result dates are used, the recent-only view offers Show All and the full view
            // offers Most Recent.
            bool showRecentResultsOnly = GetShowRecentResultsOnly();
            if (ConfigManager.GetUseResultDates())
            {
                if (showRecentResultsOnly)
                {
                    showMostRecentButton.Visible = false;
                    showAllResultsButton.Visible = true;
                }
                else
                {
                    showMostRecentButton.Visible = true;
                    showAllResultsButton.Visible = false;
                }
            }

            // markFoundFlag is passed by reference; when the lookup sets it, the layout gains a
            // fourth column.
            DataTable dt = AssessmentManager.GetStudentAssessmentResultsTable(Convert.ToInt32(stuID), PageManager.GetQueryStringValue("cc"), PageManager.GetQueryStringValue("cn"), showRecentResultsOnly, ref markFoundFlag);
            // Ensures the rubric tracking column exists before copying, so the copy always has it.
            if (!dt.Columns.Contains("RubricRenderedFlag"))
            {
                dt.Columns.Add("RubricRenderedFlag", typeof(bool));
            }

            dt.TableName = "results";
            // Adding a copy means the flags written during rubric rendering change the DataSet's
            // table, not the table the manager returned.
            resultsDataSet.Tables.Add(dt.Copy());

            // Once widened to 4 columns it stays at 4 for later students in the same request.
            if (markFoundFlag)
            {
                m_ResultsColumns = 4;
            }
        }

        /// <summary>
        /// Page_Load has already run in this postback, so the tabs' visibility reflects this
        /// request. The active tab is kept in the redirect to the recent-only view.
        /// </summary>
        protected void showMostRecentButton_Click(object sender, EventArgs e)
        {
            string tabIndexArg = string.Empty;
            if (pageContolTabs.Visible)
            {
                tabIndexArg = "&tabIndex=" + pageContolTabs.ActiveTabIndex.ToString();
            }
            PageManager.Redirect("~/stures.aspx?dc=1" + tabIndexArg);
        }

        /// <summary>
        /// Same as the Most Recent handler but redirects with dc=0, the full results view.
        /// </summary>
        protected void showAllResultsButton_Click(object sender, EventArgs e)
        {
            string tabIndexArg = string.Empty;
            if (pageContolTabs.Visible)
            {
                tabIndexArg = "&tabIndex=" + pageContolTabs.ActiveTabIndex.ToString();
            }
            PageManager.Redirect("~/stures.aspx?dc=0" + tabIndexArg);
        }

        /// <summary>
        /// Counts changes of FileType between consecutive class rows, starting from an empty value.
        /// For example, A, A, B, A gives 3, and a leading empty FileType is not counted.
        /// </summary>
        private int CountFileTypes()
        {
            string aCurrentFileType = "";
            int iFileTypeCount = 0;
            for (int i = 0; i < resultsDataSet.Tables["classes"].Rows.Count; i++)
            {
                if (aCurrentFileType != resultsDataSet.Tables["classes"].Rows[i]["FileType"].ToString())
                {
                    iFileTypeCount++;
                    aCurrentFileType = resultsDataSet.Tables["classes"].Rows[i]["FileType"].ToString();
                }
            }
            return iFileTypeCount;
        }

        #region DATA METHODS

        /// <summary>
        /// Calls HideResultsSection when the session has no current student ID (zero or negative).
        /// </summary>
        public void CheckStudIDParam()
        {
            if (SynComPortSessionManager.Model.CurrentStudentID <= 0)
            {
                HideResultsSection();
            }
        }

        /// <summary>
        /// Passes the recent-only choice through to the manager, which fills the comment and its
        /// modified date through the ref parameters.
        /// </summary>
        public void GetSAROverallCommentAndModifiedDate(int aID, int aSubjectClassesSeq, ref string aOverallComment, ref string aCommentModifiedDateString)
        {
            AssessmentManager.GetSAROverallCommentAndModifiedDate(aID, aSubjectClassesSeq, GetShowRecentResultsOnly(), ref aOverallComment, ref aCommentModifiedDateString);
        }
        #endregion

        #region HELPER METHODS
        /// <summary>
        /// An empty report code is rejected without asking ReportManager; any other code is passed
        /// to GetReportPDFlive.
        /// </summary>
        private bool AllowPDF(string Report)
        {
            if (Report == "")
            {
                return false;
            }
            return ReportManager.GetReportPDFlive(Report);
        }

        private void HideResultsSection()
        {
        }

        /// <summary>
        /// Recent-only is used only when result dates are on and dc is absent or "1". For example,
        /// dc=0 gives false and no dc gives true.
        /// </summary>
        private bool GetShowRecentResultsOnly()
        {
            return ConfigManager.GetUseResultDates() && (PageManager.GetQueryStringValue("dc") == null || PageManager.GetQueryStringValue("dc") == "1");
        }

        /// <summary>
        /// Redirects to the same page with the new tab index, keeping dc when present. For example,
        /// dc=1 and tab 1 give "~/stures.aspx?dc=1&amp;tabIndex=1".
        /// </summary>
        protected void pageContolTabs_ActiveTabChanged(object source, DevExpress.Web.TabControlEventArgs e)
        {
            string queryString = PageManager.GetQueryStringValue("dc");
            if (!string.IsNullOrEmpty(queryString))
            {
                queryString = "?dc=" + queryString + "&tabIndex=";
            }
            else
            {
                queryString = "?tabIndex=";
            }
            queryString += e.Tab.Index;
            PageManager.Redirect("~/stures.aspx" + queryString);
        }
        #endregion
    }
}
