/*
 * Removes calculated fields from a pivot cache and, for each field kept, records its new-to-old
 * index mapping and marks its items up to date, leaving tables out of date at the Layout level. A
 * separate visitor flags a parsed formula as invalid when it holds a name reference with a
 * negative index.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotClearCalculatedFieldsCommand
	public class PivotClearCalculatedFieldsCommand : PivotCacheTransactionCommand {
		public PivotClearCalculatedFieldsCommand(PivotCache pivotCache, IErrorHandler errorHandler)
			: base(errorHandler, pivotCache) {
		}
		protected override PivotTableOutOfDateState State { get { return PivotTableOutOfDateState.Layout; } }
		#region Logic
		/// <summary>
		/// Called on every field before the removal check; it does nothing here and exists for
		/// subclasses to override.
		/// </summary>
		protected virtual void CorrectFormula(IPivotCacheField cacheField) {
		}
		protected virtual bool ShouldRemoveField(IPivotCacheField cacheField, int fieldIndex) {
			return cacheField.IsCalculated;
		}
		protected internal override void ExecuteCore() {
			int i = 0;
			// Increments on every pass, so it holds the field's original index. For fields [A,
			// Calc, B], A maps 0 to 0; Calc is removed, leaving B at new index 1, which maps to
			// old index 2.
			int deleted = 0;
			while (i < PivotCache.CacheFields.Count) {
				IPivotCacheField cacheField = PivotCache.CacheFields[i];
				CorrectFormula(cacheField);
				if (ShouldRemoveField(cacheField, deleted))
					PivotCache.CacheFields.RemoveAt(i);
				else {
					RefreshInfo.AddNewToOldFieldIndices(i, deleted);
					RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
					// Advances only when a field is kept, because RemoveAt shifts the next field
					// into position i.
					i++;
				}
				deleted++;
			}
		}
		#endregion
	}
	#endregion
	#region PivotCalculatedFieldValidationVisitor
	public class PivotCalculatedFieldValidationVisitor : ParsedThingVisitor {
		public PivotCalculatedFieldValidationVisitor() {
			IsValid = true;
		}
		public bool IsValid { get; set; }
		public override void Visit(ParsedThingSxName thing) {
			base.Visit(thing);
			// Once cleared, the flag stays false because nothing sets it back.
			if (thing.Index < 0)
				IsValid = false;
		}
	}
	#endregion
}
