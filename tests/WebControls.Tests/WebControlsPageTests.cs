/*
 * Runs the web controls through whole requests in this process. A page class builds the form and
 * binds sample tables on each load. PageHost renders the page, then a second request posts the
 * first render's hidden fields, plus edited values, to a new page instance. Each request gets its
 * own page object, and the assertions read that instance's controls after the run. GridPage takes
 * its binding as an action, so one grid can be bound differently in each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxTreeList;
using QUATAVIO.WebControls;
using Xunit;

namespace WebControls.Tests
{
	/// <summary>A page of the product's own controls, built the way a portal page's markup declares them.</summary>
	public class ControlsPage : Page
	{
		public QUATAVIOAspxTextBox TextBox;
		public QUATAVIOComboBox ComboBox;
		public QUATAVIOGridView Grid;
		public ASPxTreeList Tree;

		/// <summary>
		/// Controls are created and added under the form before base.OnInit runs, so they are in
		/// the tree by ID when view state and posted values are loaded onto them.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			var form = new HtmlForm { ID = "form1" };
			Controls.Add(form);
			TextBox = new QUATAVIOAspxTextBox { ID = "txtName" };
			ComboBox = new QUATAVIOComboBox { ID = "cboYear" };
			Grid = new QUATAVIOGridView { ID = "grdStudents", KeyFieldName = "StudentID" };
			Tree = new ASPxTreeList { ID = "treeTasks", KeyFieldName = "TaskID", ParentFieldName = "ParentTaskID" };
			Tree.Columns.Add(new TreeListDataColumn("Description", "Task"));
			form.Controls.Add(TextBox);
			form.Controls.Add(ComboBox);
			form.Controls.Add(Grid);
			form.Controls.Add(Tree);
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Binding runs on every load, postbacks included, so the grid, combo box and tree have
			// their rows again before events and render.
			base.OnLoad(e);
			var years = new DataTable();
			years.Columns.Add("Code");
			years.Columns.Add("Description");
			years.Rows.Add("Y7", "Year 7");
			years.Rows.Add("Y8", "Year 8");
			ComboBox.FillLookup(years);

			var students = new DataTable();
			students.Columns.Add("StudentID", typeof(int));
			students.Columns.Add("Surname");
			students.Rows.Add(1, "Nguyen");
			students.Rows.Add(2, "Okafor");
			// The first argument adds a check box command column; the export test below expects it
			// to be left out of the exported header.
			Grid.BindToDataTable(students, "CheckBoxCommandColumn| ", "StudentID|ID", "Surname|Surname");

			var tasks = new DataTable();
			tasks.Columns.Add("TaskID", typeof(int));
			tasks.Columns.Add("ParentTaskID", typeof(int));
			tasks.Columns.Add("Description");
			// Task 1 has no parent and is the root; tasks 2 and 3 hang under it through
			// ParentTaskID.
			tasks.Rows.Add(1, DBNull.Value, "Excursion approval");
			tasks.Rows.Add(2, 1, "Collect consent forms");
			tasks.Rows.Add(3, 1, "Book the bus");
			Tree.DataSource = tasks;
			Tree.DataBind();
			// Nodes are expanded only on the first load; on a postback their expanded state must
			// come from what was posted back.
			if (!IsPostBack) Tree.ExpandAll();
		}
	}

	/// <summary>The controls page with a time check box, declared with no property set.</summary>
	public class TimeCheckBoxPage : ControlsPage
	{
		public QUATAVIOTimeCheckBox Time;

		protected override void OnInit(EventArgs e)
		{
			// The base OnInit runs first, so form1 exists and FindControl can reach it before the
			// time check box is added.
			base.OnInit(e);
			Time = new QUATAVIOTimeCheckBox { ID = "tcbStart" };
			FindControl("form1").Controls.Add(Time);
		}
	}

	/// <summary>A page with one grid, bound on each load by the given action.</summary>
	public class GridPage : Page
	{
		public QUATAVIOGridView Grid;
		/// <summary>
		/// Runs on every load, after base.OnLoad, with the page's grid.
		/// </summary>
		readonly Action<QUATAVIOGridView> bind;
		public GridPage(Action<QUATAVIOGridView> bind) { this.bind = bind; }

		protected override void OnInit(EventArgs e)
		{
			var form = new HtmlForm { ID = "form1" };
			Controls.Add(form);
			Grid = new QUATAVIOGridView { ID = "grdResults" };
			form.Controls.Add(Grid);
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			bind(Grid);
		}
	}

	public class WebControlsPageTests
	{
		[Fact]
		public void PageRendersTheControlsAndPostsTheValuesBack()
		{
			// The first run is a GET, because no form is passed.
			string html = PageHost.Run(new ControlsPage());

			Assert.Contains("name=\"txtName\"", html);
			Assert.Contains("<option value=\"Y8\">Year 8</option>", html);
			Assert.Contains("Okafor", html);
			Assert.Contains("Collect consent forms", html);
			Assert.Contains("Book the bus", html);

			// Hidden fields from the first render are posted back so the new page can restore its
			// state; the two entries below add the edited values under the controls' IDs.
			var form = PageHost.HiddenFields(html);
			form["txtName"] = "Ms Rossi";
			form["cboYear"] = "Y8";
			var page = new ControlsPage();
			string html2 = PageHost.Run(page, form);

			// These read the second page instance, which received the posted values during its own
			// request.
			Assert.Equal("Ms Rossi", page.TextBox.Text);
			Assert.Equal("Y8", page.ComboBox.Value);
			Assert.Equal("Year 8", page.ComboBox.SelectedItem.Text);
			// ExpandAll does not run on a postback, so node 1 being expanded here means its state
			// carried over from the first render.
			Assert.True(page.Tree.FindNodeByKeyValue("1").Expanded);
			Assert.Equal("1", page.Tree.FindNodeByKeyValue("3").ParentNode.Key);
			Assert.Contains("value=\"Ms Rossi\"", html2);
		}
	
		[Fact]
		public void TreeNodeCollapsesAndGridRowStaysSelectedAcrossPostBacks()
		{
			// Postback to the tree with a collapse argument for node key 1, together with a posted
			// selection value for the grid.
			var form = PageHost.HiddenFields(PageHost.Run(new ControlsPage()));
			form["__EVENTTARGET"] = "treeTasks";
			form["__EVENTARGUMENT"] = "COLLAPSE|1";
			form["grdStudents$DXSelInput"] = "2";
			var page = new ControlsPage();
			string html = PageHost.Run(page, form);

			Assert.False(page.Tree.FindNodeByKeyValue("1").Expanded);
			Assert.DoesNotContain("Book the bus", html);
			// The asserts expect index 1, the second bound row (Okafor), to be selected and index
			// 0 not, so a single selection reports row number 1.
			Assert.True(page.Grid.Selection.IsRowSelected(1));
			Assert.False(page.Grid.Selection.IsRowSelected(0));
			Assert.Equal(1, page.Grid.RowNumberIfSingleSelection);

			// The second round posts the hidden fields of the collapsed render, so the expand must
			// start from the collapsed state.
			form = PageHost.HiddenFields(html);
			form["__EVENTTARGET"] = "treeTasks";
			form["__EVENTARGUMENT"] = "EXPAND|1";
			form["grdStudents$DXSelInput"] = "2";
			page = new ControlsPage();
			html = PageHost.Run(page, form);

			Assert.True(page.Tree.FindNodeByKeyValue("1").Expanded);
			Assert.Contains("Book the bus", html);
			Assert.Equal(1, page.Grid.SelectedRowsAsDataTable.Rows.Count);
		}

		[Fact]
		public void SelectedRowsOfASortedGridAreTheSelectedRecords()
		{
			var page = new ControlsPage();
			PageHost.Run(page);
			// Sorting by Surname descending gives Okafor, then Nguyen, so visible row 0 is Okafor;
			// SelectedRowsAsDataTable must follow the sorted order and not the bound table's
			// order, where row 0 is Nguyen.
			page.Grid.SortBy(page.Grid.Columns["Surname"], DevExpress.Data.ColumnSortOrder.Descending);
			page.Grid.Selection.SelectRow(0);

			Assert.Equal("Okafor", page.Grid.SelectedRowsAsDataTable.Rows[0]["Surname"]);
		}

		[Fact]
		public void SelectedRowsNameAFocusedSelectedRowOnce()
		{
			var page = new ControlsPage();
			PageHost.Run(page);
			page.Grid.Selection.SelectRow(1);
			// Row 1 is both selected and focused, and SelectedRows must still list it once.
			page.Grid.FocusedRowIndex = 1;

			Assert.Equal(new[] { "Okafor" }, page.Grid.SelectedRows().Select(r => (string)r["Surname"]));
		}

		[Fact]
		public void GridBoundToAnArrayOfModelsWithNullableValuesLoads()
		{
			var page = new GridPage(g => g.DataSource = new[] { new Renvivik.Model.AutoGenerated.SpsStudentElectivePreference { ID = 7, ClassCode = "ART1", EligibleFlag = true } });
			PageHost.Run(page);
			DataRow row = page.Grid.BoundDataTable.Rows[0];

			Assert.Equal("ART1", row["ClassCode"]);
			Assert.Equal(true, row["EligibleFlag"]);
			// MaxPreference is not set on the model, and the bound table is expected to hold
			// DBNull.Value for it.
			Assert.Equal(DBNull.Value, row["MaxPreference"]);
		}

		[Fact]
		public void ExportOfAResultsGridWithNoRowsKeepsTheResultColumn()
		{
			Action<QUATAVIOGridView> bind = g =>
			{
				var results = new DataTable();
				results.Columns.Add("StudentID", typeof(int));
				results.Columns.Add("SubjectClassesSeq", typeof(int));
				results.Columns.Add("result_1");
				results.Columns.Add("heading_1");
				// The table has no rows, and only StudentID and result_1 are bound.
				g.BindToDataTable(results, "StudentID|ID", "result_1|Result");
			};
			var form = PageHost.HiddenFields(PageHost.Run(new GridPage(bind)));
			// The event target names the popup menu, its export item and the grid's ID.
			form["__EVENTTARGET"] = "QUATAVIOGridPopupMenu|ExportExcelAllMenuItem|grdResults";
			form["__EVENTARGUMENT"] = "0";
			string export = PageHost.Run(new GridPage(bind), form);

			// The exported header is expected to contain result_1 as the heading text "result 1"
			// even though there are no rows.
			Assert.Contains("<th>result 1</th>", export);
		}

		[Fact]
		public void ExportOfAGridWithACheckBoxColumnHasItsDataColumns()
		{
			var form = PageHost.HiddenFields(PageHost.Run(new ControlsPage()));
			form["__EVENTTARGET"] = "QUATAVIOGridPopupMenu|ExportExcelMenuItem|grdStudents";
			form["__EVENTARGUMENT"] = "0";
			string export = PageHost.Run(new ControlsPage(), form);

			// Only the two data columns appear in the exported header; the check box command
			// column does not.
			Assert.Contains("<tr><th>Student ID</th><th>Surname</th></tr>", export);
		}

		[Fact]
		public void TimeCheckBoxWithNoPropertySetRendersAndNamesItsTextBox()
		{
			var page = new TimeCheckBoxPage();
			string html = PageHost.Run(page);

			// The ClientID is read after the run, once the text box sits in the page's naming
			// containers.
			string name = page.Time.TextBox.ClientID;
			Assert.Contains("data-dx-name=\"" + name + "\"", html);
			Assert.Contains("TimeCheckboxClick(s, '" + name + "')", html);
		}

		[Fact]
		public void DropDownListTakesTableQualifiedTextFields()
		{
			var years = new DataTable();
			years.Columns.Add("Code");
			years.Columns.Add("Description");
			years.Rows.Add("Y7", "Year 7");
			var list = new QUATAVIOStandardDropDownList();
			// The text and value fields are table-qualified ("y.") while the table's columns are
			// not. Each item's text joins the text fields with " / ", so the row Y7, Year 7
			// becomes "Y7 / Year 7".
			list.FillLookup("y.Code, y.Description", "y.Code", years);

			Assert.Equal("Y7 / Year 7", list.Items[0].Text);
		}
	}
}
