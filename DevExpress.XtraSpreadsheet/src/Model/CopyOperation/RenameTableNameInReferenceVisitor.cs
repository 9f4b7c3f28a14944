/*
 * Walks formula tokens and renames each table reference whose old name the provider maps to a new
 * one, then lets the base walker continue. FormulaChanged is set by a case-insensitive comparison,
 * so a rename that differs only in case does not count as a change.
 */
using DevExpress.Utils;
using System;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class RenameTableNameInReferenceVisitor : WorkbookFormulaWalker {
		private readonly ICopiedTableNameProvider tableNameTranslation;
		public RenameTableNameInReferenceVisitor(WorkbookDataContext dataContext, ICopiedTableNameProvider tableNameTranslation) : base(dataContext) {
			Guard.ArgumentNotNull(tableNameTranslation, "tableNameTranslation");
			this.tableNameTranslation = tableNameTranslation;
		}
		public override void Visit(ParsedThingTable thing) {
			string newTableName;
			string oldTableName = thing.TableName;
			if (tableNameTranslation.TryGetNewTableName(thing.TableName, out newTableName)) {
				thing.TableName = newTableName;
				FormulaChanged = !string.Equals(oldTableName, newTableName, StringComparison.OrdinalIgnoreCase);
			}
			base.Visit(thing);
		}
	}
}
