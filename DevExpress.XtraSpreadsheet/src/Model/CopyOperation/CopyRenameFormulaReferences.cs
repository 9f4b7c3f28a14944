/*
 * Rewrites sheet references in parsed formulas when a sheet is renamed or copied. The walker
 * visits each sheet definition a formula points to and, if it names the old sheet, substitutes a
 * definition carrying the new name. The returned index is registered in the target context, which
 * may differ from the source context, so the rewritten formula resolves in the target workbook.
 */
using System;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.Utils;
using DevExpress.Utils.Zip;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class RenameSheetDefinitionFormulaWalker : RenameSheetDefinitionFormulaWalkerBase {
		public RenameSheetDefinitionFormulaWalker(string oldName, string newName, WorkbookDataContext source)
			: this(oldName, newName, source, source) {
		}
		public RenameSheetDefinitionFormulaWalker(string oldName, string newName, WorkbookDataContext source, WorkbookDataContext target)
			: base(oldName, newName, source, target) {
		}
		#region ParsedExpressionVisitor members
		/// <summary>
		/// These empty overrides leave external names and unknown external functions untouched.
		/// </summary>
		public override void Visit(ParsedThingNameX expression) {
		}
		public override void Visit(ParsedThingUnknownFuncExt expression) {
		}
		#endregion
	}
	public abstract class RenameSheetDefinitionFormulaWalkerBase : SheetDefinitionWalkerBase {
		private string oldSheetName;
		private string newSheetName;
		private WorkbookDataContext targetContext;
		protected RenameSheetDefinitionFormulaWalkerBase(string oldName, string newName, WorkbookDataContext source, WorkbookDataContext target)
			: base(source) {
			this.oldSheetName = oldName;
			this.newSheetName = newName;
			this.targetContext = target;
		}
		protected string OldSheetName { get { return oldSheetName; } }
		protected string NewSheetName { get { return newSheetName; } }
		protected WorkbookDataContext TargetContext { get { return targetContext; } }
		protected override int ProcessSheetDefinition(int sheetDefinitionIndex) {
			SheetDefinition sheretDefinition = Context.GetSheetDefinition(sheetDefinitionIndex);
			// Only single-sheet references match. With old name 'sheet1', 'Sheet1!A1' is renamed
			// because the comparison ignores case, while the 3-D reference 'Sheet1:Sheet3!A1' has
			// an end name and keeps its index.
			if (String.IsNullOrEmpty(sheretDefinition.SheetNameEnd) && sheretDefinition.SheetNameStart.CompareInvariantCultureIgnoreCase(oldSheetName) == 0) {
				// A clone is edited instead of the stored definition, which other formulas in the
				// source context may share.
				SheetDefinition clone = sheretDefinition.Clone();
				clone.SheetNameStart = newSheetName;
				return targetContext.RegisterSheetDefinition(clone);
			}
			return sheetDefinitionIndex;
		}
	}
}
