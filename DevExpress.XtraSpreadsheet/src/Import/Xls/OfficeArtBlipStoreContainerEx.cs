/*
 * Writes the blip store through a chunk writer whose capacity is raised up front to fit the
 * largest blip. Each blip begins as a record with a reserved header size and auto flush suppressed
 * while it is written.
 */
using System.IO;
using DevExpress.Office.Utils;
using DevExpress.XtraExport.Xls;
using System;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class OfficeArtBlipStoreContainerEx : OfficeArtBlipStoreContainer {
		const int blipHeaderSize = 74;
		const int blipStoreEntryHeaderSize = 118;
		protected override void WriteCore(BinaryWriter writer, BinaryWriter embeddedWriter) {
			XlsChunkWriter chunkWriter = writer as XlsChunkWriter;
			if (chunkWriter != null) {
				// E.g. a largest blip of 10000 bytes with 500 already in the stream gives 10500,
				// which rounds to (10500/8224+1)*8224 = 16448; capacity only ever grows here.
				int requiredChunkSize = ((int)GetMaxBlipSize() + (int)chunkWriter.BaseStream.Length);
				int optimalChunkSize = (requiredChunkSize / 8224 + 1) * 8224;
				if (optimalChunkSize > chunkWriter.Capacity)
					chunkWriter.Capacity = optimalChunkSize;
			}
			int count = Blips.Count;
			for (int i = 0; i < count; i++) {
				FileBlipStoreEntry storeEntry = Blips[i] as FileBlipStoreEntry;
				if (storeEntry != null) {
					AdjustChunkWriter(chunkWriter, blipStoreEntryHeaderSize, true);
					storeEntry.Write(writer, embeddedWriter);
				}
				else {
					AdjustChunkWriter(chunkWriter, blipHeaderSize, true);
					Blips[i].Write(writer);
				}
				// A required space of 0 skips BeginRecord, so this only turns auto flush back on
				// after each blip.
				AdjustChunkWriter(chunkWriter, 0, false);
			}
		}
		/// <summary>
		/// Does nothing when the writer is not an XlsChunkWriter, so plain writers take the same
		/// path unchanged.
		/// </summary>
		void AdjustChunkWriter(XlsChunkWriter chunkWriter, int requiredSpace, bool suppressAutoFlush) {
			if (chunkWriter != null) {
				if (requiredSpace > 0)
					chunkWriter.BeginRecord(requiredSpace);
				chunkWriter.SuppressAutoFlush = suppressAutoFlush;
			}
		}
		int GetMaxBlipSize() {
			int size = 0;
			int count = Blips.Count;
			for (int i = 0; i < count; i++)
				size = Math.Max(size, Blips[i].GetSize());
			return size;
		}
	}
}
