/*
 * Formula walkers over sheet definitions, used when copying between workbook contexts. The chart
 * walker renames sheet references but skips unknown external functions. The clone walker copies
 * each referenced sheet definition into the target context and hands back the target's index for
 * it.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region ChartRenameSheetDefinitionFormulaWalker
	public class ChartRenameSheetDefinitionFormulaWalker : RenameSheetDefinitionFormulaWalkerBase { 
		public ChartRenameSheetDefinitionFormulaWalker(string oldName, string newName, WorkbookDataContext source, WorkbookDataContext target)
			: base(oldName, newName, source, target) {
		}
		/// <summary>
		/// This empty override leaves unknown external function things untouched instead of passing
		/// them to the base handling.
		/// </summary>
		public override void Visit(ParsedThingUnknownFuncExt expression) {
		}
	}
	#endregion
	#region CloneSheetDefinitionFormulaWalker
	public class CloneShDefFormulaWalker : SheetDefinitionWalkerBase {
		WorkbookDataContext target;
		public CloneShDefFormulaWalker(WorkbookDataContext source, WorkbookDataContext target) : base(source) {
			this.target = target;
		}
		/// <summary>
		/// Fetches the definition by index from the source context, registers a clone in the
		/// target, and returns the index the target assigned.
		/// </summary>
		protected override int ProcessSheetDefinition(int sheetDefinitionIndex) {
			SheetDefinition sd = Context.GetSheetDefinition(sheetDefinitionIndex);
			SheetDefinition cloneSd = sd.Clone();
			int newIndex = target.RegisterSheetDefinition(cloneSd);
			return newIndex;
		}
	}
	#endregion
}
