/*
 * A dictionary from a source SheetDefinition to an integer, used during copying and adding no
 * members of its own.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region SourceSheetDefinitionToTargetCache
    public class SourceSheetDefinitionToTargetCache : Dictionary<SheetDefinition, int> {
    }
    #endregion        
}
