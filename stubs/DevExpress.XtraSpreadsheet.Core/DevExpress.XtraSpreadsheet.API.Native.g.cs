// Stand-in for namespace DevExpress.XtraSpreadsheet.API.Native (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.API.Native {
	public partial interface IRangeDataSource : System.Collections.IEnumerable {
		DevExpress.XtraSpreadsheet.API.Native.Implementation.RangeDataRow this[int p0] { get; }
		void Add(DevExpress.XtraSpreadsheet.API.Native.Implementation.RangeDataRow p0);
		dynamic AddNew();
		void ApplySort(System.ComponentModel.PropertyDescriptor p0, System.ComponentModel.ListSortDirection p1);
		void CancelNew(int p0);
		void ChangeBoundedRange(DevExpress.XtraSpreadsheet.Model.BoundedRangeSender p0);
		void EndNew(int p0);
		System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.API.Native.Implementation.RangeDataRow> GetEnumerator();
		System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] p0);
		string GetListName(System.ComponentModel.PropertyDescriptor[] p0);
		int IndexOf(DevExpress.XtraSpreadsheet.API.Native.Implementation.RangeDataRow p0);
		void Insert(int p0, DevExpress.XtraSpreadsheet.API.Native.Implementation.RangeDataRow p1);
		void RemoveAt(int p0);
		void RemoveSort();
		void SetSortingProperties(System.ComponentModel.PropertyDescriptor p0, System.ComponentModel.ListSortDirection p1);
		bool AllowEdit { get; }
		bool AllowNew { get; }
		bool AllowRemove { get; }
		int Count { get; }
		bool IsReadOnly { get; }
		bool IsSorted { get; }
		System.ComponentModel.ListSortDirection SortDirection { get; }
		System.ComponentModel.PropertyDescriptor SortProperty { get; }
		bool SupportsChangeNotification { get; }
		bool SupportsSorting { get; }
	}
}
