/*
 * Exports the document theme for this format. The inherited XLS theme exporter packs the theme
 * into an in-memory zip archive, and the archive's bytes are then written as an int length
 * followed by the raw data.
 */
using System.IO;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	class SdmThemeExporter : XlsThemesExporter {
		readonly BinaryWriter writer;
		public SdmThemeExporter(DocumentModel model, BinaryWriter writer)
			: base(writer, model) {
			this.writer = writer;
		}
		public override void Export() {
			using (MemoryStream stream = new MemoryStream()) {
				this.CreateInternalZipArchive(stream);
				ExportTheme(stream.ToArray());
			}
		}
		void ExportTheme(byte[] themeData) {
			int dataCount = themeData.Length;
			writer.Write(dataCount);
			// An empty archive writes only the length 0.
			if (dataCount > 0)
				writer.Write(themeData);
		}
	}
}
