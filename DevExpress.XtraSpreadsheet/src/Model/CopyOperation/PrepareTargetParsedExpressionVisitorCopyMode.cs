/*
 * Prepares a copied formula for the target. It first swaps table references for the names of their
 * copies, then lets the base visitor do the rest of its preparation.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using DevExpress.Office.Utils;
	#region PrepareTargetParsedExpressionVisitorCopyMode
	public class PrepareTargetParsedExpressionVisitorCopyMode : PrepareTargetParsedExpressionVisitor {
		readonly ICopiedTableNameProvider tableNameTranslation;
		public PrepareTargetParsedExpressionVisitorCopyMode(WorkbookDataContext targetContext, ICellTable target, ICopyEverythingArguments args, 
			ICopiedTableNameProvider copiedTableNameProvider, ICopyDefinedNamePart definedNamePart) 
			: base(targetContext, target, args, definedNamePart) {
				tableNameTranslation = copiedTableNameProvider;
		}
		public override void Visit(ParsedThingTable thing) {
			string newTableName;
			// Renaming before base.Visit means the base logic sees the target table name. Names
			// with no registered copy pass through unchanged.
			if (tableNameTranslation.TryGetNewTableName(thing.TableName, out newTableName))
				thing.TableName = newTableName;
			base.Visit(thing);
		}
	}
	#endregion
}
