/*
 * Collects mappings from source objects to the copies made during a copy: slicer cache names,
 * slicers by name, pivot tables and pivot caches, plus a provider of copied table names. The four
 * dictionaries are created in the constructor and exposed by reference, so callers fill and read
 * them directly. The table name provider is settable and stays null until assigned.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation
{
    #region CopiedObjectsStorage
    public class CopiedObjectsStorage {
        /// <summary>
        /// String keys use the default Dictionary comparer, which is ordinal and case-sensitive,
        /// unlike the case-insensitive sets in DefinedNameValidationState.
        /// </summary>
        readonly Dictionary<string, string> sourceToTargetSlicerCacheTable;
        readonly Dictionary<string, Slicer> sourceToTargetSlicerTable;
        readonly Dictionary<PivotTable, PivotTable> sourceToTargetPivotTables;
        readonly Dictionary<PivotCache, PivotCache> sourceToTargetPivotCaches;
        ICopiedTableNameProvider tableNamePairs;
        public CopiedObjectsStorage() {
            this.sourceToTargetSlicerCacheTable = new Dictionary<string, string>();
            this.sourceToTargetSlicerTable = new Dictionary<string, Slicer>();
            this.sourceToTargetPivotTables = new Dictionary<PivotTable, PivotTable>();
            this.sourceToTargetPivotCaches = new Dictionary<PivotCache, PivotCache>();
        }
        public Dictionary<string, string> SourceToTargetSlicerCacheTable { get { return sourceToTargetSlicerCacheTable; } }
        public Dictionary<string, Slicer> SourceToTargetSlicerTable { get { return sourceToTargetSlicerTable; } }
        public Dictionary<PivotTable, PivotTable> SourceToTargetPivotTables { get { return sourceToTargetPivotTables; } }
        public Dictionary<PivotCache, PivotCache> SourceToTargetPivotCaches { get { return sourceToTargetPivotCaches; } }
        public ICopiedTableNameProvider TableNamePairs { get { return tableNamePairs; } set { tableNamePairs = value; } }
    }
    #endregion
}
