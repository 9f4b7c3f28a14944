/*
 * Destination handlers that the importer uses while reading chart XML, each gathering child
 * elements into a model object. Each static handler finds its own instance with PeekDestination,
 * so it must run while that destination is on top of the importer's destination stack. Series text
 * accepts a single string reference or a single literal value and passes the result to a setter
 * when the element closes. The string literal and number cache destinations add a point for each
 * child element in document order. On close, the number cache also takes a common format code from
 * its points.
 */
using System;
using System.Xml;
using DevExpress.Office.Utils;
using DevExpress.Office.Model;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.Utils;
using DevExpress.Office.Drawing;


namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region ChartText
	public class ChartSeriesTextDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("strRef", OnStringReference);
			table.Add("v", OnTextValue);
			return table;
		}
		/// <summary>
		/// The cast holds only while this destination is the current one, which is the case while
		/// its child handlers run.
		/// </summary>
		static ChartSeriesTextDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartSeriesTextDestination)importer.PeekDestination();
		}
		/// <summary>
		/// Called once, on close, with non-null chart text.
		/// </summary>
		readonly Action<IChartText> setterMethod;
		IChartText chartText;
		OpenXmlStringReference stringReference;
		IChart parent;
		public ChartSeriesTextDestination(SpreadsheetMLBaseImporter importer, IChart parent, Action<IChartText> setterMethod)
			: base(importer) {
			this.parent = parent;
			this.setterMethod = setterMethod;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
			// A strRef is converted only here, at close, with parent and false, after the child
			// destination has filled it. If neither strRef nor v appeared, chartText stays null
			// and the file is rejected, so the setter is never handed null.
			if (this.stringReference != null)
				this.chartText = this.stringReference.ToChartTextRef(parent, false);
			if (this.chartText == null)
				this.Importer.ThrowInvalidFile();
			setterMethod(this.chartText);
		}
		static Destination OnStringReference(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			ChartSeriesTextDestination destination = GetThis(importer);
			// Only one text source may appear, and only once: a second strRef, a second v, or one
			// of each is rejected.
			if (destination.chartText != null || destination.stringReference != null)
				importer.ThrowInvalidFile();
			destination.stringReference = new OpenXmlStringReference();
			return new ChartStringReferenceDestination(importer, destination.stringReference);
		}
		static Destination OnTextValue(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			ChartSeriesTextDestination destination = GetThis(importer);
			if (destination.chartText != null || destination.stringReference != null)
				importer.ThrowInvalidFile();
			// The text value is stored before its content is read, and the delegate fills it in
			// when the v element's text arrives.
			ChartTextValue chartTextValue = new ChartTextValue(destination.parent);
			destination.chartText = chartTextValue;
			return new StringValueTagDestination(importer,
				delegate(string value) {
					chartTextValue.SetPlainTextCore(value);
					return true;
				});
		}
	}
	public class ChartStringLiteralDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("pt", OnPoint);
			return table;
		}
		static ChartStringLiteralDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartStringLiteralDestination)importer.PeekDestination();
		}
		readonly OpenXmlStringLiteral reference;
		public ChartStringLiteralDestination(SpreadsheetMLBaseImporter importer, OpenXmlStringLiteral reference)
			: base(importer) {
			this.reference = reference;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Each pt adds a new point before its content is parsed, so list order follows the order
		/// of pt elements.
		/// </summary>
		static Destination OnPoint(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			StringPoint point = new StringPoint();
			ChartStringLiteralDestination destination = GetThis(importer);
			destination.reference.Points.Add(point);
			return new ChartStringPointDestination(importer, point);
		}
	}
	public class ChartNumberCacheDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("formatCode", OnFormatCode);
			table.Add("pt", OnPoint);
			return table;
		}
		static ChartNumberCacheDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartNumberCacheDestination)importer.PeekDestination();
		}
		readonly OpenXmlNumberReference reference;
		public ChartNumberCacheDestination(SpreadsheetMLBaseImporter importer, OpenXmlNumberReference reference)
			: base(importer) {
			this.reference = reference;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
			#region CommonModeNumberFormat
			// A common format is inferred only when no formatCode was read and at least one point
			// exists. Example: points with "0.00", "0.00", "0.00" give count 3, which equals
			// Points.Count, so FormatCode becomes "0.00". If one point has "0%", count is 2 and
			// FormatCode stays empty. The comparison uses the invariant culture.
			if (String.IsNullOrEmpty(reference.FormatCode) && reference.Points.Count > 0) {
				var commonModeNumberFormat = reference.Points[0].FormatCode;
				int count = 1;
				for (int i = 1; i < reference.Points.Count; i++) {
					var point = reference.Points[i];
					if (StringExtensions.CompareInvariantCulture(point.FormatCode, commonModeNumberFormat) == 0)
						count++;
				}
				if (reference.Points.Count == count)
					reference.FormatCode = commonModeNumberFormat;
			}
			#endregion
		}
		static Destination OnFormatCode(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OpenXmlNumberReference numCache = GetThis(importer).reference;
			return new StringValueTagDestination(importer,
				delegate(string value) {
					// Sets the cache's format code, which later pt elements copy as their starting
					// format.
					numCache.FormatCode = value;
					return true;
				});
		}
		static Destination OnPoint(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			OpenXmlNumberReference destination = GetThis(importer).reference;
			NumberPoint point = new NumberPoint();
			// A point starts with the cache's format code as it stands when its pt opens, so a pt
			// read before formatCode gets the earlier, possibly empty, value.
			point.FormatCode = destination.FormatCode;
			destination.Points.Add(point);
			return new ChartNumericPointDestination(importer, point);
		}
	}
	#endregion
}
