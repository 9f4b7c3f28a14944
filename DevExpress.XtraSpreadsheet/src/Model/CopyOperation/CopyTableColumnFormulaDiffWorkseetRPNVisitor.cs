/*
 * Rewrites table references in a parsed formula to the names recorded by the name provider, and
 * marks the formula as changed when the name really differs.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region CopyTableColumnFormulaDiffWorkseetRPNVisitor
	public class CopyTableColumnFormulaDiffWorkseetRPNVisitor : ReplaceThingsPRNVisitor {
		ICopiedTableNameProvider actualTableNamePairs;
		public CopyTableColumnFormulaDiffWorkseetRPNVisitor(ICopiedTableNameProvider actualTableNamePairs) {
			this.actualTableNamePairs = actualTableNamePairs;
		}
		public override void Visit(ParsedThingTable thing) {
			base.Visit(thing);
			string sourceName = thing.TableName;
			string targetName;
			if (!actualTableNamePairs.TryGetNewTableName(sourceName, out targetName))
				return;
			thing.TableName = targetName;
			// A rename that only changes letter case, such as Table1 to TABLE1, still updates the
			// name but leaves FormulaChanged as it was.
			FormulaChanged |= !string.Equals(targetName, sourceName, System.StringComparison.OrdinalIgnoreCase);
		}
	}
	#endregion
}
