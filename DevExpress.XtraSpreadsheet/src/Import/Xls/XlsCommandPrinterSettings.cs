/*
 * Reads a printer-settings record, which holds a 16-bit environment type followed by raw bytes.
 * Execute passes the record to the base collector only when the type is zero and the builder is on
 * a sheet or chart sheet. PutData appends each block it receives after the bytes already in
 * contentBuilder.PrinterSettings.
 */
using System;
using DevExpress.XtraExport.Xls;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region XlsCommandPrinterSettings
	public class XlsCommandPrinterSettings : XlsCommandDataCollectorBase {
		#region Properties
		public int EnvType { get; set; }
		#endregion
		protected override void ReadCore(XlsReader reader, XlsContentBuilder contentBuilder) {
			EnvType = reader.ReadUInt16();
			// Size includes the two-byte type, so Data gets the remaining bytes.
			Data = reader.ReadBytes(Size - 2);
		}
		public override void Execute(XlsContentBuilder contentBuilder) {
			if(EnvType == 0x0000)
				if(contentBuilder.ContentType == XlsContentType.Sheet || contentBuilder.ContentType == XlsContentType.ChartSheet)
					base.Execute(contentBuilder);
		}
		protected override void WriteCore(System.IO.BinaryWriter writer) {
			writer.Write((ushort)EnvType);
			base.WriteCore(writer);
		}
		public override void PutData(byte[] data, XlsContentBuilder contentBuilder) {
			if(contentBuilder.PrinterSettings != null)
			{
				int dataLength = data.Length;
				int printSettingsLength = contentBuilder.PrinterSettings.Length;
				// For example, 10 stored bytes plus 4 new bytes give a 14-byte array, with the old
				// bytes first.
				byte[] result = new byte[dataLength + printSettingsLength];
				Array.Copy(contentBuilder.PrinterSettings, 0, result, 0, printSettingsLength);
				Array.Copy(data, 0, result, printSettingsLength, dataLength);
				contentBuilder.PrinterSettings = result;
			}
			else
				contentBuilder.PrinterSettings = data;
		}
		/// <summary>
		/// GetSize adds two bytes for the type. GetMaxDataSize takes those two bytes off the base
		/// limit, so the data plus the type still fits.
		/// </summary>
		protected override short GetSize() {
			return (short)(Data.Length + 0x02);
		}
		public override int GetMaxDataSize() {
			return base.GetMaxDataSize() - 0x02;
		}
		#region Factory
		public override IXlsCommand GetInstance() {
			return new XlsCommandPrinterSettings();
		}
		#endregion
	}
	#endregion
}
