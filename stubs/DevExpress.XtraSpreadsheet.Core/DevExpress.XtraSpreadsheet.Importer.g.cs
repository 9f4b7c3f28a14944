// Stand-in for namespace DevExpress.XtraSpreadsheet.Importer (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Importer {
	public partial class ConvertToBool {
		public ConvertToBool() { }
	}
	public partial class CorrectGroupShapeName {
		public CorrectGroupShapeName() { }
	}
	public partial class CurrentDrawingObjectsContainer {
		public CurrentDrawingObjectsContainer() { }
		public static dynamic DrawingObjects { get; set; }
	}
	public partial class CurrentSheet {
		public CurrentSheet() { }
	}
	public partial class CurrentWorksheet {
		public CurrentWorksheet() { }
		public static dynamic CustomCellInplaceEditors { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.ScenarioCollection Scenarios { get; set; }
		public static DevExpress.XtraSpreadsheet.Model.DocumentModel Workbook { get; set; }
	}
	public partial class DecodeXmlChars {
		public DecodeXmlChars() { }
	}
	public partial class DocumentRootFolder {
		public DocumentRootFolder() { }
	}
	public partial class DrawingObjectsTotalCount {
		public DrawingObjectsTotalCount() { }
	}
	public partial class ExternalReferenceIdCollection {
		public ExternalReferenceIdCollection() { }
		public static void Add(string p0) { }
	}
	public partial class GetIntegerValue {
		public GetIntegerValue() { }
	}
	public partial class GetOnOffValue {
		public GetOnOffValue() { }
	}
	public partial class GetWpEnumValue {
		public GetWpEnumValue() { }
	}
	public partial class GetWpEnumValue<T> {
		public GetWpEnumValue() { }
	}
	public partial class GetWpEnumValueCore {
		public GetWpEnumValueCore() { }
	}
	public partial class GetWpSTFloatValue {
		public GetWpSTFloatValue() { }
	}
	public partial class GetWpSTIntegerValue {
		public GetWpSTIntegerValue() { }
	}
	public partial class GetWpSTOnOffNullValue {
		public GetWpSTOnOffNullValue() { }
	}
	public partial class GetWpSTOnOffValue {
		public GetWpSTOnOffValue() { }
	}
	public partial class GetWpSTSqref {
		public GetWpSTSqref() { }
	}
	public partial class GetWpSTXString {
		public GetWpSTXString() { }
	}
	public partial class GetWpSTXStringDecodeXmlChars {
		public GetWpSTXStringDecodeXmlChars() { }
	}
	public partial class LookupImageByRelationId {
		public LookupImageByRelationId() { }
	}
	public partial class ParseVmlSTColor {
		public ParseVmlSTColor() { }
	}
	public partial class ReadAttribute {
		public ReadAttribute() { }
	}
	public partial class ReadProtection {
		public ReadProtection() { }
	}
	public partial class ReadRelationAttribute {
		public ReadRelationAttribute() { }
	}
	public partial class RelationsNamespace {
		public RelationsNamespace() { }
	}
	public partial class StyleSheet {
		public StyleSheet() { }
		public static int GetNumberFormatIndex(int p0) { return default; }
		public static void SetTableStyleName(DevExpress.XtraSpreadsheet.Model.TableInfo p0, object p1) { }
	}
	public partial class ThrowInvalidFile {
		public ThrowInvalidFile() { }
	}
}
