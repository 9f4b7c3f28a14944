// Stand-in for namespace DevExpress.XtraSpreadsheet.Import.Xls (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public partial class DocumentModelUnitConverter {
		public DocumentModelUnitConverter() { }
		public virtual float ModelUnitsToPixelsF(float p0, dynamic p1) { return default; }
		public virtual float PixelsToModelUnits(dynamic p0) { return default; }
	}
	public partial class OfficeArtProperties : DevExpress.Office.Utils.OfficeArtPropertiesBase {
		public OfficeArtProperties() { }
		public static DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtProperties FromStream(System.IO.BinaryReader p0, DevExpress.Office.Utils.OfficeArtRecordHeader p1) { return default; }
		public virtual DevExpress.Office.Utils.DrawingBlipBooleanProperties GetBlipBooleanProperties() { return default; }
		public virtual dynamic GetDrawingFillBooleanProperties() { return default; }
		public virtual string GetDrawingGeometryText() { return default; }
		public virtual DevExpress.Office.Utils.DrawingGeometryTextAlign GetDrawingGeometryTextAlign() { return default; }
		public virtual DevExpress.Office.Utils.DrawingGeometryTextBooleanProperties GetDrawingGeometryTextBooleanProperties() { return default; }
		public virtual string GetDrawingGeometryTextFont() { return default; }
		public virtual DevExpress.Office.Utils.DrawingGeometryTextSize GetDrawingGeometryTextSize() { return default; }
		public virtual DevExpress.Office.Utils.DrawingGeometryTextSpacing GetDrawingGeometryTextSpacing() { return default; }
		public virtual DevExpress.Office.Utils.DrawingGroupShapeBooleanProperties GetGroupShapeBooleanProperties() { return default; }
		public virtual DevExpress.Office.Utils.DrawingShapeHyperlink GetHyperlinkProperties() { return default; }
		public virtual dynamic GetPropertyByType(System.Type p0) { return default; }
		public virtual DevExpress.Office.Utils.DrawingBooleanProtectionProperties GetProtectionProperties() { return default; }
		public virtual DevExpress.Office.Utils.DrawingShapeBooleanProperties GetShapeBooleanProperties() { return default; }
		public virtual DevExpress.Office.Utils.DrawingTextBooleanProperties GetTextBooleanProperties() { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual dynamic BlipIndex { get; set; }
		public virtual string BlipName { get; set; }
		public virtual dynamic Brightness { get; set; }
		public virtual dynamic Contrast { get; set; }
		public virtual dynamic CropFromBottom { get; set; }
		public virtual dynamic CropFromLeft { get; set; }
		public virtual dynamic CropFromRight { get; set; }
		public virtual dynamic CropFromTop { get; set; }
		public virtual bool Filled { get; set; }
		public virtual System.Collections.Generic.List<DevExpress.Office.Utils.IOfficeDrawingProperty> Properties { get; set; }
		public virtual dynamic ShapeDescription { get; set; }
		public virtual dynamic ShapeName { get; set; }
		public virtual dynamic TextBottom { get; set; }
		public virtual dynamic TextLeft { get; set; }
		public virtual dynamic TextRight { get; set; }
		public virtual dynamic TextTop { get; set; }
		public virtual bool UseFilled { get; set; }
		public virtual bool UseTextBottom { get; set; }
		public virtual bool UseTextLeft { get; set; }
		public virtual bool UseTextRight { get; set; }
		public virtual bool UseTextTop { get; set; }
	}
	public partial class XlsCharacterPropertiesHelper {
		public XlsCharacterPropertiesHelper() { }
		public static dynamic ConvertBaselineToModelScriptType(object p0) { return default; }
		public static int ConvertModelScriptTypeToBaseline(DevExpress.Spreadsheet.ScriptType p0) { return default; }
		public static DevExpress.XtraSpreadsheet.Model.RunFontInfo GetRunFontInfo(object p0, object p1, object p2) { return default; }
	}
	public partial class XlsChunkWriter : System.IO.BinaryWriter, System.IDisposable {
		public XlsChunkWriter() { }
		public XlsChunkWriter(object p0, DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandHFPicture p1, DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandHFPicture p2) { }
		public XlsChunkWriter(object p0, DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandPrinterSettings p1, DevExpress.XtraSpreadsheet.Export.XlsCommandContinue p2) { }
		public virtual void BeginRecord(int p0) { }
		public virtual void Dispose() { }
		public virtual void Write(object p0) { }
		public virtual dynamic BaseStream { get; set; }
		public virtual int Capacity { get; set; }
		public virtual bool SuppressAutoFlush { get; set; }
	}
	public partial class XlsCommandConditionalFormat {
		public XlsCommandConditionalFormat() { }
	}
}
