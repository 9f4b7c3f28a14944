// Stand-in for namespace DevExpress.Office.History (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.History {
	public partial class ActionAdjustableAngleHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionAdjustableAngleHistoryItem() { }
		public ActionAdjustableAngleHistoryItem(dynamic p0, DevExpress.Office.Drawing.AdjustableAngle p1, DevExpress.Office.Drawing.AdjustableAngle p2, System.Action<DevExpress.Office.Drawing.AdjustableAngle> p3) { }
	}
	public partial class ActionAdjustableCoordinateHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionAdjustableCoordinateHistoryItem() { }
		public ActionAdjustableCoordinateHistoryItem(dynamic p0, DevExpress.Office.Drawing.AdjustableCoordinate p1, DevExpress.Office.Drawing.AdjustableCoordinate p2, System.Action<DevExpress.Office.Drawing.AdjustableCoordinate> p3) { }
	}
	public partial class ActionAdjustablePointHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionAdjustablePointHistoryItem() { }
		public ActionAdjustablePointHistoryItem(dynamic p0, DevExpress.Office.Drawing.AdjustablePoint p1, DevExpress.Office.Drawing.AdjustablePoint p2, System.Action<DevExpress.Office.Drawing.AdjustablePoint> p3) { }
	}
	public partial class ActionBooleanHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionBooleanHistoryItem() { }
		public ActionBooleanHistoryItem(dynamic p0, bool p1, bool p2, System.Action<bool> p3) { }
	}
	public partial class ActionByteHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionByteHistoryItem() { }
		public ActionByteHistoryItem(dynamic p0, byte p1, byte p2, System.Action<byte> p3) { }
		public virtual void Execute() { }
	}
	public partial class ActionDoubleHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionDoubleHistoryItem() { }
		public ActionDoubleHistoryItem(dynamic p0, double p1, double p2, System.Action<double> p3) { }
	}
	public partial class ActionFloatHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionFloatHistoryItem() { }
		public ActionFloatHistoryItem(dynamic p0, float p1, float p2, System.Action<float> p3) { }
	}
	public partial class ActionIntHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionIntHistoryItem() { }
		public ActionIntHistoryItem(dynamic p0, int p1, int p2, System.Action<int> p3) { }
		public virtual void Execute() { }
	}
	public partial class ActionLongHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionLongHistoryItem() { }
		public ActionLongHistoryItem(dynamic p0, long p1, long p2, System.Action<long> p3) { }
	}
	public partial class ActionNullableIntHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionNullableIntHistoryItem() { }
		public ActionNullableIntHistoryItem(dynamic p0, int? p1, int? p2, System.Action<int?> p3) { }
	}
	public partial class ActionNullableLongHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionNullableLongHistoryItem() { }
		public ActionNullableLongHistoryItem(dynamic p0, long? p1, long? p2, System.Action<long?> p3) { }
	}
	public partial class ActionStringHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionStringHistoryItem() { }
		public ActionStringHistoryItem(object p0, object p1, string p2, object p3) { }
		public virtual void Execute() { }
	}
	public partial class ActionUIntHistoryItem : DevExpress.Office.History.HistoryItem {
		public ActionUIntHistoryItem() { }
		public ActionUIntHistoryItem(dynamic p0, uint p1, uint p2, System.Action<uint> p3) { }
	}
	public partial class CompositeHistoryItem : DevExpress.Office.History.HistoryItem {
		public CompositeHistoryItem() { }
		public CompositeHistoryItem(dynamic p0) { }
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
		public virtual dynamic GetTargetObject() { return default; }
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
		dynamic GetObject(int p0);
		bool ReadBoolean();
		byte ReadByte();
		byte[] ReadBytes();
		double ReadDouble();
		short ReadInt16();
		int ReadInt32();
		long ReadInt64();
		void ReadObject(object p0);
		float ReadSingle();
		string ReadString();
	}
	public partial interface IHistoryWriter {
		int GetObjectId(object p0);
		int GetTypeCode(DevExpress.Office.History.HistoryItem p0);
		void RegisterObject(object p0);
		void Write(byte[] p0);
		void Write(string p0);
		void Write(double p0);
		void Write(float p0);
		void Write(long p0);
		void Write(int p0);
		void Write(short p0);
		void Write(bool p0);
		void Write(byte p0);
		void WriteObject(object p0);
	}
	public partial class IndexChangedHistoryItem<T> : DevExpress.Office.History.HistoryItem {
		public IndexChangedHistoryItem() { }
		public IndexChangedHistoryItem(DevExpress.Office.IDocumentModelPart p0, object p1) { }
	}
	public partial class IndexChangedHistoryItemCore<T> {
		public IndexChangedHistoryItemCore() { }
	}
	public partial class RunEditingOptions {
		public RunEditingOptions() { }
	}
}
