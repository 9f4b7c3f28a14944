/*
 * Decides, during a batch copy of sheets, which sheet names in formulas should become external
 * references. It holds a sheet-definition cache for the caller and a set of sheet names that must
 * stay local. The constructor rejects null for both, and the cache can later be swapped through
 * the property.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class UpdateSheetNameInFormulasAtBatchSheetCopyHelper : IUpdateSheetNameInFormulasAtBatchSheetCopyHelper {
		SourceSheetDefinitionToTargetCache cache;
		ISet<String> doNotCreateExternalLinksForThisSheets;
		readonly string sourceWorksheetName;
		public UpdateSheetNameInFormulasAtBatchSheetCopyHelper(SourceSheetDefinitionToTargetCache cache, 
			ISet<String> doNotCreateExternalLinksForThisSheets, string sourceWorksheetName) {
			Guard.ArgumentNotNull(cache, "SourceSheetDefinitionToTargetCache");
			Guard.ArgumentNotNull(doNotCreateExternalLinksForThisSheets, "doNotCreateExternalLinksForThisSheets");
			this.cache = cache;
			this.doNotCreateExternalLinksForThisSheets = doNotCreateExternalLinksForThisSheets;
			this.sourceWorksheetName = sourceWorksheetName;
		}
		/// <summary>
		/// The setter does not repeat the constructor's null check.
		/// </summary>
		public SourceSheetDefinitionToTargetCache SourceSheetDefinitionToTargetCache {
			get { return cache; }
			set { cache = value; }
		}
		/// <summary>
		/// The source sheet itself and the sheets listed to skip stay local references. Only the
		/// source-name test ignores case; the skip test uses the set's own comparer.
		/// </summary>
		public bool IsSheetWillBeExternalSheet(string name) {
			bool isSelfSheet = string.Equals(sourceWorksheetName, name, StringComparison.OrdinalIgnoreCase);
			bool isSkip = this.doNotCreateExternalLinksForThisSheets != null && doNotCreateExternalLinksForThisSheets.Contains(name);
			// Example: with source "Data", the names "data" and any skipped name return false,
			// while an unlisted "Other" returns true.
			return !isSelfSheet && !isSkip;
		}
	}
}
