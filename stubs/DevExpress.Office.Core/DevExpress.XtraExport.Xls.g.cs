// Stand-in for namespace DevExpress.XtraExport.Xls (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraExport.Xls {
	public partial class FileBlipStoreEntry {
		public FileBlipStoreEntry() { }
		public virtual void Write(System.IO.BinaryWriter p0, System.IO.BinaryWriter p1) { }
	}
	public partial class FutureRecordHeader {
		public FutureRecordHeader() { }
		public static DevExpress.XtraExport.Xls.FutureRecordHeader FromStream(DevExpress.XtraExport.Xls.XlsReader p0) { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual short RecordTypeId { get; set; }
	}
	public partial class XlsCFRuleTemplate {
		public XlsCFRuleTemplate() { }
	}
	public partial class XlsCommandDataCollectorBase : DevExpress.XtraSpreadsheet.Import.IXlsCommand {
		public virtual byte[] Data { get; set; }
		public XlsCommandDataCollectorBase() { }
		public virtual void Execute(object p0) { }
		public virtual void Execute(DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p0) { }
		protected virtual bool GetCompleted() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Import.IXlsCommand GetInstance() { return default; }
		public virtual int GetMaxDataSize() { return default; }
		protected virtual short GetSize() { return default; }
		public virtual void PutData(byte[] p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { }
		protected virtual void ReadCore(DevExpress.XtraExport.Xls.XlsReader p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { }
		protected virtual void ReadData(DevExpress.XtraExport.Xls.XlsReader p0, DevExpress.XtraSpreadsheet.Import.XlsContentBuilder p1) { }
		protected virtual void WriteCore(System.IO.BinaryWriter p0) { }
		public virtual int Size { get; set; }
		public virtual dynamic XlsContentType { get; set; }
	}
	public partial class XlsReader {
		public XlsReader() { }
		public virtual int ReadByte() { return default; }
		public virtual byte[] ReadBytes(int p0) { return default; }
		public virtual dynamic ReadBytes(object p0) { return default; }
		public virtual int ReadInt32() { return default; }
		public virtual ushort ReadUInt16() { return default; }
		public virtual dynamic Position { get; set; }
		public virtual dynamic StreamLength { get; set; }
	}
	public partial class XlsRPNContext {
		public XlsRPNContext() { }
	}
	public partial class XLUnicodeRichExtendedString {
		public XLUnicodeRichExtendedString() { }
		public virtual void ReadData(DevExpress.XtraExport.Xls.XlsReader p0) { }
		public virtual bool Complete { get; set; }
	}
	public partial class XLUnicodeString {
		public XLUnicodeString() { }
		public static dynamic FromBinary(byte[] p0, ref long p1) { return default; }
		public static DevExpress.XtraExport.Xls.XLUnicodeString FromStream(System.IO.BinaryReader p0) { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual int Length { get; set; }
		public virtual string Value { get; set; }
	}
	public partial class XLUnicodeStringNoCch {
		public XLUnicodeStringNoCch() { }
		public static DevExpress.XtraExport.Xls.XLUnicodeStringNoCch FromStream(System.IO.BinaryReader p0, int p1) { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual string Value { get; set; }
	}
}
