/*
 * Writes a chartsheet as XLS binary records by extending the chart exporter and feeding the base
 * writers the chartsheet's own page, header/footer, protection and view settings. WriteContentCore
 * fixes the record order: tab-color extension and header/footer pictures first, then the base
 * chart content, then the view, zoom and code-name records. Optional records are written only when
 * the sheet has the matching setting.
 */
using System;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Model;

#region XlsChartsheetExporter

namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using System.IO;
	using DevExpress.XtraExport.Xls;
	using DevExpress.XtraSpreadsheet.Import.Xls;
	using DevExpress.XtraSpreadsheet.Model;

	public class XlsChartsheetExporter : XlsChartExporter {

		#region Fields
		readonly Chartsheet chartsheet;
		#endregion

		public XlsChartsheetExporter(BinaryWriter writer, Chartsheet chartsheet, ExportXlsStyleSheet exportStyleSheet)
			: base(writer, chartsheet.InnerChart, exportStyleSheet) {
			this.chartsheet = chartsheet;
		}

		#region Write header

		protected override void WriteContentCore() {
			WriteSheetExtensions();
			WriteHFPictures();
			base.WriteContentCore();
			WriteChartsheetView();
			WriteViewScale();
			WriteCodeName();
		}


		void WriteSheetExtensions() {
			// A tab color index of 0 means no tab color record is written.
			if (chartsheet.Properties.TabColorIndex == 0) return; 

			XlsCommandSheetExtensions cmd = new XlsCommandSheetExtensions();
			// The record holds a palette index, so the tab color is mapped to the nearest palette
			// entry.
			cmd.ColorIndex = DocumentModel.StyleSheet.Palette.GetNearestColorIndex(chartsheet.Properties.GetTabColor());
			cmd.Write(StreamWriter);
		}

		void WriteHFPictures() {
			if (!XlsHeaderFooterPicturesExporter.ShouldWriteHFPicture(chartsheet)) return;
			XlsHeaderFooterPicturesExporter hfPicturesExporter = new XlsHeaderFooterPicturesExporter(chartsheet, this);
			hfPicturesExporter.WriteContent();
		}
		#endregion

		protected override void WritePageHeaderFooter() {
			WritePageHeaderFooterCore(chartsheet.Properties.HeaderFooter);
		}
		protected override void WritePageAlignment() {
			WritePageAlignmentCore(chartsheet.Properties.PrintSetup);
		}
		protected override void WritePageMargins() {
			WritePageMarginsCore(chartsheet.Properties.Margins);
		}
		protected override void WriteHeaderFooter() {
			WriteHeaderFooterCore(chartsheet.Properties.HeaderFooter);
		}
		protected override void WritePageSetup() {
			WritePrinterSettings();
			WritePageSetupCore(chartsheet.Properties.PrintSetup, chartsheet.Properties.Margins);
		}
		void WritePrinterSettings() {
			if (chartsheet.Properties.PrinterSettings == null) return;
			XlsCommandPrinterSettings cmd = new XlsCommandPrinterSettings();
			XlsCommandContinue continueCmd = new XlsCommandContinue();
			// The chunk writer gets both the settings command and a continue command; the using
			// block disposes it after the settings are written.
			using (XlsChunkWriter writer = new XlsChunkWriter(StreamWriter, cmd, continueCmd)) {
				writer.Write(chartsheet.Properties.PrinterSettings);
			}
		}

		protected override void WritePrintSize() {
			// Chartsheets always print at full-page size.
			WritePrintSizeCore(XlsChartPrintSize.AllPage);
		}
		protected override void WriteChartProtection() {
			WriteChartsheetProtection();
			WriteObjectsProtection();
			WritePasswordVerifier();
		}

		void WriteChartsheetProtection() {
			// Each protection record is written only when its flag is set, so the value written is
			// always true.
			if (!chartsheet.Properties.Protection.ContentLocked) return;
			XlsCommandProtected cmd = new XlsCommandProtected();
			cmd.Value = chartsheet.Properties.Protection.ContentLocked;
			cmd.Write(StreamWriter);
		}
		void WriteObjectsProtection() {
			if (!chartsheet.Properties.Protection.ObjectsLocked) return;
			XlsCommandObjectsProtected cmd = new XlsCommandObjectsProtected();
			cmd.Value = chartsheet.Properties.Protection.ObjectsLocked;
			cmd.Write(StreamWriter);
		}

		void WritePasswordVerifier() {
			ProtectionCredentials credentials = chartsheet.Properties.Protection.Credentials;
			if (credentials.IsEmpty) return;
			ProtectionByPasswordVerifier passwordVerifier = credentials.PasswordVerifier;
			if (passwordVerifier == null) return;
			XlsCommandPasswordVerifier cmd = new XlsCommandPasswordVerifier();
			// The verifier is cast to short, keeping only its low 16 bits.
			cmd.Value = (short)passwordVerifier.Value;
			cmd.Write(StreamWriter);
		}
		protected override void WriteViewScale() {
			XlsCommandSheetViewScale cmd = new XlsCommandSheetViewScale();
			// Zoom is stored as a fraction over 100, so a zoom of 150 is written as 150/100.
			cmd.Numerator = chartsheet.Properties.ChartsheetView.ZoomScale;
			cmd.Denominator = 100;
			cmd.Write(StreamWriter);
		}
		void WriteChartsheetView() {
			XlsCommandSheetViewInformation cmd = new XlsCommandSheetViewInformation();
			cmd.SheetTabIsSelected = chartsheet.Properties.ChartsheetView.TabSelected;
			cmd.IsChartSheetCommand = true;
			cmd.Write(StreamWriter);
		}
		void WriteCodeName() {
			string codeName = chartsheet.Properties.CodeName;
			if (String.IsNullOrEmpty(codeName)) return;
			XlsCommandCodeName cmd = new XlsCommandCodeName();
			cmd.Name = codeName;
			cmd.Write(StreamWriter);
		}
		protected override void WriteChartSpaceProps() {
			XlsCommandChartSpaceProperties cmd = new XlsCommandChartSpaceProperties();
			cmd.ManualSeriesAllocation = true;
			cmd.ManualPlotArea = true;
			cmd.AlwaysAutoPlotArea = true;
			cmd.DispBlankAs = chartsheet.InnerChart.DispBlanksAs;
			// The record stores the inverse of the view's zoom-to-fit flag.
			cmd.NotSizeWith = !chartsheet.ActiveView.ZoomToFit;
			cmd.PlotVisibleOnly = chartsheet.InnerChart.PlotVisibleOnly;
			cmd.Write(StreamWriter);
		}
	}
}
#endregion
