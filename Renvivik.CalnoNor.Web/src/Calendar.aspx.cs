/*
 * Shows the calendar appointments of the selected community in a grid, rebinding them on every
 * request. On the first request, the page first checks a config flag and stops with a portal error
 * if the calendar is turned off. Two grid event handlers then shape the rows as they render. Rows
 * flagged as the start of a date group get an extra CSS class. Repeated month names are blanked,
 * and a leading zero is trimmed from day numbers.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for Calendar.
	/// </summary>
    public class Calendar : Renvivik.CalnoNor.Web.PortalBasePage
	{
        #region Constants

        /// <summary>
        /// Calendar entry start date group break field.
        /// </summary>
        private const string StartDateGroupBreak = "StartDateGroupBreak";

        #endregion

        #region Protected Fields

        protected System.Web.UI.HtmlControls.HtmlGenericControl customHTMLTopLiteral;

		protected QUATAVIO.WebControls.QUATAVIOGridView gridviewCalendarAppointments;
        #endregion

        #region Private Fields

        /// <summary>
        /// Month names already written to a cell during this request's render; it starts empty on
        /// each new page instance.
        /// </summary>
        private List<string> displayedMonths;

        #endregion

        #region Private Properties

        /// <summary>
        /// Creates the list on first use, so the cell handler never sees null.
        /// </summary>
        private List<string> DisplayedMonths
        {
            get
            {
                return displayedMonths ?? (displayedMonths = new List<string>());
            }
        }

        #endregion

        #region Protected Methods

        #region OnInit()

		/// <summary>
		/// Event method to setup the page.
		/// </summary>
		/// <param name="e">EventArgs. Standard # .Net Event Args.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            InitializeComponent();
        }

        /// <summary>
        /// The enabled check runs only on a first load, so a postback to an already open page is
        /// not blocked by it.
        /// </summary>
        private void InitializeComponent()
        {
            if (!IsPostBack && !ConfigManager.GetCalendarEnabledFlag())
                throw new Exception(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.CalendarDisabled));

            this.Load += new System.EventHandler(Page_Load);
        }

        #endregion

        #region Page_Load()

		/// <summary>
		/// Event method to setup the page.
		/// </summary>
		/// <param name="sender">System.Object.</param>
		/// <param name="e">EventArgs. Standard # .Net Event Args.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.customHTMLTopLiteral.InnerHtml = ConfigManager.GetCalendarTopHTML();
            }

            // Binding happens on postbacks too, so the row and cell handlers below run again on
            // every render.
            LoadGrid();
        }

        #endregion

        #endregion

        #region Private Methods

        private void LoadGrid()
        {
            gridviewCalendarAppointments.DataSource = CalendarManager.GetCalendarAppointment(SynComPortSessionManager.Model.SelectedCommunityID);
            gridviewCalendarAppointments.DataBind();
        }


        /// <summary>
        /// Looks up the row's StartDateGroupBreak value by its key; only a value of 1 adds the
        /// startDateGroupBreak class, and any other value leaves the row's classes as they were.
        /// </summary>
        protected void gridviewCalendarAppointments_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
        {
            object key = e.KeyValue;
            int startDateGroupBreakFlag = gridviewCalendarAppointments.GetRowValuesByKeyValue(key, StartDateGroupBreak).IToInt();

            if (startDateGroupBreakFlag == 1)
                e.Row.CssClass += " startDateGroupBreak";
        }

        protected void gridviewCalendarAppointments_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            string fieldName = e.DataColumn.Name;
            switch (fieldName)
            {
                // Rows arrive in display order, so only the first cell with a given month text
                // keeps it; for months Jan, Jan, Feb the cells read "Jan", "", "Feb".
                case "MonthName":
                    string monthText = e.CellValue.IToString();
                    if (!DisplayedMonths.Contains(monthText))
                    {
                        DisplayedMonths.Add(monthText);
                    }
                    else
                    {
                        e.Cell.Text = string.Empty;
                    }
                    break;
                case "Date":
                    string text = e.CellValue.IToString();
                    // A date text of "05" is shown as "5"; a text that does not begin with "0" is
                    // left untouched.
                    if (text.IBeginsWith("0", true))
                        e.Cell.Text = text.Substring(1); // strip off the leading zero
                    break;
            }
        }

        #endregion
    }
}
