/*
 * Maps each source table name to the name its copy gets, so formula rewriting can look up the new
 * name. The empty variant answers every lookup with false and ignores registrations, for copies
 * that rename no tables.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System.Collections.Generic;
	#region CopiedTableNameProvider
	public class CopiedTableNameProvider : ICopiedTableNameProvider, IRegisterNewTable {
		Dictionary<string, string> tableNameTranslation = new Dictionary<string, string>();
		public bool TryGetNewTableName(string name, out string newName) { 
			return tableNameTranslation.TryGetValue(name, out newName); 
		}
		public void Register(string sourceTableName, string targetTableName) {
			// Dictionary.Add throws ArgumentException if the same source name is registered twice.
			// Lookups use the default, case-sensitive string comparer.
			tableNameTranslation.Add(sourceTableName, targetTableName);
		}
	}
	#endregion
	#region EmptyCopiedTableNameProvider
	public class EmptyCopiedTableNameProvider : ICopiedTableNameProvider, IRegisterNewTable {
		public bool TryGetNewTableName(string name, out string newName) { 
			newName = string.Empty;
			return false;
		}
		public void Register(string sourceTableName, string targetTableName) {
		}
	}
	#endregion
}
