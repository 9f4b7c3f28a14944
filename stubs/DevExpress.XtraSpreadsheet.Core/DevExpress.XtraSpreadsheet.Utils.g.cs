// Stand-in for namespace DevExpress.XtraSpreadsheet.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Utils {
	public partial class DoubleComparer {
		public DoubleComparer() { }
		public static int Compare(object p0, object p1) { return default; }
	}
	public partial class Enumerable<T> : System.Collections.Generic.IEnumerable<T> {
		readonly System.Func<System.Collections.Generic.IEnumerator<T>> createEnumerator;
		public Enumerable(System.Func<System.Collections.Generic.IEnumerator<T>> createEnumerator) { this.createEnumerator = createEnumerator; }
		public System.Collections.Generic.IEnumerator<T> GetEnumerator() { return createEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
	public partial class EnumeratorConverter<T1, T2> : System.Collections.Generic.IEnumerator<T2> {
		readonly System.Collections.Generic.IEnumerator<T1> inner;
		readonly System.Func<T1, T2> convert;
		public EnumeratorConverter(System.Collections.Generic.IEnumerator<T1> inner, System.Func<T1, T2> convert) { this.inner = inner; this.convert = convert; }
		public virtual void Dispose() { inner.Dispose(); }
		public virtual bool MoveNext() { return inner.MoveNext(); }
		public virtual void Reset() { inner.Reset(); }
		public virtual T2 Current { get { return convert(inner.Current); } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial interface IIndexRange {
		int EndIndex { get; }
		int StartIndex { get; }
	}
	public partial interface IMultipleDictionaryItem<T> {
		DevExpress.XtraSpreadsheet.Utils.IMultipleDictionaryItem<T> Add(T p0);
		T GetPrimaryItem();
		DevExpress.XtraSpreadsheet.Utils.IMultipleDictionaryItem<T> Remove(T p0);
	}
	public partial class IndicesChecker {
		public IndicesChecker() { }
		public static int MaxColumnCount { get; set; }
		public static dynamic MaxColumnIndex { get; set; }
		public static int MaxRowCount { get; set; }
		public static dynamic MaxRowIndex { get; set; }
	}
	public partial interface IRleCollection<T> {
		dynamic Length { get; }
	}
	public partial interface ISerializableRleCollection<T> {
		void Deserialize(DevExpress.Office.History.IHistoryReader p0, object p1);
		void Serialize(DevExpress.Office.History.IHistoryWriter p0, object p1);
	}
	public partial interface IShiftableCollection<T> : System.Collections.IEnumerable where T : DevExpress.XtraSpreadsheet.IIndexedObject {
		T GetItem(int p0);
		int LookUpLeafBinarySearch(int p0);
		void SetItem(int p0, T p1);
		DevExpress.XtraSpreadsheet.Utils.ShiftableCollectionLeafs<T> Leafs { get; }
	}
	public partial interface IShiftableCollectionHistoryRouter<T> {
		void ClearItem(int p0);
		void SetItem(int p0, T p1);
		void ShiftDown(int p0, int p1);
		void ShiftUp(int p0, int p1);
	}
	public partial interface IShiftableCollectionIndexedAccess<T> : System.Collections.IEnumerable where T : DevExpress.XtraSpreadsheet.IIndexedObjectColumns {
		T GetItem(int p0);
		int LookUpLeaf(int p0);
		void SetItem(int p0, T p1);
		DevExpress.XtraSpreadsheet.Utils.ShiftableCollectionLeafsIndexedAccess<T> Leafs { get; }
	}
	public partial interface ISpreadsheetChildObject {
		dynamic Parent { get; }
	}
	public partial interface ISpreadsheetNamedObject {
	}
	public partial class NameChangedEventArgs {
		public NameChangedEventArgs() { }
		public NameChangedEventArgs(string p0, string p1) { }
	}
	public delegate void NameChangedEventHandler(DevExpress.XtraSpreadsheet.Model.SlicerCache p0, DevExpress.XtraSpreadsheet.Utils.NameChangedEventArgs p1);
	public partial class PackedValues {
		public PackedValues() { }
		public static bool GetBoolBitValue(byte p0, byte p1) { return default; }
		public static bool GetBoolBitValue(uint p0, uint p1) { return default; }
		public static bool GetBoolBitValue(byte p0, object p1) { return default; }
		public static dynamic GetIntBitValue(uint p0, int p1, int p2) { return default; }
		public static dynamic GetIntBitValue(uint p0, int p1) { return default; }
		public static void SetBoolBitValue(ref byte p0, byte p1, bool p2) { }
		public static void SetBoolBitValue(ref uint p0, uint p1, bool p2) { }
		public static void SetBoolBitValue(ref byte p0, object p1, bool p2) { }
		public static void SetIntBitValue(ref uint p0, int p1, int p2, int p3) { }
		public static void SetIntBitValue(ref uint p0, int p1, short p2) { }
	}
	public partial class RleCollection<T> : DevExpress.XtraSpreadsheet.Utils.IRleCollection<T> {
		public RleCollection() { }
		public RleCollection(int p0, object p1) { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual dynamic GetIndexRangeEnumerable(bool p0, int p1, object p2) { return default; }
		public virtual dynamic Length { get; set; }
	}
	public partial class ShiftableCollectionExistingItemsDirectEnumerator<T> : System.Collections.Generic.IEnumerator<T> {
		public ShiftableCollectionExistingItemsDirectEnumerator() { }
		public ShiftableCollectionExistingItemsDirectEnumerator(object p0, int p1, int p2) { }
		public virtual void Dispose() { }
		public virtual bool MoveNext() { return default; }
		public virtual void Reset() { }
		public virtual T Current { get; set; }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class ShiftableCollectionIndexedAccessShiftDownHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public ShiftableCollectionIndexedAccessShiftDownHistoryItem() { }
		public ShiftableCollectionIndexedAccessShiftDownHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1, int p2, object p3) { }
		public ShiftableCollectionIndexedAccessShiftDownHistoryItem(dynamic p0, int p1, int p2, DevExpress.XtraSpreadsheet.Utils.UndoableShiftableCollectionIndexedAccess<DevExpress.XtraSpreadsheet.Model.Row> p3) { }
		public virtual void Execute() { }
	}
	public partial class ShiftableCollectionIndexedAccessShiftUpHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public ShiftableCollectionIndexedAccessShiftUpHistoryItem() { }
		public ShiftableCollectionIndexedAccessShiftUpHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1, int p2, object p3) { }
		public ShiftableCollectionIndexedAccessShiftUpHistoryItem(dynamic p0, int p1, int p2, DevExpress.XtraSpreadsheet.Utils.UndoableShiftableCollectionIndexedAccess<DevExpress.XtraSpreadsheet.Model.Row> p3) { }
		public virtual void Execute() { }
	}
	public partial class ShiftableCollectionShiftUpHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public ShiftableCollectionShiftUpHistoryItem() { }
		public ShiftableCollectionShiftUpHistoryItem(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, int p1, int p2, object p3) { }
		public ShiftableCollectionShiftUpHistoryItem(dynamic p0, int p1, int p2, DevExpress.XtraSpreadsheet.Utils.UndoableShiftableCollection<DevExpress.XtraSpreadsheet.Model.ICell> p3) { }
		public virtual void Execute() { }
	}
	public partial class SpreadsheetExceptions {
		public SpreadsheetExceptions() { }
		public static void ThrowArgumentException(object p0) { }
		public static void ThrowArgumentOutOfRangeException(object p0, string p1) { }
		public static void ThrowInvalidOperationException(object p0) { }
		public static void ThrowInvalidOperationException(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId p0) { }
	}
	public partial class UndoableRleCollection<T> : DevExpress.Utils.Serializing.IRleCollectionValueSerializer<T> {
		public UndoableRleCollection() { }
		public virtual dynamic DeserializeItem(DevExpress.Office.History.IHistoryReader p0) { return default; }
		public virtual void SerializeItem(DevExpress.Office.History.IHistoryWriter p0, object p1) { }
		public virtual dynamic Implementation { get; set; }
	}
	public partial class UndoableRleCollectionInsertRangeHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableRleCollectionInsertRangeHistoryItem() { }
		public UndoableRleCollectionInsertRangeHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Utils.UndoableRleCollection<bool> p1, int p2, DevExpress.XtraSpreadsheet.Utils.IRleCollection<bool> p3, object p4) { }
	}
	public partial class UndoableRleCollectionInsertValueHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableRleCollectionInsertValueHistoryItem() { }
		public UndoableRleCollectionInsertValueHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Utils.UndoableRleCollection<bool> p1, int p2, int p3, bool p4) { }
	}
	public partial class UndoableRleCollectionRemoveRangeHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableRleCollectionRemoveRangeHistoryItem() { }
		public UndoableRleCollectionRemoveRangeHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Utils.UndoableRleCollection<bool> p1, int p2, int p3) { }
	}
	public partial class UndoableRleCollectionSetRangeHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableRleCollectionSetRangeHistoryItem() { }
		public UndoableRleCollectionSetRangeHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Utils.UndoableRleCollection<bool> p1, int p2, DevExpress.XtraSpreadsheet.Utils.IRleCollection<bool> p3, object p4) { }
	}
	public partial class UndoableRleCollectionSetRangeValueHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public UndoableRleCollectionSetRangeValueHistoryItem() { }
		public UndoableRleCollectionSetRangeValueHistoryItem(dynamic p0, DevExpress.XtraSpreadsheet.Utils.UndoableRleCollection<bool> p1, int p2, int p3, bool p4) { }
	}
}
