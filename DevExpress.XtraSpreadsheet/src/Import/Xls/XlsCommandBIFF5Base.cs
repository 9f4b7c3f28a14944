/*
 * Base classes for BIFF5 records that are only read: WriteCore writes nothing. ReadString reads a
 * one-byte length and then that many bytes, decoded with the import's actual encoding. The
 * string-value subclass reads one such string when the record has data, and uses an empty string
 * otherwise.
 */
using System.Text;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraExport.Xls;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public abstract class XlsBIFF5CommandBase : XlsCommandBase {
		#region Writing
		protected override void WriteCore(BinaryWriter writer) {
			return;
		}
		#endregion
		#region Reader Helpers
		protected string ReadString(XlsReader reader, XlsContentBuilder contentBuilder) {
			int length = reader.ReadByte();
			byte[] buffer = reader.ReadBytes(length);
			return contentBuilder.Options.ActualEncoding.GetString(buffer, 0, length);
		}
		#endregion
	}
	public abstract class XlsBIFF5CommandStringValueBase : XlsBIFF5CommandBase {
		public string Value { get; private set; }
		protected override void ReadCore(XlsReader reader, XlsContentBuilder contentBuilder) {
			if(Size > 0)
				Value = ReadString(reader, contentBuilder);
			else
				Value = string.Empty;
		}
	}
}
