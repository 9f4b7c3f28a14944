/*
 * Keeps the aggregation state of pivot table cells: each cell holds one accumulator per affected
 * cache field, fed record by record through AddValue and merged into totals through AddValueGroup.
 * Reads go through GetValueByFieldIndex, which evaluates a calculated field's expression with the
 * workbook data context pointed at this cell, returns zero for fields that have group items but no
 * discrete grouping properties while a pivot table is current, or else asks the matching
 * accumulator for the consolidation function's result. An empty-cell subclass answers Missing
 * instead, and grand totals are kept as one dictionary per axis level.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.Office.Services;
	using DevExpress.Office.History;
	#region PivotCellCalculationInfo
	public class PivotCellCalculationInfo {
		#region Fields
		bool passedFilters;
		readonly IPivotCellDataFieldCalculationInfo[] fieldCalcInfos;
		#endregion
		public PivotCellCalculationInfo(PivotCellCalculationContext context) {
			// Slot i lines up with context.AffectedByDataFieldsFieldIndices[i]; GetValueCore and
			// SetValueCore map a cache field index back to its slot through the context.
			this.fieldCalcInfos = new IPivotCellDataFieldCalculationInfo[context.AffectedCellCount];
			for (int i = 0; i < context.AffectedCellCount; i++)
				this.fieldCalcInfos[i] = new PivotCellDataFieldCalculationInfo();
		}
		public PivotCellCalculationInfo(IPivotCellDataFieldCalculationInfo[] fieldCalcInfos) {
			// The array is adopted as is, so the caller and this instance share the same slots.
			this.fieldCalcInfos = fieldCalcInfos;
		}
		#region Properties
		public IPivotCellDataFieldCalculationInfo[] DataFieldInfos { get { return fieldCalcInfos; } }
		public bool PassedFilters {
			get { return passedFilters; }
			set { this.passedFilters = value; }
		}
		public int DataFieldsCount { get { return fieldCalcInfos.Length; } }
		#endregion
		/// <summary>
		/// For each slot i, reads the record's value of cache field
		/// AffectedByDataFieldsFieldIndices[i] and passes it to that slot's accumulator.
		/// </summary>
		internal void AddValue(IPivotCacheRecord record, PivotCellCalculationContext context) {
			for (int i = 0; i < context.AffectedCellCount; i++) {
				IPivotCacheRecordValue value = context.PivotTable.Cache.CacheFields.GetValue(record, context.AffectedByDataFieldsFieldIndices[i]);
				this.fieldCalcInfos[i].AddValue(value);
			}
		}
		/// <summary>
		/// Merges only when passedFilters is true, and then the flag is set and stays set because
		/// |= never clears it. Slots are merged by position, so both cells must share one context
		/// layout.
		/// </summary>
		internal void AddValueGroup(PivotCellCalculationInfo cellValue, bool passedFilters) {
			if (!passedFilters)
				return;
			for (int i = 0; i < fieldCalcInfos.Length; i++)
				this.fieldCalcInfos[i].AddValueGroup(cellValue.fieldCalcInfos[i]);
			this.passedFilters |= passedFilters;
		}
		/// <summary>
		/// Unconditional merge that leaves PassedFilters unchanged.
		/// </summary>
		internal void AddValueGroup(PivotCellCalculationInfo cellValue) {
			for (int i = 0; i < fieldCalcInfos.Length; i++)
				this.fieldCalcInfos[i].AddValueGroup(cellValue.fieldCalcInfos[i]);
		}
		public VariantValue GetValue(int dataFieldIndex, PivotDataConsolidateFunction function, PivotCellCalculationContext context) {
			// Translates a data field position into its cache field index, e.g. data field 0 built
			// on cache field 3 reads the slot that belongs to cache field 3.
			int fieldIndex = context.PivotTable.DataFields[dataFieldIndex].FieldIndex;
			return GetValueByFieldIndex(function, context, fieldIndex);
		}
		public VariantValue GetValueByFieldIndex(PivotDataConsolidateFunction function, PivotCellCalculationContext context, int fieldIndex) {
			IPivotCacheField cacheField = context.PivotTable.Cache.CacheFields[fieldIndex];
			if (cacheField.IsCalculated)
				return GetCalculatedValue(context, cacheField);
			if (context.PivotTable.Worksheet.DataContext.CurrentPivotTable != null) {
				PivotCacheFieldGroup group = cacheField.FieldGroup;
				// Such fields yield 0 instead of their aggregate while a pivot table is being
				// evaluated.
				if (group.GroupItems.Count > 0 && group.DiscreteGroupingProperties.Count == 0) {
					return 0d;
				}
			}
			return GetValueCore(fieldIndex, function, context);
		}
		/// <summary>
		/// Saves the three current-state references, points them at this pivot table, context and
		/// cell so the expression resolves against this cell, and restores them in finally so
		/// nested or failing evaluations leave the earlier state intact.
		/// </summary>
		VariantValue GetCalculatedValue(PivotCellCalculationContext context, IPivotCacheField cacheField) {
			WorkbookDataContext dataContext = context.PivotTable.Worksheet.DataContext;
			PivotTable currentPivotTable = dataContext.CurrentPivotTable;
			PivotCellCalculationContext currentPivotCellCalculationContext = dataContext.CurrentPivotCellCalculationContext;
			PivotCellCalculationInfo currentPivotCellCalculationInfo = context.CurrentPivotCellCalculationInfo;
			dataContext.CurrentPivotTable = context.PivotTable;
			dataContext.CurrentPivotCellCalculationContext = context;
			context.CurrentPivotCellCalculationInfo = this;
			try {
				return cacheField.Expression.Evaluate(dataContext);
			}
			finally {
				dataContext.CurrentPivotTable = currentPivotTable;
				dataContext.CurrentPivotCellCalculationContext = currentPivotCellCalculationContext;
				context.CurrentPivotCellCalculationInfo = currentPivotCellCalculationInfo;
			}
		}
		protected virtual VariantValue GetValueCore(int fieldIndex, PivotDataConsolidateFunction function, PivotCellCalculationContext context) {
			int affectedFieldIndex = context.GetAffectedFieldIndexByFieldIndex(fieldIndex);
			return this.fieldCalcInfos[affectedFieldIndex].GetValue(function);
		}
		internal void SetValueByDataFieldIndex(int dataFieldIndex, VariantValue value, PivotCellCalculationContext context) {
			PivotDataField dataField = context.PivotTable.DataFields[dataFieldIndex];
			SetValueFieldIndex(dataField.FieldIndex, dataField.Subtotal, value, context);
		}
		internal void SetValueFieldIndex(int fieldIndex, PivotDataConsolidateFunction function, VariantValue value, PivotCellCalculationContext context) {
			IPivotCacheField cacheField = context.PivotTable.Cache.CacheFields[fieldIndex];
			// Calculated fields have no stored slot to overwrite, so setting one throws.
			if (cacheField.IsCalculated)
				throw new InvalidOperationException("Value can not be set for the calculated field");
			SetValueCore(fieldIndex, function, value, context);
		}
		protected virtual void SetValueCore(int fieldIndex, PivotDataConsolidateFunction function, VariantValue value, PivotCellCalculationContext context) {
			int affectedFieldIndex = context.GetAffectedFieldIndexByFieldIndex(fieldIndex);
			// The accumulator is replaced by a fixed value; the function argument is not used
			// here.
			this.fieldCalcInfos[affectedFieldIndex] = new PivotCalculatedItemValue(value, context.PivotTable.DocumentModel.DataContext);
		}
	}
	#endregion
	#region PivotCellEmptyCalculationInfo
	/// <summary>
	/// Only GetValueCore is overridden, so calculated fields still evaluate and grouped fields can
	/// still yield 0, because GetValueByFieldIndex handles those cases before reaching it.
	/// </summary>
	public class PivotCellEmptyCalculationInfo : PivotCellCalculationInfo {
		public PivotCellEmptyCalculationInfo(PivotCellCalculationContext context)
			: base(context) {
		}
		protected override VariantValue GetValueCore(int fieldIndex, PivotDataConsolidateFunction function, PivotCellCalculationContext context) {
			return VariantValue.Missing;
		}
	}
	#endregion
	#region AxisGrandTotals
	public class AxisGrandTotals {
		#region Fields
		readonly AxisGrandTotalsLevel[] levels;
		#endregion
		public AxisGrandTotals(int levelCount) {
			// Every level is created up front, so the indexer returns a level for any index from 0
			// to levelCount - 1.
			this.levels = new AxisGrandTotalsLevel[levelCount];
			for (int i = 0; i < levelCount; i++)
				this.levels[i] = new AxisGrandTotalsLevel();
		}
		#region Properties
		public AxisGrandTotalsLevel this[int index] { get { return this.levels[index]; } }
		public AxisGrandTotalsLevel[] Levels { get { return this.levels; } }
		#endregion
	}
	#endregion
	#region AxisGrandTotalsLevel
	/// <summary>
	/// Maps each data key at one axis level to the merged calculation info for that key.
	/// </summary>
	public class AxisGrandTotalsLevel : Dictionary<PivotDataKey, PivotCellCalculationInfo> {
		public AxisGrandTotalsLevel() {
		}
	}
	#endregion
}
