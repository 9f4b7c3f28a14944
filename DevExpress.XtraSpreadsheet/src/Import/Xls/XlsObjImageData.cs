/*
 * Holds an embedded picture's clipboard format, environment and raw bytes. Read and Write use one
 * layout: two 16-bit values, a 32-bit byte count, then the bytes. Data is never null, so HasData,
 * Write and GetSize can use its length directly.
 */
#region Using Directives

using System;
using System.IO;
#endregion

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region XlsObjImageData
	public class XlsObjImageData {
		/// <summary>
		/// Two 16-bit fields plus the 32-bit count: 2 + 2 + 4 = 8.
		/// </summary>
		const int fixedPartSize = 8;
		byte[] data = new byte[0];
		public XlsObjImageData() {
			ClipboardFormat = XlsObjPictureType.Bitmap;
			Environment = XlsObjImageEnvironment.MicrosoftWindows;
		}
		public XlsObjPictureType ClipboardFormat { get; set; }
		public XlsObjImageEnvironment Environment { get; set; }
		public byte[] Data { get { return data; } set { data = value ?? new byte[0]; } }
		public bool HasData { get { return data.Length != 0; } }
		public void Read(BinaryReader reader) {
			ClipboardFormat = (XlsObjPictureType)reader.ReadUInt16();
			Environment = (XlsObjImageEnvironment)reader.ReadUInt16();
			int count = reader.ReadInt32();
			// A zero or negative count leaves the picture empty without reading further bytes.
			if (count > 0)
				data = ReadData(reader, count);
			else 
				data = new byte[0];
		}
		static byte[] ReadData(BinaryReader reader, int count) {
			const int chunkSize = 81920;
			// Counts above 81920 are read chunk by chunk. A chunk shorter than requested means the
			// stream ended, so the loop stops and returns only the bytes actually read, which may
			// be fewer than count.
			if (count <= chunkSize)
				return reader.ReadBytes(count);
			using (MemoryStream stream = new MemoryStream()) {
				while (count > 0) {
					int requested = Math.Min(count, chunkSize);
					byte[] chunk = reader.ReadBytes(requested);
					stream.Write(chunk, 0, chunk.Length);
					if (chunk.Length < requested)
						break;
					count -= chunk.Length;
				}
				return stream.ToArray();
			}
		}
		public void Write(BinaryWriter writer) {
			writer.Write((ushort)ClipboardFormat);
			writer.Write((ushort)Environment);
			writer.Write(data.Length);
			if(data.Length != 0)
				writer.Write(data);
		}
		public int GetSize() {
			return data.Length + fixedPartSize;
		}
	}
	#endregion
}
