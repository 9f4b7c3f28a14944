/*
 * Shows the current student's timetable for one date chosen in a calendar, along with a grid of
 * their whole timetable cycle. LoadData runs on every page load and again whenever the calendar
 * selection changes. It settles the selected date, builds a new DataSet holding a "timetable"
 * table for that date and a "timetableweekly" table for the current file year and semester, then
 * renders each into its own server Table. The daily lookup also writes m_CurrentDayNum through a
 * ref argument. That number labels the heading and picks the highlighted column in the cycle grid,
 * so the daily table must be fetched before any grid rendering. Any exception inside LoadData
 * hides the body panel and passes the message to ProcessSystemError.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Common.SynComPort;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for TimetablePage.
	/// </summary>
	public class TimetablePage : PortalBasePage
	{
		/// <summary>
		/// Rebuilt from scratch on every LoadData call. The daily table is added first, so
		/// Tables[0] is "timetable".
		/// </summary>
		private DataSet _timetableDataSet;
		private string dtParam;
		/// <summary>
		/// Cycle day number for the selected date, written by the daily timetable lookup. It is
		/// compared with the 1-based day numbers of the grid columns.
		/// </summary>
		private short m_CurrentDayNum;
		protected Panel panel2;
		protected Panel panel3;
		protected Label lbGreet;
		protected Panel bodyPanel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl cHeading;
		protected Label for_stu;
		protected System.Web.UI.WebControls.Calendar calendar1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl noDataLabel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl heading_label;
		protected Label res_com;
		protected Table res_table;
		protected System.Web.UI.HtmlControls.HtmlGenericControl weeklyTimetable;
		protected Table res_tabel2;

		#region On Initailisation of the Page

		/// <summary>
		/// Raises the <see cref="E:Init"/> event.
		/// </summary>
		/// <param name="e">Any arguments associated with initialising.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Hooks Page_Load onto the Load event; base initialisation runs first.
			InitializeComponent();
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new EventHandler(Page_Load);
		}
		#endregion 

		#region Event Handling
		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void Page_Load(System.Object sender, EventArgs e)
		{
			lbGreet.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.TimeTable);
			if (SynComPortSessionManager.Model.CurrentStudentID == 0)
				ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(
					RenvivikStringUtils.PortalErrorMessage.NoStudentsForID,
					LoginManager.GetUserID().ToString()));
			
			// LoadData catches its own exceptions, so a failure here shows as a hidden body panel
			// rather than an unhandled error.
			LoadData();
			
		}
		#endregion


		#region Fill Grid

		/// <summary>
		/// Fills the grid.
		/// </summary>
		private void LoadData()
		{
			try
			{
				// Allows picking single days only, with no week or month selectors.
				this.calendar1.SelectionMode = CalendarSelectionMode.Day;
				noDataLabel.Visible = false;
				res_table.Visible = true;
				heading_label.Visible = true;
				res_com.Visible = true;
				for_stu.Visible = true;



				this.dtParam = PageManager.GetQueryStringValue("dt");
                this._timetableDataSet = new DataSet("student_timetable");

				// On a first request with no "dt" value the current time is used. A non-empty
				// value is parsed instead, and an unparsable one throws a FormatException that the
				// catch below turns into a hidden body. On a postback neither branch runs, so the
				// calendar keeps its posted selection.
				if (dtParam == null && !IsPostBack)
				{
					dtParam = DateTime.Now.ToString();
					calendar1.SelectedDate = Convert.ToDateTime(dtParam);
				}
				else if(!String.IsNullOrEmpty(dtParam) && !IsPostBack)
			    {
					calendar1.SelectedDate = Convert.ToDateTime(dtParam);
                }

				// An unset selection is DateTime.MinValue. This covers a first request with an
				// empty "dt" value, which matches neither branch above, so today is used.
				if(this.calendar1.SelectedDate.Date == System.DateTime.MinValue)
				{
					this.calendar1.SelectedDate = Convert.ToDateTime( System.DateTime.Today);
				}

				// Moves the displayed month to the one containing the selected date.
				this.calendar1.VisibleDate = this.calendar1.SelectedDate;

				// Must run before the grid is rendered, because this call fills m_CurrentDayNum.
				PopulateTimetable();
				
				int intCycleDays = 0, intPeriods = 0;
				GetStudentTTGroupDetails(ref intCycleDays, ref intPeriods);
				PopulateTimetableWeekly();

				// Only the daily table is tested. When it has no rows, the daily heading, labels
				// and table are hidden, and the cycle grid is left unfilled.
				if (_timetableDataSet.Tables[0].Rows.Count == 0)
				{
					heading_label.Visible = false;
					res_com.Visible = false;
					for_stu.Visible = false;
					res_table.Visible = false;
					noDataLabel.Visible = true;
					return;

				}

				this.ChecksidParam();
				this.FillStuTable();

                this.FillTimetable();
				
				this.FillTimetableWeekly(intCycleDays);

				// Replaces spaces in the long date with &nbsp; so the heading does not wrap inside
				// the date.
				res_com.Text = string.Format("{0}&nbsp; Current Day {1}", this.calendar1.SelectedDate.ToString("D").Replace(" ","&nbsp;"), this.m_CurrentDayNum);

			}
			catch(Exception e) 
			{
				bodyPanel.Visible = false;
				// Hiding the whole body avoids showing a half-built timetable.
				ProcessSystemError(e.Message);
			}
		}



        /// <summary>
        /// Populates the timetable.
        /// </summary>
        private void PopulateTimetable()
        {
            // The lookup returns the day's periods and writes the cycle day number into
            // m_CurrentDayNum.
            DataTable StuTimetable = AssessmentManager.GetTimeTableDataTable(SynComPortSessionManager.Model.CurrentStudentID, calendar1.SelectedDate, ref m_CurrentDayNum);
            StuTimetable.TableName = "timetable";
            _timetableDataSet.Tables.Add(StuTimetable);
        }
      
		#endregion



		#region Calendar Control



        /// <summary>
		/// Calendars the1_ selection changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void calendar1_SelectionChanged(object sender, EventArgs e)
		{
			// Re-runs the whole load so that both tables and the heading reflect the newly
			// selected date.
			this.LoadData();
		}

		#endregion

		#region bind student name

		/// <summary>
		/// Fills the stu table.
		/// </summary>
		private void FillStuTable()
		{
			// Non-breaking spaces keep "for" and the name together on one line next to the date
			// heading.
			for_stu.Text = "&nbsp;for&nbsp;" + StudentManager.GetStudentNameById(SynComPortSessionManager.Model.CurrentStudentID);
			
		}
		#endregion

		#region Handle Timetable Weekly
      

		/// <summary>
		/// Populates the timetable weekly.
		/// </summary>
		private void PopulateTimetableWeekly()
		{
			DataTable StuTimetable = TimetableManager.GetTimetableWeeklyDataTable(SynComPortSessionManager.Model.CurrentStudentID, SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester, "");
			StuTimetable.TableName = "timetableweekly";
			_timetableDataSet.Tables.Add(StuTimetable);
		}

		/// <summary>
		/// Gets the class timetable group.
		/// </summary>
		/// <param name="aCycleDays">A cycle days.</param>
		/// <param name="aPeriods">A periods.</param>
		private void GetStudentTTGroupDetails(ref int aCycleDays, ref int aPeriods)
		{
			string ttGroup = "";
			string storeNameOutput = "";
			int termWeeks = 0;

			TimetableManager.GetStudentTimetableGroup(Convert.ToInt32(SynComPortSessionManager.Model.CurrentStudentID),
													  SynComPortSessionManager.Model.CurrentFileYear,
													  ref ttGroup,
													  ref storeNameOutput,
													  ref aCycleDays,
													  ref termWeeks,
													  ref aPeriods);
		}

		/// <summary>
		/// Checkses the id param.
		/// </summary>
		public void ChecksidParam()
		{
			//Verify StudentID
			if (StudentManager.GetStudentNameById(SynComPortSessionManager.Model.CurrentStudentID) == "")
			{
				this.HideTimeTable();
			}
		}

		/// <summary>
		/// Formats the day.
		/// </summary>
		/// <param name="day">The day.</param>
		/// <returns></returns>
		private string FormatDay(int day)
		{
			// Pads to two digits so column names match the "DayNN" pattern: 3 gives "03" and a
			// column name such as "Day03Room", while 12 stays "12".
			if (day < 10)
				return "0" + day.ToString();
			
			return day.ToString();
		}

		private void RenderWeeklyTimetable(int startCycle, int endingCycle) 
		{
			RenderWeeklyTimetable(startCycle, endingCycle, false);
		}

		/// <summary>
		/// Renders days startCycle+1 through endingCycle: one header row, then one row for each row
		/// of the weekly table. For example, (5, 10) produces columns Day 6 to Day 10. The column
		/// whose number equals m_CurrentDayNum gets the "c" variant CSS classes.
		/// </summary>
		private void RenderWeeklyTimetable(int startCycle, int endingCycle, bool clearTable)
		{
			// Clearing is optional so a second call can append a further block of days under the
			// first.
			if (clearTable && res_tabel2.Rows.Count > 0)
				res_tabel2.Rows.Clear();

			TableRow row;
			TableCell cell;
			string room, cls, staff;
			string cssClassDesc = "";
			string curNSWcssClass, curTDcssClass, curNSWcssDayClass, curTDcssDayClass, curcssClass;
			string cellText = "";

			// col heading row
			row = new TableRow();
			
			for (int j=startCycle+1; j<endingCycle+1; j++)
			{
				if (m_CurrentDayNum == j)
					curTDcssClass = "time_whc_cell";
				else
					curTDcssClass = "time_wh_cell";
				
				cell = new TableHeaderCell();
				cell.CssClass = curTDcssClass;
				cell.Text = "Day&nbsp;" + j.ToString();
				row.Cells.Add(cell);
			}
			
			res_tabel2.Rows.Add(row);

			for (int i=0; i<_timetableDataSet.Tables["timetableweekly"].Rows.Count; i++)
			{
				row = new TableRow();
				for (int j=startCycle+1; j<endingCycle+1; j++)
				{
					cell = new TableCell();

					if (m_CurrentDayNum == j)
					{
						curNSWcssClass = "time_wtc_cell";
						curNSWcssDayClass = "time_wdc_cell";
					}
					else
					{
						curNSWcssClass = "time_wt_cell";
						curNSWcssDayClass = "time_wd_cell";
					}

					staff = _timetableDataSet.Tables["timetableweekly"].Rows[i]["Day" + this.FormatDay(j) + "StaffMailNamePrimary"].ToString();
					room = _timetableDataSet.Tables["timetableweekly"].Rows[i]["Day" + this.FormatDay(j) + "Room"].ToString();
					
					
					if (staff == null) 
						staff = "";
					
					if (room == null) 
						room = "";
					
					string partialFrom = _timetableDataSet.Tables["timetableweekly"].Rows[i]["Day" + this.FormatDay(j) + "TimeFrom"].ToString();
					
					
					// The empty-string test keeps a DBNull PeriodNumberSeq away from
					// Convert.ToInt32. A value above 1 shows the period definition text instead of
					// room and staff.
					if (_timetableDataSet.Tables["timetableweekly"].Rows[i]["PeriodNumberSeq"].ToString()  != "" && Convert.ToInt32(_timetableDataSet.Tables["timetableweekly"].Rows[i]["PeriodNumberSeq"])  > 1)
					{
						cellText = "";
						cssClassDesc = _timetableDataSet.Tables["timetableweekly"].Rows[i]["DefinitionDescription"].ToString();
					}
					else
					{
						// Produces "room / staff" only when both are present; otherwise the single
						// non-empty value, or an empty span.
						cellText = "<span>" + room;
						if (staff != "" && room != "")
						{
							cellText += " / ";
						}
						cellText = cellText + staff + "</span>";
						
						// The class description is read only when that day has a ClassCode column.
						// Because cssClassDesc is declared outside the loops, a missing column
						// leaves it holding the value set for the previous cell.
						if (_timetableDataSet.Tables["timetableweekly"].Columns.IndexOf("Day" + this.FormatDay(j) + "ClassCode") > -1) 
						{
							cssClassDesc = _timetableDataSet.Tables["timetableweekly"].Rows[i]["Day" + this.FormatDay(j) + "ClassDescription"].ToString();
						}
					}
					

					// No start time means no period on that day, so the cell is rendered blank
					// apart from its styling.
					if (partialFrom == "")
					{
						cellText = "";
						cssClassDesc = "";
					}

					// If building the cell throws, that cell is left out of its row and rendering
					// continues with the next day.
					try
					{
						string extraCss = "";
						if (_timetableDataSet.Tables["timetableweekly"].Rows[i]["PeriodNumberSeq"] != System.DBNull.Value &&
							Convert.ToInt32(_timetableDataSet.Tables["timetableweekly"].Rows[i]["PeriodNumberSeq"]) > 1)
						{
							extraCss = "tt_recess_lunch_class";
						}

						// Cell layout: start time in a styled span, then a line break, the
						// description, another line break, and the room/staff text.
						cell.Text = string.Format("<span class='{0}'><span class='{1}'>{2}</span><br />{3}<br />{4}</span>", 
							extraCss,
							curNSWcssClass, 
							partialFrom,
							cssClassDesc,
							cellText);
										
						cell.CssClass = curNSWcssDayClass;
					
						row.Cells.Add(cell);
					}
					catch
					{
					}
				}

				res_tabel2.Rows.Add(row);
			}
		}

		/// <summary>
		/// A cycle of five days or fewer fits in one block. A longer cycle is split into days 1 to
		/// 5, a spacer row, then the remaining days. For example, 10 cycle days render Day 1–5, a
		/// blank row, then Day 6–10. With 0 cycle days only an empty header row and empty data rows
		/// are produced.
		/// </summary>
		private void FillTimetableWeekly(int aCycleDays)
		{
			if (aCycleDays <= 5)
			{
				// Clearing removes rows left by an earlier call in the same request, for example
				// Page_Load followed by the selection handler.
				this.RenderWeeklyTimetable(0, aCycleDays, true);
				return;
			}
			
			this.RenderWeeklyTimetable(0, 5, true);
			// insert a blank TR
			TableRow spacerRow = new TableRow();
			TableCell spacerTD = new TableCell();
			spacerTD.Text = "&nbsp;";
			spacerRow.Cells.Add(spacerTD);
			res_tabel2.Rows.Add(spacerRow);
			// Appends without clearing, so the first block and the spacer row stay above this one.
			this.RenderWeeklyTimetable(5, aCycleDays);
		}
		#endregion

		#region Handle Timetable
		
		/// <summary>
		/// Fillses the timetable.
		/// </summary>
		private void FillTimetable()
		{
			// Prevents rows from an earlier LoadData run in the same request from being
			// duplicated.
			if (res_table.Rows.Count > 0)
				res_table.Rows.Clear();

			// If the first column in dstable is named "Message", it indicates it is an error
			TableRow curRow;
			TableCell curCell;

			// A one-column table is read as an error result, and its first row's Message text is
			// shown in place of the timetable.
			if (_timetableDataSet.Tables["timetable"].Columns.Count == 1)
			{
				curRow = new TableRow();
				curCell = new TableCell();

				Literal curLiteral = new Literal();
				curLiteral.Text = "<span class='err_mes'>" + _timetableDataSet.Tables["timetable"].Rows[0]["Message"].ToString() + "</span>";

				curCell.HorizontalAlign = HorizontalAlign.Center;
				curCell.Style.Add("padding", "5p;");
				curCell.Controls.Add(curLiteral);
				curRow.Cells.Add(curCell);
				res_table.Rows.Add(curRow);
				return;
			}
			else if (_timetableDataSet.Tables["timetable"].Rows.Count == 0)
			{
				curRow = new TableRow();
				curCell = new TableCell();
				
				Literal curLiteral = new Literal();
				curLiteral.Text = "<span class='err_mes'>No data</span>";
				
				curCell.HorizontalAlign = HorizontalAlign.Center;
				curCell.Style.Add("padding", "5p;");
				curCell.Controls.Add(curLiteral);
				curRow.Cells.Add(curCell);
				res_table.Rows.Add(curRow);
				return;
			}

			// heading row
			curRow = new TableRow();
			curCell = new TableCell();

			curCell.CssClass = "time_h_cell";
			curCell.Text = "Time"; 
			curRow.Cells.Add(curCell);

			curCell = new TableCell();
			curCell.CssClass = "time_h_cell";
			curCell.Text = "Class Description"; 
			curRow.Cells.Add(curCell);

			curCell = new TableCell();
			curCell.CssClass = "time_h_cell";
			curCell.Text = "Room"; 
			curRow.Cells.Add(curCell);
			
			curCell = new TableCell();
			curCell.CssClass = "time_h_cell";
			curCell.Text = "Staff"; 
			curRow.Cells.Add(curCell);
			
			res_table.Rows.Add(curRow);
			
				
			string curCssDef = "";
			string curCssClassDef = "";
			for (int i = 0; i < _timetableDataSet.Tables["timetable"].Rows.Count; i++)
			{
				curCssDef = "time_t_cell";
				curCssClassDef = "time_d_cell";
				string plainHtmlStart = "";
				string plainHtmlEnd = "";
				string classTextOverride = _timetableDataSet.Tables["timetable"].Rows[i]["ClassDescription"].ToString();

				// The flag checks run in order and each match replaces the previous wrapper span,
				// so the last true flag wins. For example, a substitute period that also has a
				// medical incident gets tt_med_inc_text. A DBNull in any flag passed to
				// Convert.ToBoolean throws, which ends in the catch in LoadData.
				if (_timetableDataSet.Tables["timetable"].Rows[i]["PeriodNumberSeq"] != System.DBNull.Value && Convert.ToInt32(_timetableDataSet.Tables["timetable"].Rows[i]["PeriodNumberSeq"]) > 1)
				{
					plainHtmlStart = "<span class='tt_recess_lunch_class'>";
					plainHtmlEnd = "</span>";
				}

				// StudentsExistFlag is consulted only for rows that carry a SubjectClassesSeq.
				if (_timetableDataSet.Tables["timetable"].Rows[i]["SubjectClassesSeq"] != System.DBNull.Value  && ! Convert.ToBoolean(_timetableDataSet.Tables["timetable"].Rows[i]["StudentsExistFlag"]))
				{
					plainHtmlStart = "<span class='tt_no_students_class'>";
					plainHtmlEnd = "</span>";
				}
				
				if (Convert.ToBoolean(_timetableDataSet.Tables["timetable"].Rows[i]["SubstituteFlag"]))
				{
					plainHtmlStart = "<span class='tt_subst_teach_class'>";
					plainHtmlEnd = "</span>";
				}
				
				if (Convert.ToBoolean(_timetableDataSet.Tables["timetable"].Rows[i]["SubstitutedFlag"]))
				{
					plainHtmlStart = "<span class='tt_subst_diffteach_class'>";
					plainHtmlEnd = "</span>";
				}

				if (Convert.ToBoolean(_timetableDataSet.Tables["timetable"].Rows[i]["StaffScheduleFlag"])) 
				{
					plainHtmlStart = "<span class='tt_staff_schedule_class'>";
					plainHtmlEnd = "</span>";
				}

				if (Convert.ToBoolean(_timetableDataSet.Tables["timetable"].Rows[i]["MedicalIncidentFlag"]))
				{
					plainHtmlStart = "<span class='tt_med_inc_text'>";
					plainHtmlEnd = "</span>";
					// A medical incident also replaces the class text with the period description.
					classTextOverride = _timetableDataSet.Tables["timetable"].Rows[i]["PeriodDescription"].ToString();
				}

				// Any attendance record wraps the chosen span in bold tags, outside the colour
				// span.
				if ((_timetableDataSet.Tables["timetable"].Rows[i]["AttendanceMasterSeq"]).ToString() != "")
				{
					plainHtmlStart = "<b>" + plainHtmlStart;
					plainHtmlEnd = plainHtmlEnd + "</b>";
				}

				curRow = new TableRow();

				curCell = new TableCell();
				// The same wrapper is applied to all four cells, so the whole row shares one
				// style.
				curCell.Text = plainHtmlStart + _timetableDataSet.Tables["timetable"].Rows[i]["Time"].ToString() + plainHtmlEnd;
				curCell.CssClass = curCssDef;
				curRow.Cells.Add(curCell);
				
				curCell = new TableCell();
				curCell.Text = plainHtmlStart + classTextOverride + plainHtmlEnd;
				curCell.CssClass = curCssClassDef;
				curRow.Cells.Add(curCell);

				curCell = new TableCell();
				curCell.Text = plainHtmlStart + _timetableDataSet.Tables["timetable"].Rows[i]["Room"].ToString() + plainHtmlEnd;
				curCell.CssClass = curCssClassDef;
				curRow.Cells.Add(curCell);

				curCell = new TableCell();
				curCell.Text = plainHtmlStart + _timetableDataSet.Tables["timetable"].Rows[i]["StaffMailNamePrimary"].ToString() + plainHtmlEnd;
				curCell.CssClass = curCssClassDef;
				curRow.Cells.Add(curCell);

				res_table.Rows.Add(curRow);
			}
		}
		#endregion

		#region Hide Time Table

		private void HideTimeTable()
		{
        }
		#endregion	
    }
}
