// Stand-in for DevExpress.Web (outside code that can't be had): export options (DevExpress.XtraPrinting)
// and ASPxGridViewExporter, writing the grid's visible columns and rows as plain xls (HTML table), csv or pdf.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace DevExpress.XtraPrinting {
	public enum TextExportMode { Value, Text }
	public class ExportOptionsBase { }
	public class XlsExportOptions : ExportOptionsBase {
		public XlsExportOptions() { }
		public XlsExportOptions(TextExportMode mode) { TextExportMode = mode; }
		/// <summary>
		/// The mode is stored, but every export in this stub writes display text, whereas
		/// DevExpress writes raw cell values in Value mode.
		/// </summary>
		public TextExportMode TextExportMode { get; set; }
		public bool ShowGridLines { get; set; }
		public bool ExportHyperlinks { get; set; } = true;
		public string SheetName { get; set; }
		public bool Suppress256ColumnsWarning { get; set; }
		public bool Suppress65536RowsWarning { get; set; }
	}
	public class XlsExportOptionsEx : XlsExportOptions { }
	public class XlsxExportOptions : XlsExportOptions { }
	public class XlsxExportOptionsEx : XlsxExportOptions { }
	public class CsvExportOptions : ExportOptionsBase {
		public string Separator { get; set; } = ",";
		public Encoding Encoding { get; set; } = Encoding.UTF8;
		public TextExportMode TextExportMode { get; set; }
	}
	public class CsvExportOptionsEx : CsvExportOptions { }
	public class PdfExportOptions : ExportOptionsBase { }
	public class RtfExportOptions : ExportOptionsBase { }
	public class DocxExportOptions : ExportOptionsBase { }
	public interface IPrintingSystem { }
	public interface ILink { }
	public interface IBrickGraphics { }
	/// <summary>Holds a document as a header and rows of text; exports it plainly (xls/xlsx as an HTML table,
	/// pdf as text lines, rtf as a text table; docx is not available).</summary>
	public class PrintingSystemBase : IPrintingSystem, IDisposable {
		IList<string> headers = new List<string>();
		IEnumerable<IList<string>> rows = new List<IList<string>>();
		public object Document { get { return this; } }
		public void SetContent(IList<string> headers, IEnumerable<IList<string>> rows) { this.headers = headers; this.rows = rows; }
		public void ExportToPdf(Stream stream) { DevExpress.Web.PlainExport.WritePdf(stream, headers, rows); }
		public void ExportToPdf(Stream stream, PdfExportOptions options) { ExportToPdf(stream); }
		/// <summary>
		/// Writes an HTML table here, not the binary Excel workbook that DevExpress produces.
		/// </summary>
		public void ExportToXls(Stream stream) { DevExpress.Web.PlainExport.WriteXls(stream, headers, rows, null); }
		public void ExportToXls(Stream stream, XlsExportOptions options) { DevExpress.Web.PlainExport.WriteXls(stream, headers, rows, options == null ? null : options.SheetName); }
		/// <summary>
		/// Writes the same HTML table as the xls export, unlike DevExpress, which writes an Office
		/// Open XML workbook.
		/// </summary>
		public void ExportToXlsx(Stream stream) { ExportToXls(stream); }
		public void ExportToXlsx(Stream stream, XlsxExportOptions options) { ExportToXls(stream, options); }
		public void ExportToCsv(Stream stream) { DevExpress.Web.PlainExport.WriteCsv(stream, headers, rows, ","); }
		public void ExportToRtf(Stream stream) {
			var w = new StreamWriter(stream, Encoding.ASCII);
			Func<string, string> esc = t => string.Concat((t ?? "").Select(ch => ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch > 127 ? "\\u" + (int)ch + "?" : ch.ToString()));
			w.Write("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\f0\\fs18 ");
			w.Write(esc(string.Join("\t", headers)) + "\\par ");
			foreach(var r in rows) w.Write(esc(string.Join("\t", r)) + "\\par ");
			w.Write("}");
			w.Flush();
		}
		public void ExportToRtf(Stream stream, RtfExportOptions options) { ExportToRtf(stream); }
		/// <summary>
		/// Throws here, whereas DevExpress writes a DOCX document.
		/// </summary>
		public void ExportToDocx(Stream stream) { throw new NotSupportedException("DOCX export is not available in this build."); }
		public void ExportToDocx(Stream stream, DocxExportOptions options) { ExportToDocx(stream); }
		public void Dispose() { }
	}
}
namespace DevExpress.Web {
	using DevExpress.XtraPrinting;

