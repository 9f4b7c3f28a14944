/*
 * Models slicer caches, which connect a slicer to a table column or to pivot tables, together with
 * the undoable collections that hold them. The abstract base answers each removal or refresh
 * notice with true by default. Subclasses return false when their own source disappears: table
 * caches compare against their column, while pivot caches track their connected pivot tables and
 * forward pivot cache notices to their ISlicerCacheData. A cache's name follows a matching defined
 * name; a rename is applied under history and raises NameChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region SlicerCache
	public abstract class SlicerCache : DevExpress.XtraSpreadsheet.Utils.ISpreadsheetNamedObject, DevExpress.Office.ISupportsCopyFrom<SlicerCache> {
		string name;
		DevExpress.XtraSpreadsheet.Utils.NameChangedEventHandler onNameChanged;
		protected SlicerCache(string name) {
			this.name = name;
		}
		public string Name { get { return name; } }
		public bool HideItemsWithNoData { get; set; }
		public event DevExpress.XtraSpreadsheet.Utils.NameChangedEventHandler NameChanged { add { onNameChanged += value; } remove { onNameChanged -= value; } }
		/// <summary>
		/// Passes the new name first and the old name second. Nothing is raised when no handler is
		/// attached.
		/// </summary>
		protected internal void RaiseNameChanged(string name, string oldName) {
			if (onNameChanged != null) {
				DevExpress.XtraSpreadsheet.Utils.NameChangedEventArgs args = new DevExpress.XtraSpreadsheet.Utils.NameChangedEventArgs(name, oldName);
				onNameChanged(this, args);
			}
		}
		public virtual bool CanChangePivotCache(PivotTable pivotTable) {
			return true;
		}
		public virtual void OnPivotCacheChanged(PivotCache oldCache, PivotCache newCache) {
		}
		public virtual bool OnPivotCacheRefreshed(PivotCache cache, PivotTableCacheRefreshInfo refreshInfo) {
			return true;
		}
		public virtual void OnPivotCacheRefreshed(PivotTable pivotTable, PivotTableCacheRefreshInfo refreshInfo) {
		}		
		public virtual bool OnPivotTableRemoved(PivotTable pivotTable) {
			return true;
		}
		public virtual bool OnTableRemoved(Table table) {
			return true;
		}
		public virtual bool OnTableColumnRemoved(TableColumn column) {
			return true;
		}
		/// <summary>
		/// Returns false when the removed defined name matches this cache's name, ignoring case,
		/// and true otherwise.
		/// </summary>
		public bool OnDefinedNameRemoved(DefinedName name) {
			return !CurrentDefinedName(name.Name);
		}
		/// <summary>
		/// Follows a rename of the matching defined name. The history value goes from oldName to
		/// the new name, and SetNameCore then stores the new name and raises NameChanged. Example:
		/// a cache named Slicer_Region and a defined name SLICER_REGION renamed to Slicer_Area
		/// leave the cache named Slicer_Area.
		/// </summary>
		public void OnDefinedNameRenamed(DefinedName name, string oldName) {
			if (CurrentDefinedName(oldName))
				HistoryHelper.SetValue(name.Workbook, oldName, name.Name, SetNameCore);
		}
		/// <summary>
		/// Uses an invariant-culture, case-insensitive comparison against the current name.
		/// </summary>
		bool CurrentDefinedName(string name) {
			return DevExpress.Utils.StringExtensions.CompareInvariantCultureIgnoreCase(Name, name) == 0;
		}
		void SetNameCore(string value) {
			string oldName = this.name;
			this.name = value;
			RaiseNameChanged(this.name, oldName);
		}
		#region ISupportsCopyFrom<SlicerCache> Members
		/// <summary>
		/// Copies only HideItemsWithNoData; the name is left as it is.
		/// </summary>
		public void CopyFrom(SlicerCache value) {
			this.HideItemsWithNoData = value.HideItemsWithNoData;
		}
		#endregion
	}
	#endregion
	#region TableSlicerCache
	public class TableSlicerCache : SlicerCache, DevExpress.Office.ISupportsCopyFrom<TableSlicerCache> {
		readonly TableColumn column;
		/// <summary>
		/// Table slicer caches default to ascending sort, custom list sort on, and items with data
		/// shown at the top.
		/// </summary>
		public TableSlicerCache(string name, TableColumn column) : base(name) {
			this.column = column;
			this.SortOrder = SlicerCacheSortOrder.Ascending;
			this.CustomListSort = true;
			this.CrossFilter = SlicerCacheCrossFilter.ShowItemsWithDataAtTop;
		}
		public TableColumn Column { get { return column; } }
		public SlicerCacheSortOrder SortOrder { get; set; }
		public bool CustomListSort { get; set; }
		public SlicerCacheCrossFilter CrossFilter { get; set; }
		/// <summary>
		/// Returns false when the removed table owns this cache's column.
		/// </summary>
		public override bool OnTableRemoved(Table table) {
			return column.Table != table;
		}
		/// <summary>
		/// The parameter hides the field, so this.column refers to the cache's own column. The
		/// method returns false only when that exact column is removed.
		/// </summary>
		public override bool OnTableColumnRemoved(TableColumn column) {
			return column != this.column;
		}
		#region ISupportsCopyFrom<TableSlicerCache> Members
		public void CopyFrom(TableSlicerCache value) {
			// Throws on a null source before copying anything. It then copies the base settings
			// and the three sort and filter settings; the column is kept.
			DevExpress.Utils.Guard.ArgumentNotNull(value, "sourceTableSlicerCache");
			base.CopyFrom(value);
			this.SortOrder = value.SortOrder;
			this.CustomListSort = value.CustomListSort;
			this.CrossFilter = value.CrossFilter;
		}
		#endregion
	}
	#endregion
	#region PivotSlicerCache
	public class PivotSlicerCache : SlicerCache {
		readonly SlicerCachePivotTableCollection pivotTables;
		readonly ISlicerCacheData data;
		readonly string fieldName;
		public PivotSlicerCache(string name, string fieldName, SlicerCachePivotTableCollection pivotTables, ISlicerCacheData data) : base(name) {
			this.fieldName = fieldName;
			this.pivotTables = pivotTables;
			this.data = data;
		}
		public SlicerCachePivotTableCollection PivotTables { get { return pivotTables; } }
		public ISlicerCacheData Data { get { return data; } }
		public string FieldName { get { return fieldName; } }
		/// <summary>
		/// Refuses only when pivotTable is one of two or more tables sharing this cache. With
		/// PivotTables {A, B}, asking for A gives false and asking for C gives true; with {A}
		/// alone, A gives true.
		/// </summary>
		public override bool CanChangePivotCache(PivotTable pivotTable) {
			return PivotTables.Count <= 1 || !PivotTables.Contains(pivotTable);
		}
		public override void OnPivotCacheChanged(PivotCache oldCache, PivotCache newCache) {
			Data.OnPivotCacheChanged(oldCache, newCache);
		}
		public override bool OnPivotCacheRefreshed(PivotCache cache, PivotTableCacheRefreshInfo refreshInfo) {
			return Data.OnPivotCacheRefreshed(this.FieldName, cache, refreshInfo);
		}
		/// <summary>
		/// Forwards the refresh only when pivotTable is the single table connected to this cache,
		/// and passes that table's current Cache.
		/// </summary>
		public override void OnPivotCacheRefreshed(PivotTable pivotTable, PivotTableCacheRefreshInfo refreshInfo) {
			if ((this.PivotTables.Count == 1) && (this.PivotTables[0] == pivotTable))
				OnPivotCacheRefreshed(pivotTable.Cache, refreshInfo);
		}
		/// <summary>
		/// Returns true when no tables were connected. Otherwise it removes pivotTable, which has
		/// no effect if the table is absent, and reports whether any table remains. Example: {A}
		/// minus A gives false, while {A, B} minus A gives true.
		/// </summary>
		public override bool OnPivotTableRemoved(PivotTable pivotTable) {
			if (pivotTables.Count == 0)
				return true;
			pivotTables.Remove(pivotTable);
			return pivotTables.Count > 0;
		}
	}
	#endregion
	public class SlicerCachePivotTableCollection : DevExpress.Office.UndoableCollection<PivotTable> {
		public SlicerCachePivotTableCollection(DocumentModel documentModel) : base(documentModel.MainPart) {
		}
		/// <summary>
		/// Reads an int identifier from the history stream and resolves it through the reader. The
		/// as cast yields null when the resolved object is not a PivotTable.
		/// </summary>
		public override PivotTable DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as PivotTable;
		}
	}
	#region SlicerCacheCollection
	public class SlicerCacheCollection : UndoableNamedItemCollection<SlicerCache> {
		public SlicerCacheCollection(DevExpress.Office.IDocumentModelPart documentModelPart) : base(documentModelPart) {
		}
		/// <summary>
		/// Casts the base DocumentModel, so the collection's part must belong to a spreadsheet
		/// DocumentModel or the cast throws.
		/// </summary>
		protected internal DocumentModel Workbook { get { return (DocumentModel)DocumentModel; } }
		public override DevExpress.Office.UndoableClonableCollection<SlicerCache> GetNewCollection(DevExpress.Office.IDocumentModelPart documentModelPart) {
			return new SlicerCacheCollection(documentModelPart);
		}
		public override SlicerCache GetCloneItem(SlicerCache item, DevExpress.Office.IDocumentModelPart documentModelPart) {
			throw new InvalidOperationException("Not implemeted.");
		}
		public override SlicerCache DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as SlicerCache;
		}
	}
	#endregion
}
