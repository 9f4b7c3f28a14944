/*
 * Rewrites the sheet definition index carried by formula tokens that name another sheet
 * definition: 3D areas and references (absolute, relative and error forms), external names and
 * unknown external functions. For each such token the base walker asks the subclass's
 * ProcessSheetDefinition for a replacement, writes it back if it differs, marks the formula as
 * changed, and then lets the inherited walker visit the token. SheetDefinitionIndexChangedWalker
 * supplies the mapping from a dictionary given at construction. FormulaChanged, inherited from the
 * base walker, is set only when at least one token actually received a new index.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Visits every 3D reference token and stores the sheet definition index that
	/// ProcessSheetDefinition returns.
	/// </summary>
	public abstract class SheetDefinitionWalkerBase : WorkbookFormulaWalkerDataModelCase {
		/// <summary>
		/// Returning the given index leaves the token untouched.
		/// </summary>
		protected abstract int ProcessSheetDefinition(int sheetDefinitionIndex);
		protected SheetDefinitionWalkerBase(WorkbookDataContext context)
			: base(context) {
		}
		public override void Visit(ParsedThingArea3d expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			// FormulaChanged is set only when the index really differs, so an unchanged formula
			// stays marked unchanged.
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			// The base visit runs after the remap and sees the new index.
			base.Visit(expression);
		}
		/// <summary>
		/// Same remap as for absolute 3D areas, applied to relative 3D areas.
		/// </summary>
		public override void Visit(ParsedThingArea3dRel expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		/// <summary>
		/// 3D area tokens in the error form still hold a sheet definition index, so they are
		/// remapped like valid ones.
		/// </summary>
		public override void Visit(ParsedThingAreaErr3d expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		public override void Visit(ParsedThingRef3d expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		public override void Visit(ParsedThingRef3dRel expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		public override void Visit(ParsedThingErr3d expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		/// <summary>
		/// External name tokens are included, so a name defined on a moved sheet definition follows
		/// the table too.
		/// </summary>
		public override void Visit(ParsedThingNameX expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
		/// <summary>
		/// Unknown external function tokens are remapped as well, so their sheet definition index
		/// stays in step with the others.
		/// </summary>
		public override void Visit(ParsedThingUnknownFuncExt expression) {
			int sheetDefinition = ProcessSheetDefinition(expression.SheetDefinitionIndex);
			if (expression.SheetDefinitionIndex != sheetDefinition) {
				expression.SheetDefinitionIndex = sheetDefinition;
				FormulaChanged = true;
			}
			base.Visit(expression);
		}
	}
	/// <summary>
	/// Remaps sheet definition indexes by lookup. With the table {2→5}, a reference with index 2
	/// becomes 5 and one with index 3 stays 3.
	/// </summary>
	public class SheetDefinitionIndexChangedWalker : SheetDefinitionWalkerBase {
		/// <summary>
		/// Holds the caller's dictionary itself, not a copy, so entries added to it later still
		/// affect lookups made during a walk.
		/// </summary>
		readonly Dictionary<int, int> indexTable;
		/// <summary>
		/// indexTable must not be null, because every visited token looks it up.
		/// </summary>
		public SheetDefinitionIndexChangedWalker(Dictionary<int, int> indexTable, WorkbookDataContext context)
			: base(context) {
			this.indexTable = indexTable;
		}
		protected override int ProcessSheetDefinition(int sheetDefinitionIndex) {
			int newSheetDefinitionIndex;
			// An index missing from the table is returned as is, so the base walker sees no
			// difference and leaves FormulaChanged untouched.
			if (indexTable.TryGetValue(sheetDefinitionIndex, out newSheetDefinitionIndex))
				return newSheetDefinitionIndex;
			return sheetDefinitionIndex;
		}
	}
}