	/// <summary>Writes the columns and rows of a grid to a table-like output.</summary>
	public static class PlainExport {
		public static void WriteCsv(Stream stream, IList<string> headers, IEnumerable<IList<string>> rows, string separator) {
			var w = new StreamWriter(stream, new UTF8Encoding(true));
			Func<string, string> q = s => s == null ? "" : (s.IndexOfAny(new[] { '"', ',', '\n', '\r', separator[0] }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s);
			w.WriteLine(string.Join(separator, headers.Select(q)));
			foreach(var r in rows) w.WriteLine(string.Join(separator, r.Select(q)));
			w.Flush();
		}
		/// <summary>An HTML table Excel opens as a worksheet.</summary>
		public static void WriteXls(Stream stream, IList<string> headers, IEnumerable<IList<string>> rows, string sheetName) {
			var w = new StreamWriter(stream, new UTF8Encoding(false));
			w.Write("<html xmlns:x=\"urn:schemas-microsoft-com:office:excel\"><head><meta charset=\"utf-8\"/><title>" + HttpUtility.HtmlEncode(sheetName ?? "Sheet1") + "</title></head><body><table border=\"1\"><tr>");
			foreach(var h in headers) w.Write("<th>" + HttpUtility.HtmlEncode(h) + "</th>");
			w.Write("</tr>");
			foreach(var r in rows) { w.Write("<tr>"); foreach(var c in r) w.Write("<td>" + HttpUtility.HtmlEncode(c) + "</td>"); w.Write("</tr>"); }
			w.Write("</table></body></html>");
			w.Flush();
		}
		/// <summary>A one-font PDF listing the rows as text lines, 50 lines a page.</summary>
		public static void WritePdf(Stream stream, IList<string> headers, IEnumerable<IList<string>> rows) {
			var lines = new List<string> { string.Join(" | ", headers) };
			lines.AddRange(rows.Select(r => string.Join(" | ", r)));
			var pages = new List<List<string>>();
			for(int i = 0; i < lines.Count; i += 50) pages.Add(lines.Skip(i).Take(50).ToList());
			if(pages.Count == 0) pages.Add(new List<string>());
			var objects = new List<string>();
			int fontObj = 3, firstPage = 4;
			var kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => (firstPage + i * 2) + " 0 R"));
			objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
			objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
			objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
			foreach(var p in pages) {
				var sb = new StringBuilder("BT /F1 9 Tf 30 810 Td 11 TL\n");
				foreach(var l in p) sb.Append("(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", " ").Replace("\n", " ") + ") '\n");
				sb.Append("ET");
				int contentObj = objects.Count + 2;
				objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 " + fontObj + " 0 R >> >> /Contents " + contentObj + " 0 R >>");
				var data = Encoding.GetEncoding(1252).GetBytes(sb.ToString());
				objects.Add("<< /Length " + data.Length + " >>\nstream\n" + Encoding.GetEncoding(1252).GetString(data) + "\nendstream");
			}
			var enc = Encoding.GetEncoding(1252);
			var ms = new MemoryStream();
			Action<string> write = s => { var b = enc.GetBytes(s); ms.Write(b, 0, b.Length); };
			write("%PDF-1.4\n");
			var offsets = new List<long>();
			for(int i = 0; i < objects.Count; i++) { offsets.Add(ms.Position); write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
			long xref = ms.Position;
			write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
			foreach(var o in offsets) write(o.ToString("D10") + " 00000 n \n");
			write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			ms.Position = 0;
			ms.CopyTo(stream);
		}
		public static void WriteToResponse(string fileName, string contentType, Action<Stream> write, bool saveAsFile = true) {
			var response = HttpContext.Current.Response;
			response.Clear();
			response.ContentType = contentType;
			response.AddHeader("Content-Disposition", (saveAsFile ? "attachment" : "inline") + "; filename=" + fileName);
			var ms = new MemoryStream();
			write(ms);
			response.BinaryWrite(ms.ToArray());
			response.End();
		}
	}

	public class ASPxGridViewExporter : Control {
		public string GridViewID { get; set; }
		public string FileName { get; set; }
		public bool ExportSelectedRowsOnly { get; set; }
		/// <summary>
		/// Landscape and MaxColumnWidth are stored but no export here reads them. The PDF is always
		/// portrait A4 text lines, unlike DevExpress, which honours the page orientation.
		/// </summary>
		public bool Landscape { get; set; }
		public int MaxColumnWidth { get; set; }
		public ASPxGridView GridView {
			get {
				if(string.IsNullOrEmpty(GridViewID)) return null;
				for(Control c = NamingContainer; c != null; c = c.NamingContainer) {
					var g = c.FindControl(GridViewID) as ASPxGridView;
					if(g != null) return g;
				}
				return Page == null ? null : FindIn(Page);
			}
		}
		ASPxGridView FindIn(Control root) {
			foreach(Control c in root.Controls) {
				var g = c as ASPxGridView;
				if(g != null && g.ID == GridViewID) return g;
				var f = FindIn(c);
				if(f != null) return f;
			}
			return null;
		}
		void Collect(out List<string> headers, out List<IList<string>> rows) {
			var grid = GridView;
			if(grid == null) throw new InvalidOperationException("The grid '" + GridViewID + "' to export was not found.");
			// Only data columns and data rows are written, whereas DevExpress also exports group
			// rows and summaries.
			var cols = grid.VisibleColumns.OfType<GridViewDataColumn>().ToList();
			headers = cols.Select(c => c.HeaderText).ToList();
			rows = new List<IList<string>>();
			for(int i = 0; i < grid.VisibleRowCount; i++) {
				if(ExportSelectedRowsOnly && !grid.Selection.IsRowSelected(i)) continue;
				var row = grid.GetRow(i);
				rows.Add(cols.Select(c => grid.GetDisplayText(row, c)).ToList());
			}
		}
		string Name(string ext) { return (string.IsNullOrEmpty(FileName) ? (GridViewID ?? "export") : FileName) + "." + ext; }
		public void WriteXls(Stream stream) { WriteXls(stream, new XlsExportOptions()); }
		public void WriteXls(Stream stream, XlsExportOptions options) { List<string> h; List<IList<string>> r; Collect(out h, out r); PlainExport.WriteXls(stream, h, r, options == null ? null : options.SheetName); }
		public void WriteXlsx(Stream stream) { WriteXls(stream); }
		public void WriteCsv(Stream stream) { WriteCsv(stream, new CsvExportOptions()); }
		public void WriteCsv(Stream stream, CsvExportOptions options) { List<string> h; List<IList<string>> r; Collect(out h, out r); PlainExport.WriteCsv(stream, h, r, options.Separator); }
		public void WritePdf(Stream stream) { List<string> h; List<IList<string>> r; Collect(out h, out r); PlainExport.WritePdf(stream, h, r); }
		public void WriteXlsToResponse() { WriteXlsToResponse(new XlsExportOptions()); }
		public void WriteXlsToResponse(XlsExportOptions options) { PlainExport.WriteToResponse(Name("xls"), "application/vnd.ms-excel", s => WriteXls(s, options)); }
		public void WriteXlsToResponse(string fileName, XlsExportOptions options) { FileName = fileName; WriteXlsToResponse(options); }
		/// <summary>
		/// Sends an .xls-named HTML table with the xls content type, unlike DevExpress, which sends
		/// an .xlsx file.
		/// </summary>
		public void WriteXlsxToResponse() { PlainExport.WriteToResponse(Name("xls"), "application/vnd.ms-excel", s => WriteXls(s)); }
		public void WriteXlsxToResponse(XlsxExportOptions options) { PlainExport.WriteToResponse(Name("xls"), "application/vnd.ms-excel", s => WriteXls(s, options)); }
		public void WriteCsvToResponse() { PlainExport.WriteToResponse(Name("csv"), "text/csv", s => WriteCsv(s)); }
		public void WriteCsvToResponse(CsvExportOptions options) { PlainExport.WriteToResponse(Name("csv"), "text/csv", s => WriteCsv(s, options)); }
		public void WritePdfToResponse() { PlainExport.WriteToResponse(Name("pdf"), "application/pdf", WritePdf); }
		protected override void Render(HtmlTextWriter writer) { }
	}
}
