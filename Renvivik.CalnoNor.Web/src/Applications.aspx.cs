/*
 * Builds the Applications tab for the future student held in the session. On load it fills the top
 * HTML and a "for" label with the student's given name. It then writes one header row and one row
 * per application into a server-side table. Campus and boarder columns appear only when
 * configuration and lookup data allow them. The same two flags gate both the header cells and the
 * data cells, so the columns line up. Page_Load is attached to Load in InitializeComponent, which
 * OnInit calls after the base init.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Linq;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Renvivik.Common.SynComPort;
    using Renvivik.CalnoNor.Manager;
    using Renvivik.Common;

    public class Applications : PortalBasePage
    {
        protected Literal customHTMLTopLiteral;
        protected Label forLabel;
        protected Table applicationsTable;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Applications, SynComPortSessionManager.Model.FutureStudentID);
            this.forLabel.Text = $"for {CommunityManager.GetStudentGivenName(SynComPortSessionManager.Model.FutureStudentID)}";
            this.RenderApplications();
        }

        private void RenderApplications()
        {
            // Each row of this table becomes one body row; an empty table leaves only the header
            // row.
            DataTable dtApplications = StudentManager.GetFutureStudentApplications(SynComPortSessionManager.Model.FutureStudentID);
            // The campus column is shown unless the config says students have no campus.
            bool bShowCampus = ConfigManager.GetStudentsNoCampus() == false;
            // The boarder column is shown only when at least one boarder lookup row has a
            // non-empty Code; a lookup whose only row has an empty Code hides it.
            bool bShowBoarder = LookupTableManager.GetBoarder().Select("Code <> ''").Count() > 0;

            // Header cells are added in the same order as the data cells below, with the same
            // flags, so each header sits over its column.
            TableRow oRow = new TableRow();

            TableCell oCell = new TableCell();
            oCell.CssClass = "app_grd_hdr_entryyear_cell";
            oCell.Text = "Entry Year";
            oRow.Cells.Add(oCell);


            if (bShowCampus)
            {
                oCell = new TableCell();
                oCell.CssClass = "app_grd_hdr_campus_cell";
                oCell.Text = "Campus";
                oRow.Cells.Add(oCell);
            }

            oCell = new TableCell();
            oCell.CssClass = "app_grd_hdr_yearlevel_cell";
            oCell.Text = "Year Level";
            oRow.Cells.Add(oCell);

            if (bShowBoarder)
            {
                oCell = new TableCell();
                oCell.CssClass = "app_grd_hdr_boarder_cell";
                oCell.Text = "Boarder";
                oRow.Cells.Add(oCell);
            }

            oCell = new TableCell();
            oCell.CssClass = "app_grd_hdr_boarder_cell";
            oCell.Text = "Application Date";
            oRow.Cells.Add(oCell);

            this.applicationsTable.Rows.Add(oRow);

            foreach (DataRow dr in dtApplications.Rows)
            {
                oRow = new TableRow();

                //set default application to bold row
                if (Convert.ToBoolean(dr["DefaultApplicationFlag"]) == true)
                {
                    oRow.CssClass = "applicationsTableBoldRow";
                }

                oCell = new TableCell();
                oCell.CssClass = "app_grd_entryyear_cell";
                // The yyyy format keeps only the four-digit year of EnrolDate.
                oCell.Text = Convert.ToDateTime(dr["EnrolDate"]).ToString("yyyy");
                oRow.Cells.Add(oCell);

                if (bShowCampus)
                {
                    oCell = new TableCell();
                    oCell.CssClass = "app_grd_campus_cell";
                    oCell.Text = dr["CampusDescription"].ToString();
                    oRow.Cells.Add(oCell);
                }

                oCell = new TableCell();
                oCell.CssClass = "app_grd_yearlevel_cell";
                oCell.Text = dr["YearLevelDescription"].ToString();
                oRow.Cells.Add(oCell);

                if (bShowBoarder)
                {
                    oCell = new TableCell();
                    oCell.CssClass = "app_grd_boarder_cell";
                    oCell.Text = dr["BoarderFlagText"].ToString();
                    oRow.Cells.Add(oCell);
                }

                oCell = new TableCell();
                oCell.CssClass = "app_grd_applicationdate_cell";
                // The d/MM/yyyy format gives no leading zero on the day but one on the month, so
                // day 5 of month 3 prints as 5/03 and then the year.
                oCell.Text = Convert.ToDateTime(dr["ApplicationDate"]).ToString("d/MM/yyyy");
                oRow.Cells.Add(oCell);

                this.applicationsTable.Rows.Add(oRow);
            }
        }
        #region Web Form Designer generated code
        /// <summary>
        /// base.OnInit runs first, so the portal base page's header and session setup happens
        /// before this page's Load handler is attached.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            base.OnInit(e);
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
