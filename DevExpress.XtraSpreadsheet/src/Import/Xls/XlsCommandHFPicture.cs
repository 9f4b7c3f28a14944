/*
 * Reads and writes a header/footer picture record whose body is an OfficeArt drawing stream: a
 * future-record header, a flags word, then either the drawing group or the drawing objects
 * container, which ReadCore stores on the content builder for later shape import.
 */
using System.IO;
using DevExpress.Office.Utils;
using DevExpress.XtraExport.Xls;


namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region Commands
	public class XlsCommandHFPicture : XlsCommandRecordBase {
		static short[] typeCodes = new short[] { 0x0866 };
		const int frtPartSize = 14;
		#region Properties
		public bool IsDrawingObjects { get; set; }
		public bool IsContinueRecord { get; set; }
		#endregion
		protected override void ReadCore(XlsReader reader, XlsContentBuilder contentBuilder) {
			FutureRecordHeader fh = FutureRecordHeader.FromStream(reader);
			ushort flags = reader.ReadUInt16();
			IsDrawingObjects = (flags & 0x1) != 0;
#pragma warning disable 618
			// The stream gets the record size minus the 14 bytes already consumed by the header
			// and flags.
			using (XlsCommandStream rs = new XlsCommandStream(contentBuilder, reader, typeCodes, Size - frtPartSize)) {
#pragma warning restore 618
				using (BinaryReader br = new BinaryReader(rs)) {
					if (IsDrawingObjects)
						contentBuilder.DrawingObjectsHF = OfficeArtDrawingObjectsContainer.FromStream(br, new OfficeArtRecordFactoryHeaderFooter(), contentBuilder);
					else
						contentBuilder.DrawingGroupHF = OfficeArtDrawingGroupContainer.FromStream(br);
				}
			}
		}
		protected override void WriteCore(BinaryWriter writer) {
			FutureRecordHeader fh = new FutureRecordHeader();
			fh.RecordTypeId = typeCodes[0];
			fh.Write(writer);
			ushort flags = 0;
			// On write, bit 0 marks drawing objects, bit 1 the drawing group and bit 2 a continued
			// record; reading only checks bit 0.
			if (IsDrawingObjects)
				flags |= 0x1;
			else
				flags |= 0x2;
			if (IsContinueRecord)
				flags |= 0x4;
			writer.Write(flags);
			base.WriteCore(writer);
		}
		protected override void CheckPosition(XlsReader reader, XlsContentBuilder contentBuilder, long initialPosition, long expectedPosition) {
		}
		#region IXlsCommand Members
		/// <summary>
		/// Returns the same instance rather than a new one.
		/// </summary>
		public override IXlsCommand GetInstance() {
			return this;
		}
		protected override short GetSize() {
			return (short)(base.GetSize() + frtPartSize);
		}
		public override int GetMaxDataSize() {
			return 8210;
		}
		#endregion
	}
	#endregion
}
