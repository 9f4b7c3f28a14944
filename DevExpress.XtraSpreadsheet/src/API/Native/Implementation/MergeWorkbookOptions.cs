/*
 * Declares a settable holder for the caches, options and name sets used while one workbook's
 * sheets are merged into another, plus a deprecated result type that only carries a workbook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {

	#region MergeWorkbookState
	/// <summary>
	/// No property is initialized here, so each one stays null until the caller sets it.
	/// </summary>
	public class MergeWorkbookState {
		public SourceSheetDefinitionToTargetCache SourceToTargetCache { get; set; }
		public WorksheetCopyOptions Options { get; set; }
		public string SourceWorkbookFilePath { get; set; }
		public ReusablePartsForRangeCopy Cache { get; set; }
		public ICopiedTableNameProvider TableNamePairsFromPreviousOperation { get; set; }
		public Dictionary<string, string> ResolvedGlobalNames { get; set; }
		public HashSet<string> SourceTargetKnownGlobalDefinedNamesSet { get; set; }
		public HashSet<string> ExistingTargetTableNameSet { get; set; }
	}
	#endregion

	/// <summary>
	/// Passing false to Obsolete makes any use a compiler warning rather than an error; the other
	/// attributes hide the type from IntelliSense and the property grid.
	/// </summary>
	[Obsolete("This class is now obsolete. You don't need it anymore.", false), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
	public class MergeWorkbookResult : IWorkbookMergeResult {
		public IWorkbook Workbook { get; set; }
	}
}
