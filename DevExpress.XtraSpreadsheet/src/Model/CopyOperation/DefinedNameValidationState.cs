/*
 * Tracks which defined names and table names are already taken while names are copied from a
 * source sheet to a target sheet, and which source names were mapped to which new names. Every set
 * and dictionary is built lazily on first read and uses case-insensitive ordinal comparison. The
 * Register methods keep the used-name sets in step with each decision, and ContainsDefinedName
 * serves as the IUsedNameSet check during conflict resolution.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation
{
    public class DefinedNameValidationState: IUsedNameSet {
        readonly Worksheet targetSheet;
        readonly Worksheet sourceSheet;
        Dictionary<string, string> alreadyResolvedGlobalNames;
        Dictionary<string, string> alreadyResolvedLocalNames;
        HashSet<string> tableNames;
        HashSet<string> existingGlobalDefinedNames;
        HashSet<string> existingLocalDefinedNames;
        /// <summary>
        /// Shared comparer, so "Rate" and "RATE" count as the same name in every lookup here.
        /// </summary>
        readonly StringComparer ordinalIgnoreCaseComparer = StringComparer.OrdinalIgnoreCase;
        public DefinedNameValidationState(Worksheet sourceSheet, Worksheet targetSheet) {
            this.sourceSheet = sourceSheet;
            this.targetSheet = targetSheet;
        }
        public Dictionary<string, string> ResolvedGlobalNames {
            get {
                if (alreadyResolvedGlobalNames == null)
                    alreadyResolvedGlobalNames = new Dictionary<string, string>(ordinalIgnoreCaseComparer);
                return alreadyResolvedGlobalNames;
            }
            set { alreadyResolvedGlobalNames = value; }
        }
        public Dictionary<string, string> ResolvedLocalNames { 
            get {
                if (alreadyResolvedLocalNames == null)
                    alreadyResolvedLocalNames = new Dictionary<string, string>(ordinalIgnoreCaseComparer);
                return alreadyResolvedLocalNames;
            }
        }
        /// <summary>
        /// Table names come from the target workbook and are cached on first read;
        /// SetTargetTableNames can replace the cache at any time.
        /// </summary>
        public HashSet<string> TableNames {
            get {
                if (tableNames == null) {
                    List<string> names = targetSheet.Workbook.GetTableNames();
                    tableNames = new HashSet<string>(names, ordinalIgnoreCaseComparer);
                }
                return tableNames;
            }
        }
        /// <summary>
        /// Target workbook names are added only when the workbooks differ, otherwise the same
        /// collection would be listed twice. For example, 3 target names and 2 source names from
        /// another workbook give a capacity of 5, and duplicates collapse in the resulting set.
        /// </summary>
        HashSet<string> InitializeGlobalUsedNames() {
            bool workbooksAreDifferent = sourceSheet.Workbook != targetSheet.Workbook;
            DefinedNameCollection targetDefinedName = targetSheet.Workbook.DefinedNames;
            DefinedNameCollection sourceDefinedName = sourceSheet.Workbook.DefinedNames;
            int capacity = CalculateListCapacity(targetDefinedName, sourceDefinedName, workbooksAreDifferent);
            List<string> names = new List<string>(capacity);
            if (workbooksAreDifferent)
                AddNamesFromDefinedNameCollection(names, targetDefinedName);
            AddNamesFromDefinedNameCollection(names, sourceDefinedName);
            return new HashSet<string>(names, ordinalIgnoreCaseComparer);
        }
        /// <summary>
        /// Same rule for sheet-scoped names: the target sheet's names are added only when it is a
        /// different sheet from the source.
        /// </summary>
        HashSet<string> InitializeLocalUsedNames() {
            bool sheetsAreDifferent = sourceSheet != targetSheet;
            DefinedNameCollection targetSheetDefinedName = targetSheet.DefinedNames;
            DefinedNameCollection sourceSheetDefinedName = sourceSheet.DefinedNames;
            int capacity = CalculateListCapacity(targetSheetDefinedName, sourceSheetDefinedName, sheetsAreDifferent);
            List<string> names = new List<string>(capacity);
            if (sheetsAreDifferent)
                AddNamesFromDefinedNameCollection(names, targetSheetDefinedName);
            AddNamesFromDefinedNameCollection(names, sourceSheetDefinedName);
            return new HashSet<string>(names, ordinalIgnoreCaseComparer);
        }
        public HashSet<string> ExistingGlobalDefinedNames {
            get {
                if (existingGlobalDefinedNames == null) existingGlobalDefinedNames = InitializeGlobalUsedNames();
                return existingGlobalDefinedNames;
            }
            set { existingGlobalDefinedNames = value; }
        }
        public HashSet<string> ExistingLocalDefinedNames {
            get {
                if (existingLocalDefinedNames == null)   existingLocalDefinedNames = InitializeLocalUsedNames();
                return existingLocalDefinedNames;
            }
        }
        /// <summary>
        /// Yields local names before global ones; a name present in both sets is yielded twice.
        /// </summary>
        public IEnumerable<string> ExistingDefinedNames {
            get {
                foreach (string name in ExistingLocalDefinedNames)
                    yield return name;
                foreach (string name in ExistingGlobalDefinedNames)
                    yield return name;
            }
        }
        public void SetTargetTableNames(HashSet<string> existingTargetTableNames) {
            tableNames = existingTargetTableNames;
        }
        /// <summary>
        /// Global names are checked first; local names are consulted only when no global name
        /// matches.
        /// </summary>
        public bool ContainsDefinedName(string name) {
            bool result = ExistingGlobalDefinedNames.Contains(name);
            if (result) 
                return result;
            result = ExistingLocalDefinedNames.Contains(name);
            
            return result;
        }
        /// <summary>
        /// The corrected name is added to the used set only if that set was already built;
        /// otherwise it is built from the collections on its first read. Dictionary.Add throws if
        /// oldName was already registered, compared case-insensitively.
        /// </summary>
        public string RegisterLocalDefinedName(string oldName, string correctedName) {
            if (existingLocalDefinedNames != null)
                existingLocalDefinedNames.Add(correctedName);
            ResolvedLocalNames.Add(oldName, correctedName);
            return correctedName;
        }
        /// <summary>
        /// Same pattern as RegisterLocalDefinedName, applied to the global set and global map.
        /// </summary>
        public string RegisterGlobalDefinedName(string oldName, string correctedName) {
            if (existingGlobalDefinedNames != null)
                existingGlobalDefinedNames.Add(correctedName);
            ResolvedGlobalNames.Add(oldName, correctedName);
            return correctedName;
        }
        public bool CheckConflictWithTable(string name) {
            return TableNames.Contains(name);
        }
        /// <summary>
        /// When the collections are the same, only the second one's count is used, matching what
        /// the Initialize methods add.
        /// </summary>
        int CalculateListCapacity(DefinedNameCollection one, DefinedNameCollection two, bool isDifferent) {
            int result = 0;
            if (isDifferent)
                result += one.Count;
            result += two.Count;
            return result;
        }
        /// <summary>
        /// Names are taken from the keys of the collection's NamesHash.
        /// </summary>
        void AddNamesFromDefinedNameCollection(List<string> names, DefinedNameCollection definedNames) {
            Dictionary<string, DefinedNameBase>.KeyCollection keySet = definedNames.NamesHash.Keys;
            names.AddRange(keySet);
        }
    }
}
