// Stand-in for namespace DevExpress.Office.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.History {
	public partial class ActionAdjustableAngleHistoryItem {
		public ActionAdjustableAngleHistoryItem() { }
	}
	public partial class ActionAdjustableCoordinateHistoryItem {
		public ActionAdjustableCoordinateHistoryItem() { }
	}
	public partial class ActionAdjustablePointHistoryItem {
		public ActionAdjustablePointHistoryItem() { }
	}
	public partial class ActionBooleanHistoryItem {
		public ActionBooleanHistoryItem() { }
	}
	public partial class ActionByteHistoryItem {
		public ActionByteHistoryItem() { }
	}
	public partial class ActionDoubleHistoryItem {
		public ActionDoubleHistoryItem() { }
	}
	public partial class ActionFloatHistoryItem {
		public ActionFloatHistoryItem() { }
	}
	public partial class ActionIntHistoryItem {
		public ActionIntHistoryItem() { }
	}
	public partial class ActionLongHistoryItem {
		public ActionLongHistoryItem() { }
	}
	public partial class ActionNullableIntHistoryItem {
		public ActionNullableIntHistoryItem() { }
	}
	public partial class ActionNullableLongHistoryItem {
		public ActionNullableLongHistoryItem() { }
	}
	public partial class ActionStringHistoryItem {
		public ActionStringHistoryItem() { }
	}
	public partial class ActionUIntHistoryItem {
		public ActionUIntHistoryItem() { }
	}
	public partial class CompositeHistoryItem {
		public CompositeHistoryItem() { }
	}
	public partial class CryptographicProtectionInfo {
		public CryptographicProtectionInfo() { }
		public CryptographicProtectionInfo(byte[] p0, byte[] p1, int p2, object p3) { }
		public virtual dynamic AlgorithmType { get; set; }
		public virtual dynamic HashValue { get; set; }
		public virtual dynamic SaltValue { get; set; }
		public virtual dynamic SpinCount { get; set; }
	}
	public partial class DocumentHistory {
		public DocumentHistory() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual void Add(object p0) { }
		public virtual int Count { get; set; }
		public virtual dynamic CurrentIndex { get; set; }
		public virtual dynamic Items { get; set; }
		public virtual bool Modified { get; set; }
		public virtual dynamic Transaction { get; set; }
		public virtual dynamic UnmodifiedIndex { get; set; }
	}
	public partial class EmptyHistory : System.IDisposable {
		public EmptyHistory() { }
		public EmptyHistory(object p0) { }
		public virtual void Dispose() { }
	}
	public partial class HistoryItem {
		public HistoryItem() { }
		public HistoryItem(object p0) { }
		public virtual void Execute() { }
		public virtual object GetTargetObject() { return default; }
		public virtual void Read(DevExpress.Office.History.IHistoryReader p0) { }
		protected virtual void RedoCore() { }
		public virtual void Register(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		protected virtual void UndoCore() { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public virtual void WriteObjects(DevExpress.Office.History.IHistoryWriter p0, bool p1) { }
		public virtual void WriteObjects(object p0, bool p1) { }
	}
	public partial interface IHistoryReader {
		DevExpress.Office.History.HistoryItem CreateHistoryItem();
		object GetObject(int p0);
		bool ReadBoolean();
		byte ReadByte();
		byte[] ReadBytes();
		double ReadDouble();
		short ReadInt16();
		int ReadInt32();
		long ReadInt64();
		float ReadSingle();
		string ReadString();
	}
	public partial interface IHistoryWriter {
		int GetObjectId(object p0);
		int GetTypeCode(DevExpress.Office.History.HistoryItem p0);
		void RegisterObject(object p0);
		void Write(byte[] p0);
		void Write(string p0);
		void Write(bool p0);
		void Write(int p0);
		void WriteObject(object p0);
	}
	public partial class IndexChangedHistoryItem<T> {
		public IndexChangedHistoryItem() { }
	}
	public partial class IndexChangedHistoryItemCore<T> {
		public IndexChangedHistoryItemCore() { }
	}
	public partial class RunEditingOptions {
		public RunEditingOptions() { }
	}
}
