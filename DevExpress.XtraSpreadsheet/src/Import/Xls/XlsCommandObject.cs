/*
 * Two record commands that add nothing to XlsCommandRecordBase except a GetInstance returning a
 * new instance of their own class.
 */
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class XlsCommandObject : XlsCommandRecordBase {
		public override IXlsCommand GetInstance() {
			return new XlsCommandObject();
		}
	}
	public class XlsCommandTextObject : XlsCommandRecordBase {
		public override IXlsCommand GetInstance() {
			return new XlsCommandTextObject();
		}
	}
}
