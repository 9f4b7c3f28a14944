/*
 * Builds an HTML table control in two ways. In the buffered way, header names and cell values go
 * into an in-memory DataSet table called "RENDER", and RenderTable later turns it into table rows.
 * In the manual way, table rows and cells are added straight to the control, and cells always go
 * into the last row. AddRenderColumn, AddRenderRow and AddRenderCell share a column cursor, so
 * cells fill the current row from left to right. AddExportLinks puts a full-width row of links at
 * the top and stores the "EXPORT" table in the session.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
	/// <summary>
	///		Summary description for QUATAVIOCustomGrid.
	/// </summary>
	[ToolboxData("<{0}:quatavioCustomGrid runat=server></{0}:quatavioCustomGrid>")]
	public class QUATAVIOCustomGrid : Table
	{
        /// <summary>
        /// Holds the "RENDER" table and, when export mode is used, the "EXPORT" table. In each one,
        /// row 0 holds the column names and later rows hold cell values.
        /// </summary>
        public DataSet RenderDataSet = new DataSet();
        private string FColumnHeaderCssClass;
        private string FRowCssClass;
        private string FClearRowCssClass;

		/// <summary>
		/// This method onits the control and sets defaults.
		/// </summary>
		/// <param name="e" />
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// A padding of 0 counts as unset and becomes 2, so an explicit 0 can't be kept.
			if (CellPadding == 0)
				CellPadding = 2;
		}

        //-------------------------------------------
        // Class data methods
        //-------------------------------------------
        private void AddColumn(string ColumnName, int Mode)
        {
            // Mode 1 picks "EXPORT"; any other value picks "RENDER".
            string TableName = "RENDER";
            if (Mode == 1)
                TableName = "EXPORT";
            
            // The first column call creates the table with one empty row, which becomes the header
            // row. In export mode a leading column headed "Export" is added as well, so caller
            // columns start at index 1.
            if (RenderDataSet.Tables[TableName] == null)
            {
                RenderDataSet.Tables.Add(TableName);
                RenderDataSet.Tables[ TableName ].Rows.Add();

                if (Mode == 1)
                {
                    RenderDataSet.Tables[TableName].Columns.Add("", typeof(string));
                    RenderDataSet.Tables[TableName].Rows[0][0] = "Export";
                }
            }
            // The column name stays empty and the header text goes into row 0 of the new last
            // column. For example, AddRenderColumn("Name") then AddRenderColumn("Age") leaves row
            // 0 as "Name", "Age".
            RenderDataSet.Tables[TableName].Columns.Add("", typeof(string));
            RenderDataSet.Tables[TableName].Rows[0][RenderDataSet.Tables[TableName].Columns.Count - 1] = ColumnName;
        }

        /// <summary>
        /// Writes into the last row at the given index. Before any row is added, the last row is
        /// the header row, so the value would land in a header cell.
        /// </summary>
        private void AddCell(string Value, int Index, int Mode)
        {
            string TableName = "RENDER";
            if (Mode == 1)
                TableName = "EXPORT";

            RenderDataSet.Tables[TableName].Rows[RenderDataSet.Tables[TableName].Rows.Count - 1][Index] = Value;
        }

        /// <summary>
        /// Column cursor for AddRenderCell, set back to 0 by AddRenderRow.
        /// </summary>
        int render_cell_indx = 0;
        private void AddRow(int Mode)
        {
            string TableName = "RENDER";
            if (Mode == 1)
                TableName = "EXPORT";
            
            // Every value in the new row starts as DBNull. In export mode, column 0 is set to
            // "True".
            RenderDataSet.Tables[TableName].Rows.Add();
            if (Mode == 1)
                RenderDataSet.Tables[TableName].Rows[RenderDataSet.Tables[TableName].Rows.Count - 1][0] = "True";
        }

		//-------------------------------------------
		// Class properties
		//-------------------------------------------
		/// <summary>
		/// This is the css class of the column header cells.
		/// </summary>
		[Category("Internal Controls"),
            Bindable(true),
			Description("Column header css class"),
			DefaultValue(""),
			Localizable(true)]
		public virtual string ColumnHeaderCssClass
		{
            get { return FColumnHeaderCssClass; }
            set { FColumnHeaderCssClass = value; }
		}

		/// <summary>
		/// This is the css class of the row cells.
		/// </summary>
		[Category("Internal Controls"),
            Bindable(true),
			Description("Row css class"),
			DefaultValue(""),
			Localizable(true)]
		public virtual string RowCssClass
		{
            get { return FRowCssClass; }
            set { FRowCssClass = value; }
		}

		/// <summary>
		/// This is the clear row css class.
		/// </summary>
		[Category("Internal Controls"),
            Bindable(true),
			Description("Clear row css class"),
			DefaultValue(""),
			Localizable(true)]
		public virtual string ClearRowCssClass
		{
            get { return FClearRowCssClass; }
            set { FClearRowCssClass = value; }
		}

        public void AddRenderColumn(string ColumnName)
        {
            AddColumn(ColumnName, 0);
        }

        public void AddExportColumn(string ColumnName)
        {
        }

        public void AddRenderCell(string Value)
        {
            AddCell(Value, render_cell_indx, 0);
            // With three columns, three calls after AddRenderRow fill indexes 0, 1 and 2. A fourth
            // call throws because index 3 doesn't exist.
            render_cell_indx++;
        }

        public void AddExportCell(string Value)
        {
        }

        public void AddRenderRow()
        {
            AddRow(0);
            // Resets the cursor so the next cell goes into column 0 of the new row.
            render_cell_indx = 0;
        }

        public void AddExportRow()
        {
        }

        public void RenderTable()
        {
            string TableName = "RENDER";
    
            // If no render column was ever added, the table lookup returns null and this line
            // throws.
            if (RenderDataSet.Tables[TableName].Rows.Count == 0)
                return;

            TableRow  Row;
            TableCell Cell;

            // Row 0 becomes the header row and uses ColumnHeaderCssClass.
            Row = new TableRow();
            for (int i = 0; i < RenderDataSet.Tables[TableName].Columns.Count; i++)
            {
                Cell = new TableCell();
                Cell.CssClass = FColumnHeaderCssClass;
                Cell.Text = RenderDataSet.Tables[TableName].Rows[0][i].ToString();

                Row.Cells.Add(Cell);
            }
            // Rows are appended to whatever the control already holds, so calling RenderTable
            // twice repeats the content.
            this.Rows.Add(Row);

            // Data rows start at index 1. A DBNull value gives empty cell text.
            for (int i = 1; i < RenderDataSet.Tables[TableName].Rows.Count; i++)
            {
                Row = new TableRow();
                for (int j = 0; j < RenderDataSet.Tables[TableName].Columns.Count; j++)
                {
                    Cell = new TableCell();
                    Cell.CssClass = FRowCssClass;
                    Cell.Text = RenderDataSet.Tables[TableName].Rows[i][j].ToString();

                    Row.Cells.Add(Cell);
                }
                this.Rows.Add(Row);
            }
        }

        public TableRow AddRenderRowManual()
        {
            // The manual path skips the DataSet, so RenderTable doesn't see these rows.
            TableRow Row = new TableRow();

            this.Rows.Add(Row);
            return Row;
        }

        public void AddRenderCellManual(TableCell NewCell)
        {
            // Needs at least one row in the control; with none, the index is -1 and this throws.
            this.Rows[ this.Rows.Count - 1 ].Cells.Add(NewCell);
        }

        public TableCell AddRenderCellManual(string ACssClass)
        {
            return AddRenderCellManual(ACssClass, "");
        }

        public TableCell AddRenderCellManual()
        {
            return AddRenderCellManual("", "");
        }

        public TableCell AddRenderCellManual(string ACssClass, string AText)
        {
            TableCell NewCell = new TableCell();

            // An empty string leaves the property unset.
            if (ACssClass != "")
                NewCell.CssClass = ACssClass;
            if (AText != "")
                NewCell.Text = AText;

            this.Rows[this.Rows.Count - 1].Cells.Add(NewCell);

            return NewCell;
        }

        public void AddExportLinks()
        {
            AddExportLinks(-1);
        }

        public void AddExportLinks(int EmailIDIndx)
        {
            TableRow  Row;
            TableCell Cell;
            int MaxColumns = 0;
            
            // Finds the widest row so the link cell can span the whole table.
            for (int i = 0; i < this.Rows.Count; i++)
                if (this.Rows[i].Cells.Count > MaxColumns)
                    MaxColumns = this.Rows[i].Cells.Count;

            Row  = new TableRow();
            Cell = new TableCell();
            Cell.ColumnSpan = MaxColumns;
            Cell.HorizontalAlign = HorizontalAlign.Right;
            // The single-argument overload passes -1, which leaves out the email link.
            if (EmailIDIndx > -1)
                Cell.Text = "<a href='export.aspx?ei=" + EmailIDIndx.ToString() + "'>email</a>&nbsp;";
            Cell.Text = Cell.Text + "<a href='export.aspx'>export</a>";

            Row.Cells.Add(Cell);
            // Inserted at position 0 so the links sit above the header row.
            this.Rows.AddAt(0, Row);

            // Needs a current HTTP context with session state. If the "EXPORT" key already exists,
            // its value is overwritten.
            HttpContext.Current.Session.Add("EXPORT", RenderDataSet.Tables["EXPORT"]);
        }
    }
}
