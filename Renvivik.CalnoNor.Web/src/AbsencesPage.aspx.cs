/*
 * Shows the current student's absence events for one year as a server-built table. On each load it
 * settles the year in yearTextBox, from the session's CurrentFileYear when empty, otherwise from
 * what was posted back. RenderAbsences then reads that box to query AbsenceEventsManager, and
 * SetupVisuals writes the caption. The year must be settled before rendering, because both the
 * query and the caption read the text box. Any exception along the way, including a non-numeric
 * year, goes to ProcessSystemError instead of breaking the page.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    public partial class AbsencesPage : PortalBasePage
    {
        #region Events

        /// <summary>
        /// Runs base initialisation first, then wires the Load handler, so Page_Load fires on every
        /// request, postbacks included.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        #endregion

        #region Overrides

        #endregion

        #region Event Handlers

        private void InitializeComponent()
        {
            Load += new EventHandler(this.Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Get and Set Page Help Top Message
                customHTMLTopLiteral.Text = Renvivik.CalnoNor.Manager.VisualManager.GetTopHTML(Renvivik.Common.SynComPort.PortalGlobal.PortalTabsEnum.Absences);

                // On the first request the box is empty and gets the file year. On a postback it
                // keeps what the user typed, and that value is stored in the session as the
                // absence year.
                if (string.IsNullOrEmpty(yearTextBox.Text))
                {
                    yearTextBox.Text = SynComPortSessionManager.Model.CurrentFileYear.ToString();
                }
                else if (!string.IsNullOrEmpty(yearTextBox.Text))
                {
                    // A non-numeric entry makes Convert.ToInt32 throw, so nothing is rendered and
                    // the catch below reports the message.
                    SynComPortSessionManager.Model.CurrentAbsenceYear = Convert.ToInt32(this.yearTextBox.Text);
                }

                // The table rows are not kept across requests, so headers and data are rebuilt on
                // every load.
                RenderAbsences();

                // Set Visuals
                SetupVisuals();

            }
            catch (Exception ex)
            {
                // Only the exception message is passed on; the stack trace and any inner exception
                // are dropped.
                this.ProcessSystemError(ex.Message);
            }
        }

        #endregion

        #region Private procedures

        /// <summary>
        /// Builds one header row of nine cells, then one row per DataRow in the same column order.
        /// Each cell has its own CSS class, so columns can be styled separately. If the query
        /// returns no rows, only the header is shown.
        /// </summary>
        private void RenderAbsences()
        {
            DataTable dataTable = AbsenceEventsManager.GetAbsenceEventsDataTable(SynComPortSessionManager.Model.CurrentStudentID, Convert.ToInt32(yearTextBox.Text));

            this.absencesAspTable.CssClass = "abs_asptable";

            TableRow row = new TableRow();

            // Add the headers
            TableCell cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_eventtype_cell";
            cell.Text = "Event Type";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_out_cell";
            cell.Text = "Out";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_in_cell";
            cell.Text = "In";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_type_cell";
            cell.Text = "Type";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_reason_cell";
            cell.Text = "Reason";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_comment_cell";
            cell.Text = "Event Comment";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_approved_cell";
            cell.Text = "Approved";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_late_cell";
            cell.Text = "Late";

            row.Cells.Add(cell);

            cell = new TableCell();
            cell.CssClass = "abs_grd_hdr_note_cell";
            cell.Text = "Note";

            row.Cells.Add(cell);

            this.absencesAspTable.Rows.Add(row);



            // Text columns are copied as the data table formats them; the out and in times arrive
            // already as strings.
            foreach (DataRow dRow in dataTable.Rows)
            {
                row = new TableRow();

                cell = new TableCell();
                cell.CssClass = "abs_grd_eventtype_cell";
                cell.Text = dRow["AbsenceEventTypeCode"].ToString();

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_out_cell";
                cell.Text = dRow["OutDateTimeStr"].ToString();

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_in_cell";
                cell.Text = dRow["InDateTimeStr"].ToString();

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_type_cell";
                cell.Text = dRow["AbsenceTypeDescription"].ToString();

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_reason_cell";
                cell.Text = dRow["AbsenceReasonDescription"].ToString();

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_eventcomment_cell";
                // Only the comment column is HTML-encoded before it goes into the cell text.
                cell.Text = System.Web.HttpUtility.HtmlEncode(dRow["EventComment"].ToString());

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_approved_cell";

                // The three flag columns share one pattern: a true value puts the result of
                // VisualManager.GetTickImageUrl into the cell text, otherwise a non-breaking space
                // keeps the cell from collapsing. Convert.ToBoolean throws on a DBNull value.
                if (Convert.ToBoolean(dRow["ApprovedFlag"]))
                {
                    cell.Text = VisualManager.GetTickImageUrl();
                }
                else
                {
                    cell.Text = "&nbsp";
                }

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_late_cell";

                if (Convert.ToBoolean(dRow["LateArrivalFlag"]))
                {
                    cell.Text = VisualManager.GetTickImageUrl();
                }
                else
                {
                    cell.Text = "&nbsp";
                }

                row.Cells.Add(cell);

                cell = new TableCell();
                cell.CssClass = "abs_grd_note_cell";
                if (Convert.ToBoolean(dRow["NoteReceivedFlag"]))
                {
                    cell.Text = VisualManager.GetTickImageUrl();
                }
                else
                {
                    cell.Text = "&nbsp";
                }

                row.Cells.Add(cell);

                this.absencesAspTable.Rows.Add(row);
            }
        }


        private void SetupVisuals()
        {
            // Builds the caption as "for", the student's given name, "in" and the year text.
            this.forLabel.Text = string.Format("for {0} in {1}", CommunityManager.GetStudentGivenName(SynComPortSessionManager.Model.CurrentStudentID), yearTextBox.Text);
        }

        #endregion

        protected void refreshButton_Click(object sender, EventArgs e)
        {
        }
    }
}
