/*
 * Reads a shared-string record, possibly over several ReadData calls, passing each finished string
 * to a subclass through AddSharedString.
 */
using DevExpress.XtraExport.Xls;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region XlsCommandSharedStringsBase
	public abstract class XlsCommandSharedStringsBase : XlsCommandDataCollectorBase {
		int count;
		XLUnicodeRichExtendedString sharedString = new XLUnicodeRichExtendedString();
		int stringsToRead;
		bool readingStrings;
		protected override void ReadData(XlsReader reader, XlsContentBuilder contentBuilder) {
			// The header's two integers are read only once; the second gives how many strings to
			// expect.
			if (!readingStrings) {
				reader.ReadInt32();
				stringsToRead = reader.ReadInt32();
				readingStrings = true;
			}
			// count persists between calls, so reading resumes at the string where it last
			// stopped.
			while(count < stringsToRead) {
				if (!ReadSharedString(reader))
					return;
				AddSharedString(contentBuilder, sharedString);
				count++;
			}
		}
		protected override bool GetCompleted() {
			return count == stringsToRead;
		}
		bool ReadSharedString(XlsReader reader) {
			// At stream end nothing is read, and ReadData returns without adding.
			if (reader.Position == reader.StreamLength)
				return false;
			sharedString.ReadData(reader);
			// The one sharedString instance is reused; false means its data is still partial.
			return sharedString.Complete;
		}
		protected abstract void AddSharedString(XlsContentBuilder builder, XLUnicodeRichExtendedString sharedString);
	}
	#endregion
}
