/*
 * Builds a printable parent-teacher interview schedule for the logged-in user. On load it reads
 * the cycle code from the query string, caches it under PTIManager's key and fetches the user's
 * schedule as a DataTable. That same table goes both to the email schedule control and, through
 * the page's DataSet, to FillPTITable, which turns it into rows of tbMain. The configured top and
 * bottom HTML and a print timestamp are set last.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Common;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	public class PTIPrintPage : PortalBasePage
	{
        /// <summary>
        /// Holds the single table named interviews. It is recreated on every load and must exist
        /// before PopulateInterviews adds the table to it.
        /// </summary>
        private DataSet interviewDataSet;
        protected Label lbtime;
        protected Literal ltTpText;
        protected Table tbMain;
        protected Literal ltBtText;
        protected UserControls.ParentTeacherInterviews.UCtrlEmailSchedule UCtrlEmailSchedule;
        
		#region Event Handlers
	
		#region Page Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            interviewDataSet = new DataSet("student_pti");
            // A missing cc value stays null after decoding. The cache then receives an empty
            // string, while the null itself is still passed to PopulateInterviews.
            string cycleCode = System.Web.HttpUtility.UrlDecode(PageManager.GetQueryStringValue("cc"));
            // the cycle shown is the one the email control's Send mails (PTIManager.EmailPTISchedule)
            CacheManager.Insert(PTIManager.CycleCodeCacheKey, cycleCode ?? "");
            PopulateInterviews(cycleCode, LoginManager.GetUserID());
            FillPTITable();
            ltTpText.Text = ConfigManager.GetPTIPrintTopHTML();
            ltBtText.Text = ConfigManager.GetPTIPrintBottomHTML();
            lbtime.Text = "Printed on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
        }
		#endregion

        private void FillPTITable()
        {
            TableRow tr;
            TableCell tc;
            string currentCell = "";

            tr = new TableRow();
            tc = new TableCell();
            tc.Text = "<b>" + CommunityManager.GetCommunityName(LoginManager.GetUserID(), false) + "</b><br>";
            tr.Cells.Add(tc);
            tbMain.Rows.Add(tr);
            // A heading row is emitted whenever PTISessionSeq differs from the previous row's
            // value, and the empty starting value forces a heading for the first row. Each session
            // is therefore headed once only if the rows arrive grouped by session. For example,
            // sequences 1,1,2 give headings for 1 and 2 and three schedule rows.
            for (int i = 0; i < interviewDataSet.Tables["interviews"].Rows.Count; i++)
            {
                if (currentCell != interviewDataSet.Tables["interviews"].Rows[i]["PTISessionSeq"].ToString())
                {
                    currentCell = interviewDataSet.Tables["interviews"].Rows[i]["PTISessionSeq"].ToString();
                    tr = new TableRow();
                    tc = new TableCell();
                    tc.Text = "<br><b>" + interviewDataSet.Tables["interviews"].Rows[i]["SessionDay"].ToString() + "&nbsp;" +  Convert.ToDateTime(interviewDataSet.Tables["interviews"].Rows[i]["SessionDate"]).ToString("d/MM/yyyy")   + "</b><br><br><u>" + interviewDataSet.Tables["interviews"].Rows[i]["SessionDescriptionFull"].ToString() + "</u><br><br>";
                    tr.Cells.Add(tc);
                    tbMain.Rows.Add(tr);
                }
                tr = new TableRow();
                tc = new TableCell();
                tc.Text = interviewDataSet.Tables["interviews"].Rows[i]["ScheduleLine"].ToString();
                tc.CssClass = "time_d_cell_pti_print";
                tr.Cells.Add(tc);
                tbMain.Rows.Add(tr);
            }
        }

        private void PopulateInterviews(string CycleCode, int ContactID)
        {
            DataTable d = PTIManager.GetPTInterviewContactScheduleDataTable(CycleCode, 0, ContactID);
            // The name must be interviews because FillPTITable looks the table up by that name.
            d.TableName = "interviews";
            interviewDataSet.Tables.Add(d);
            UCtrlEmailSchedule.RenderInterviewScheduleEmail(d);
        }
        #endregion
        
    }
}
