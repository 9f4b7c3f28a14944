/*
 * Filtering callback commands for the tree list. Each command takes its argument string in
 * ReadArguments, applies it to the tree list in Execute, and may add entries to the dictionary
 * from GetCallbackResult. They cover the search panel, the filter control's visibility, the filter
 * enabled flag, the header filter popup and applying a header filter to one column.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Web;
using DevExpress.Web.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListApplySearchPanelFilterCommand : TreeListCommand {
		public TreeListApplySearchPanelFilterCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public string SearchPanelFilter { get; private set; }
		public override void Execute() {
			TreeList.SearchPanelFilter = SearchPanelFilter;
		}
		protected override void ReadArguments(string args) {
			// Drops the first SendCallbackArgPrefix.Length characters, and the rest, which may be
			// empty, becomes the filter text. If args is shorter than the prefix, Substring throws
			// ArgumentOutOfRangeException.
			SearchPanelFilter = args.Substring(SendCallbackArgPrefix.Length);
		}
		public override IDictionary GetCallbackResult() {
			var result = base.GetCallbackResult();
			// Sends the applied filter text back to the client under "searchPanelFilter", next to
			// the base result entries.
			result["searchPanelFilter"] = SearchPanelFilter;
			return result;
		}
	}
	public class TreeListShowFilterControlCommand : TreeListCommand {
		public TreeListShowFilterControlCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public override void Execute() {
			TreeList.ShowFilterControl();
		}
		protected override void ReadArguments(string args) {
		}
	}
	public class TreeListHideFilterControlCommand : TreeListCommand {
		public TreeListHideFilterControlCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public override void Execute() {
			TreeList.HideFilterControl();
		}
		protected override void ReadArguments(string args) {
		}
	}
	public class TreeListSetFilterEnabledCommand : TreeListCommand {
		public TreeListSetFilterEnabledCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public bool FilterEnabled { get; private set; }
		public override void Execute() {
			TreeList.FilterEnabled = FilterEnabled;
		}
		protected override void ReadArguments(string args) {
			// Convert.ToBoolean accepts "true" or "false" in any letter case, throws
			// FormatException for other text, and returns false for null.
			FilterEnabled = Convert.ToBoolean(args);
		}
	}
	public class TreeListHeaderFilterPopupCommand : TreeListCommand {
		public int ColumnIndex { get; set; }
		public TreeListDataColumn Column { get; set; }
		public bool IsShiftKey { get; set; }
		public TreeListHeaderFilterPopupCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public override void Execute() {
		}
		/// <summary>
		/// Builds the date-range container when the column's adapter is in date-range header filter
		/// mode, and the value-list container otherwise; includeFilteredOut is passed through
		/// unchanged.
		/// </summary>
		public virtual ASPxWebControlBase CreateHeaderFilterContainer(IWebGridDataColumnBase column, bool includeFilteredOut) {
			if (column.BaseAdapter.IsDateRangeHeaderFilterMode)
				return new DevExpress.Web.Rendering.GridHtmlFilterByDateRangeContainer(column, includeFilteredOut);
			return new DevExpress.Web.Rendering.GridHtmlFilterByValueContainer(column, includeFilteredOut);
		}
		protected override void ReadArguments(string args) {
			// Expects "<columnIndex> <flag>": for example, "3 T" gives ColumnIndex 3 and
			// IsShiftKey true. Any flag other than "T" gives false, and a string with no second
			// part throws IndexOutOfRangeException.
			string[] arr = args.Split(' ');
			ColumnIndex = Convert.ToInt32(arr[0]);
			Column = TreeList.FindDataColumn(ColumnIndex);
			IsShiftKey = arr[1] == "T";
		}
		public override IDictionary GetCallbackResult() {
			// An index that matches no data column gives a null result instead of popup HTML.
			if (Column == null)
				return null;
			Hashtable result = new Hashtable();
			result["headerFilterCallback"] = true;
			result["columnIndex"] = ColumnIndex.ToString();
			TreeList.EnsureNodesCreated();
			ASPxWebControlBase control = CreateHeaderFilterContainer(Column, IsShiftKey);
			// The container joins the tree list's Controls and builds its child controls before it
			// is rendered, and the rendered markup goes back under "html".
			TreeList.Controls.Add(control);
			((IWebControl)control).EnsureChildControls();
			result["html"] = RenderUtils.GetRenderResult(control);
			return result;
		}
	}
	public class TreeListApplyHeaderColumnFilterCommand : TreeListCommand {
		public TreeListApplyHeaderColumnFilterCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
		}
		public TreeListDataColumn Column { get; private set; }
		public string Filter { get; private set; }
		public override void Execute() {
			if (Column == null)
				return;
			((GridFilterHelper)TreeList.FilterHelper).FilterByHeaderPopup(Column, Filter);
		}
		protected override void ReadArguments(string args) {
			// Splits only at the first space, so the filter may contain spaces: "2 [Name] = 'A b'"
			// gives index 2 and filter "[Name] = 'A b'". With no space, IndexOf returns -1 and
			// Substring(0, -1) throws.
			int separatorPos = args.IndexOf(' ');
			int columnIndex = Convert.ToInt32(args.Substring(0, separatorPos));
			string filter = args.Substring(separatorPos + 1);
			Column = TreeList.FindDataColumn(columnIndex);
			if (Column == null)
				return;
			// Filter stays null when no column matches, and Execute then returns without
			// filtering.
			Filter = HttpUtility.HtmlDecode(filter);
		}
	}
}
