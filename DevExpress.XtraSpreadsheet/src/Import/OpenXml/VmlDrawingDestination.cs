/*
 * Imports header and footer pictures from a worksheet's VML drawing part. The relation destination
 * records which VML part belongs to which HeaderFooterOptions. The drawing destination then opens
 * one shape destination per shape element and passes that options object down. Each shape creates
 * an HFPicture on open, sizes it from its style attribute, and passes it to its imagedata and lock
 * children. On close, the shape adds the picture to the options' picture collection.
 */
#region Using Directives
using System;
using System.Xml;
using Res = DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.Office;
#endregion
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region VmlDrawingHFRelationDestination
	public class VmlDrawingHFRelationDestination : VmlDrawingRelationDestination {
		readonly HeaderFooterOptions headerFooter;
		public VmlDrawingHFRelationDestination(SpreadsheetMLBaseImporter importer, HeaderFooterOptions headerFooter)
			: base(importer) {
			this.headerFooter = headerFooter;
		}
		/// <summary>
		/// The relation path is keyed to this header/footer options object in the importer's shared
		/// HeaderFooterVmlDrawingRelations map.
		/// </summary>
		protected override void AddRelation(string relationPath) {
			Importer.HeaderFooterVmlDrawingRelations.Add(relationPath, headerFooter);
		}
	}
	#endregion
	public class VmlDrawingHFDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly HeaderFooterOptions headerFooter;
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("shape", OnShape);
			return result;
		}
		static VmlDrawingHFDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlDrawingHFDestination)importer.PeekDestination();
		}
		#endregion
		#region Handlers
		/// <summary>
		/// The shape destination receives the same HeaderFooterOptions, so the picture it builds is
		/// added to the header/footer this drawing was opened for.
		/// </summary>
		static Destination OnShape(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new VmlDrawingHFShapeDestination(importer, GetThis(importer).headerFooter);
		}
		#endregion
		public VmlDrawingHFDestination(SpreadsheetMLBaseImporter importer, HeaderFooterOptions headerFooter)
			: base(importer) {
			this.headerFooter = headerFooter;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	public class VmlDrawingHFShapeDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly HeaderFooterOptions headerFooter;
		/// <summary>
		/// Created in ProcessElementOpen; child handlers reach it through GetThis, so image data
		/// and lock elements act on the picture of their enclosing shape.
		/// </summary>
		HFPicture picture;
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("imagedata", OnImageData);
			result.Add("lock", OnLock);
			return result;
		}
		static VmlDrawingHFShapeDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlDrawingHFShapeDestination)importer.PeekDestination();
		}
		#endregion
		#region Handlers
		static Destination OnImageData(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new VmlDrawingHFImageDataDestination(importer, GetThis(importer).picture);
		}
		static Destination OnLock(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new VmlDrawingHFLockDestination(importer, GetThis(importer).picture);
		}
		#endregion
		public VmlDrawingHFShapeDestination(SpreadsheetMLBaseImporter importer, HeaderFooterOptions headerFooter)
			: base(importer) {
			this.headerFooter = headerFooter;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		DocumentModelUnitConverter UnitConverter { get { return Importer.DocumentModel.UnitConverter; } }
		public override void ProcessElementOpen(XmlReader reader) {
			// The id attribute selects which header/footer section the picture belongs to,
			// defaulting to OddCenterHeader when absent.
			HeaderFooterType type = Importer.GetWpEnumValue<HeaderFooterType>(reader, "id",
				OpenXmlExporter.HeaderFooterTypeTable, HeaderFooterType.OddCenterHeader);
			string styleText = Importer.ReadAttribute(reader, "style");
			picture = new HFPicture(Importer.CurrentSheet, type);
			// Paired with EndUpdate in ProcessElementClose, so the changes made here and by the
			// child destinations are batched until the shape element closes.
			picture.BeginUpdate();
			picture.Width = ConvertVmlValue(CropStyle(styleText, "width:"));
			picture.Height = ConvertVmlValue(CropStyle(styleText, "height:"));
			// preferrelative is read from the Office VML namespace. RelativeResize is set only
			// when the attribute is present and non-empty; otherwise the picture keeps its initial
			// value.
			string preferrelative = Importer.ReadAttribute(reader, "preferrelative", "urn:schemas-microsoft-com:office:office");
			if (!String.IsNullOrEmpty(preferrelative))
				picture.RelativeResize = Importer.ConvertToBool(preferrelative);
		}
		public override void ProcessElementClose(XmlReader reader) {
			picture.EndUpdate();
			headerFooter.Pictures.AddCore(picture);
		}
		/// <summary>
		/// Returns the text after the first occurrence of tag up to the next ';', trimmed. For
		/// "position:absolute;width:72pt;height:36pt" and "width:" it yields "72pt"; when no ';'
		/// follows, it runs to the end of the string.
		/// </summary>
		string CropStyle(string style, string tag) {
			string tmpValue = style.Substring(style.IndexOf(tag) + tag.Length);
			int end = tmpValue.IndexOf(';');
			return (end < 0 ? tmpValue : tmpValue.Substring(0, end)).Trim();
		}
		/// <summary>
		/// DXUnit splits the text into a number and a unit, and the unit picks the converter, so
		/// "72pt" goes through PointsToModelUnitsF(72). Pixels are cast to int first, so 10.7px
		/// converts as 10. Any unit type not listed in the switch aborts the import.
		/// </summary>
		float ConvertVmlValue(string value) {
			DXUnit dxUnit = new DXUnit(value);
			float val = dxUnit.Value;
			switch (dxUnit.Type) {
				case DXUnitType.Cm:
					return UnitConverter.CentimetersToModelUnitsF(val);
				case DXUnitType.Mm:
					return UnitConverter.MillimetersToModelUnitsF(val);
				case DXUnitType.Inch:
					return UnitConverter.InchesToModelUnitsF(val);
				case DXUnitType.Point:
					return UnitConverter.PointsToModelUnitsF(val);
				case DXUnitType.Pica:
					return UnitConverter.PicasToModelUnitsF(val);
				case DXUnitType.Pixel:
					return UnitConverter.PixelsToModelUnits((int)val);
			}
			Importer.ThrowInvalidFile();
			return 0;
		}
	}
}
