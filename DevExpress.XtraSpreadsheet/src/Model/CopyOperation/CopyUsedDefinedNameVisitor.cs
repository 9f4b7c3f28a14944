/*
 * Walks a formula that is being copied and carries the defined names it uses over to the target.
 * External-sheet name references go to the defined-name part only when a gathering visitor records
 * them. Plain name references are renamed through conflict resolution.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region CopyUsedDefinedNameVisitor
	public class CopyUsedDefinedNameVisitor : ReferenceThingsRPNVisitor {
		readonly ICopyEverythingArguments args;
		readonly ICopyDefinedNamePart definedNamePart;
		public CopyUsedDefinedNameVisitor(WorkbookDataContext targetContext, ICellTable target, ICopyEverythingArguments args, ICopyDefinedNamePart definedNamePart) : base(targetContext) {
			this.args = args;
			this.definedNamePart = definedNamePart;
		}
		protected ICopyDefinedNamePart DefinedNamePart {
			get { return definedNamePart; }
		}
		public override void Visit(ParsedThingNameX thing) {
			bool shouldProcess = ShouldProcess(thing);
			if(shouldProcess)
				DefinedNamePart.ProcessParsedThingNameXWithExternalSheetDefinition(thing);
			base.Visit(thing);
		}
		/// <summary>
		/// Runs a new CopyFormulaGatherAllDefinedNamesRPNVisitor on just this thing. It reads the
		/// ThingsWithExternalSheetDefinitions count before and after the visit, so the result is
		/// true only if visiting this thing added an entry.
		/// </summary>
		bool ShouldProcess(ParsedThingNameX thing) {
			CopyFormulaGatherAllDefinedNamesRPNVisitor visitor = new CopyFormulaGatherAllDefinedNamesRPNVisitor(args);
			int count1 = visitor.ThingsWithExternalSheetDefinitions.Count;
			visitor.Visit(thing);
			int count2 = visitor.ThingsWithExternalSheetDefinitions.Count;
			return !(count1 == count2);
		}
		public override void Visit(ParsedThingName thing) {
			base.Visit(thing);
			string definedName = thing.DefinedName;
			// No offset is applied. The returned name, which may change to avoid a clash in the
			// target, replaces the one in the formula.
			CellPositionOffset offset = CellPositionOffset.None;
			string changedDefinedName = definedNamePart.ProcessDefinedNameInExpressionsWithConflictResolve(definedName, offset);
			thing.DefinedName = changedDefinedName;
		}
	}
	#endregion
}
