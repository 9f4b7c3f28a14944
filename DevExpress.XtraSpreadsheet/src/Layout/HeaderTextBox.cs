/*
 * Lays out one row or column header cell, linked to the box before it and to the list that holds
 * every header box. A chained box does not rely on its stored location: each read of Bounds places
 * it just after its predecessors, so a change to an earlier box's size moves every later one.
 * GetZeroPrevious and GetNext splice zero-size boxes into both the chain and the list, the first
 * for an index just before this one and the second for the sheet's last row or column.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using DevExpress.Export.Xl;
	using DevExpress.XtraSpreadsheet.Model;
	#region HeaderTextBox
	public class HeaderTextBox {
		HeaderTextBox previous;
		Rectangle bounds;
		HeaderBoxSelectType selectType;
		List<HeaderTextBox> parentCollection;
		public HeaderTextBox(Rectangle bounds, HeaderBoxType boxType, int modelIndex, HeaderTextBox previous, List<HeaderTextBox> parentCollection) {
			this.previous = previous;
			this.SetBounds(bounds);
			this.BoxType = boxType;
			this.ModelIndex = modelIndex;
			this.parentCollection = parentCollection;
		}
		#region Properties
		public string Text { get; set; }
		public Rectangle Bounds { 
			get { return this.GetBounds(); } 
			set { this.SetBounds(value); } 
		}
		public HeaderBoxType BoxType { get; private set; }
		public int ModelIndex { get; private set; }
		public int Width {
			get { return this.bounds.Width; }
			set { this.bounds.Width = value; }
		}
		public int Height {
			get { return this.bounds.Height; }
			set { this.bounds.Height = value; }
		}
		internal HeaderTextBox Previous { get { return this.previous; } }
		/// <summary>
		/// This is true when the predecessor's model index is not directly before this one, for
		/// example a predecessor at 4 and this box at 7.
		/// </summary>
		internal bool HasZeroPrevious { get { return this.previous != null && this.previous.ModelIndex != (this.ModelIndex - 1); } }
		public HeaderBoxSelectType SelectType {
			get { return selectType; }
			set { selectType = value; }
		}
		#endregion
		void SetBounds(Rectangle bounds) {
			this.bounds = bounds;
		}
		/// <summary>
		/// Walks back the chain, summing the widths (or heights) of every predecessor except the
		/// head, then adds the head's Right (or Bottom). For example, a head at X 30 with width 50
		/// and a middle box of width 40 put the third box at X 120. Fake last-row and last-column
		/// boxes keep their stored location.
		/// </summary>
		Rectangle GetBounds() {
			Point newLocation = bounds.Location;
			if (previous != null) {
				if (this.BoxType == HeaderBoxType.ColumnHeader) {
					int x = 0;
					HeaderTextBox current = this.previous;
					// The loop stops at the head of the chain, the only box whose stored position
					// counts as absolute.
					while (current.previous != null) {
						x += current.bounds.Width;
						current = current.previous;
					}
					x += current.bounds.Right;
					newLocation.X = x;
				}
				if (this.BoxType == HeaderBoxType.RowHeader) {
					int y = 0;
					HeaderTextBox current = this.previous;
					while (current.previous != null) {
						y += current.bounds.Height;
						current = current.previous;
					}
					y += current.bounds.Bottom;
					newLocation.Y = y;
				}
			}			
			return new Rectangle(newLocation, bounds.Size);
		}
		internal HeaderTextBox GetZeroPrevious(Worksheet sheet) {
			if(BoxType == HeaderBoxType.ColumnHeader)
				return GetColumnZeroPrevious(sheet);
			if (BoxType == HeaderBoxType.RowHeader)
				return GetRowZeroPrevious(sheet);
			return null;
		}
		HeaderTextBox GetColumnZeroPrevious(Worksheet sheet) {
			// A column box is created only when TryGetColumnIndex finds the column; the row
			// version makes no such check.
			int zeroPreviousColumnIndex = sheet.Columns.TryGetColumnIndex(ModelIndex - 1);
			if (zeroPreviousColumnIndex < 0)
				return null;
			// The new box has zero width at this box's location, so later boxes do not move.
			// Labels are one-based, so the box for index ModelIndex - 1 gets the text for
			// ModelIndex.
			Rectangle newBounds = new Rectangle(this.Bounds.Location, new Size(0, Bounds.Height));
			return CreateZeroPrevious(ModelIndex - 1, newBounds, GetColumnText(sheet, ModelIndex));
		}
		HeaderTextBox GetRowZeroPrevious(Worksheet sheet) {
			Rectangle newBounds = new Rectangle(this.Bounds.Location, new Size(Bounds.Width, 0));
			return CreateZeroPrevious(ModelIndex - 1, newBounds, ModelIndex.ToString());
		}
		HeaderTextBox CreateZeroPrevious(int modelIndex, Rectangle newBounds, string text) {
			// The new box takes over this box's predecessor, goes into the list just before this
			// box, and becomes this box's predecessor, which keeps the list order and the chain in
			// step.
			HeaderTextBox zeroPreviousBox = new HeaderTextBox(newBounds, this.BoxType, modelIndex, previous, parentCollection);
			zeroPreviousBox.Text = text;
			parentCollection.Insert(parentCollection.IndexOf(this), zeroPreviousBox);
			previous = zeroPreviousBox;
			return zeroPreviousBox;
		}
		/// <summary>
		/// The index passed in is one-based: R1C1 style shows it as a number, while A1 style
		/// converts it back to a zero-based index to get the column letters.
		/// </summary>
		string GetColumnText(Worksheet sheet, int index) {
			var useR1C1Style = sheet.Workbook.Properties.UseR1C1ReferenceStyle;
			return useR1C1Style ? index.ToString() : CellReferenceParser.ColumnIndexToString(index - 1);
		}
		internal HeaderTextBox GetNext(Worksheet sheet) {
			if (this.BoxType == HeaderBoxType.FakeLastRow) {
				int lastVisibleRow = sheet.MaxRowCount - 1;
				// When this box already stands for the sheet's last row, no new box is made and
				// the predecessor is returned.
				if (this.ModelIndex == lastVisibleRow)
					return this.Previous;
				Rectangle boundsPrevious = this.Previous.Bounds;
				// The new box is a zero-height box placed below the predecessor, labelled with
				// MaxRowCount, appended to the end of the list and chained after this box.
				Rectangle newBounds = new Rectangle(boundsPrevious.X, boundsPrevious.Bottom, boundsPrevious.Width, 0);
				HeaderTextBox nextBox = new HeaderTextBox(newBounds, this.BoxType, lastVisibleRow, this, parentCollection);
				nextBox.Text = sheet.MaxRowCount.ToString();
				this.parentCollection.Insert(parentCollection.Count, nextBox);
				return nextBox;
			}
			if (this.BoxType == HeaderBoxType.FakeLastColumn) {
				int lastVisibleColumn = sheet.MaxColumnCount - 1;
				if (this.ModelIndex == lastVisibleColumn)
					return this.Previous;
				Rectangle boundsPrevious = this.Previous.Bounds;
				// The column case mirrors the row case: a zero-width box placed right of the
				// predecessor and labelled with the letters (or number) of the last column.
				Rectangle newBounds = new Rectangle(boundsPrevious.Right, boundsPrevious.Y, 0, boundsPrevious.Height);
				HeaderTextBox nextBox = new HeaderTextBox(newBounds, this.BoxType, lastVisibleColumn, this, parentCollection);
				nextBox.Text = this.GetColumnText(sheet, sheet.MaxColumnCount);
				this.parentCollection.Insert(parentCollection.Count, nextBox);
				return nextBox;
			}
			// Header types other than the two fake-last types have no next box.
			return null;
		}
	}
	#endregion
}
