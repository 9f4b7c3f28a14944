/*
 * Reads header/footer picture settings from VML drawing elements, and worksheet scenario data from
 * SpreadsheetML, into the document model. The two picture destinations fill an HFPicture that the
 * caller passes in. The scenario destinations nest. DestinationScenarios sets the range and
 * indices on the current worksheet's scenario collection and starts a ScenarioDestination for each
 * "scenario" child. That destination creates and adds a Scenario, then hands it to an
 * InputCellsDestination for each "inputCells" child. Handler tables are static and shared by all
 * instances, so per-element state lives only in instance fields.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Commands.Internal;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region VmlDrawingHFImageDataDestination
	/// <summary>
	/// Reads the attributes of one image-data element into the picture. The order of steps matters:
	/// the image is attached before the crop attributes are read, so the original width and height
	/// used to scale each crop value come from the attached image.
	/// </summary>
	public class VmlDrawingHFImageDataDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly HFPicture picture;
		public VmlDrawingHFImageDataDestination(SpreadsheetMLBaseImporter importer, HFPicture picture)
			: base(importer) {
			this.picture = picture;
		}
		internal virtual OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public override void ProcessElementOpen(XmlReader reader) {
			this.picture.Title = Importer.ReadAttribute(reader, "title", "urn:schemas-microsoft-com:office:office");
			this.picture.Bilevel = Importer.GetOnOffValue(reader, "bilevel", false);
			this.picture.Grayscale = Importer.GetOnOffValue(reader, "grayscale", false);
			this.picture.Contrast = ConvertContrast(Importer.ReadAttribute(reader, "gain"));
			this.picture.Brightness = ConvertBrightness(Importer.ReadAttribute(reader, "blacklevel"));
			string imageId = Importer.ReadAttribute(reader, "relid", "urn:schemas-microsoft-com:office:office");
			// An empty or missing relationship id makes the whole file invalid, because there is
			// no image to look up.
			if (string.IsNullOrEmpty(imageId))
				Importer.ThrowInvalidFile();
			OfficeImage image = Importer.LookupVmlImageByRelationId(Importer.DocumentModel, imageId, Importer.DocumentRootFolder);
			this.picture.SetImageCore(image);
			float width = this.picture.OriginalWidth;
			float height = this.picture.OriginalHeight;
			this.picture.CropLeft = ConvertCropValue(Importer.ReadAttribute(reader, "cropleft"), width);
			this.picture.CropRight = ConvertCropValue(Importer.ReadAttribute(reader, "cropright"), width);
			this.picture.CropTop = ConvertCropValue(Importer.ReadAttribute(reader, "croptop"), height);
			this.picture.CropBottom = ConvertCropValue(Importer.ReadAttribute(reader, "cropbottom"), height);
		}
		/// <summary>
		/// A missing gain defaults to 0.5. A negative parsed value is rejected as an invalid file
		/// before the unit-aware conversion to a percentage.
		/// </summary>
		float ConvertContrast(string value) {
			if (string.IsNullOrEmpty(value))
				return 0.5f;
			DevExpress.Office.Utils.ValueInfo info = TryParseString(value);
			if (info.Value < 0)
				Importer.ThrowInvalidFile();
			return HFValueConverter.ConvertContrastToPercentage(info.Unit, info.Value);
		}
		/// <summary>
		/// Works like ConvertContrast, also defaulting to 0.5 when absent, but accepts negative
		/// values.
		/// </summary>
		float ConvertBrightness(string value) {
			if (string.IsNullOrEmpty(value))
				return 0.5f;
			DevExpress.Office.Utils.ValueInfo info = TryParseString(value);
			return HFValueConverter.ConvertBrightnessToPercentage(info.Unit, info.Value);
		}
		/// <summary>
		/// An absent crop attribute means no crop (0). Otherwise the value is converted against the
		/// original size along the same axis: width for left and right, height for top and bottom.
		/// </summary>
		float ConvertCropValue(string value, float originalValue) {
			if (string.IsNullOrEmpty(value))
				return 0f;
			DevExpress.Office.Utils.ValueInfo info = TryParseString(value);
			return HFValueConverter.ConvertCropToModelUnits(info.Unit, info.Value, originalValue);
		}
		/// <summary>
		/// Never returns a failed parse. Empty or non-numeric input throws through
		/// ThrowInvalidFile, so callers can use the returned unit and value directly.
		/// </summary>
		DevExpress.Office.Utils.ValueInfo TryParseString(string value) {
			DevExpress.Office.Utils.ValueInfo info = StringValueParser.TryParse(value);
			if (info.IsEmpty || !info.IsValidNumber)
				Importer.ThrowInvalidFile();
			return info;
		}
	}
	#endregion
	#region VmlDrawingHFLockDestination
	/// <summary>
	/// Sets only the aspect-ratio lock from its lock element. When the attribute is absent the lock
	/// defaults to true, unlike the other on/off attributes here, which default to false.
	/// </summary>
	public class VmlDrawingHFLockDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly HFPicture hfPicture;
		public VmlDrawingHFLockDestination(SpreadsheetMLBaseImporter importer, HFPicture hfPicture)
			: base(importer) {
			this.hfPicture = hfPicture;
		}
		public override void ProcessElementOpen(XmlReader reader) {			
			this.hfPicture.LockAspectRatio = this.Importer.GetOnOffValue(reader, "aspectratio", true);
		}
	}
	#endregion
	#region DestinationScenarios
	public class DestinationScenarios : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Fields
		/// <summary>
		/// Built once per type. Only "scenario" children are dispatched, and any other child
		/// element gets no handler from this table.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		ScenarioCollection scenarios;
		#endregion
		#region CreateElementHandlerTable
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			handlerTable.Add("scenario", OnScenario);
			return handlerTable;
		}
		#endregion
		public DestinationScenarios(SpreadsheetMLBaseImporter importer)
			: base(importer) {
			// The collection is captured at construction, so the importer's current worksheet must
			// already be set when the scenarios element is reached.
			this.scenarios = Importer.CurrentWorksheet.Scenarios;
		}
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		#region ProcessElement
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// The sqref range and both indices go straight onto the worksheet's collection. An
			// absent "current" or "show" attribute is stored as -1.
			CellRangeBase rangeValue = Importer.GetWpSTSqref(reader, "sqref", Importer.CurrentWorksheet);
			this.scenarios.SetRangeCore(rangeValue);
			this.scenarios.SetSelectedIndexCore(Importer.GetWpSTIntegerValue(reader, "current", -1));
			this.scenarios.SetShowIndexCore(Importer.GetWpSTIntegerValue(reader, "show", -1));
		}
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
		}
		#endregion
		#region Static onElementHandlers
		/// <summary>
		/// Each scenario element gets its own destination, so the per-scenario state is not shared
		/// between siblings.
		/// </summary>
		static Destination OnScenario(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new ScenarioDestination(importer);
		}
		#endregion
	}
	#endregion
	#region ScenarioDestination
	public class ScenarioDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		Scenario scenario;
		ScenarioCollection scenarios;
		DocumentModel documentModel;
		#region CreateElementHandlerTable
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			handlerTable.Add("inputCells", OnInputCells);
			return handlerTable;
		}
		#endregion
		public ScenarioDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
			// The collection and the workbook are both taken from the current worksheet at
			// construction. The new scenario is tied to that workbook and added to that sheet.
			this.scenarios = Importer.CurrentWorksheet.Scenarios;
			this.documentModel = Importer.CurrentWorksheet.Workbook;
		}
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		#region ProcessElement
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// The scenario is created and added as soon as the element opens, before its children
			// are read. OnInputCells can then hand the same instance to its input cells.
			this.scenario = new Scenario(documentModel, Importer.GetWpSTXString(reader, "name"));
			this.scenarios.AddCore(this.scenario);
			// The locked and hidden flags are only ever set to true here, so a false or missing
			// attribute keeps the Scenario's own initial state.
			if (Importer.GetWpSTOnOffValue(reader, "locked", false))
				this.scenario.SetLockedCore(true);
			if (Importer.GetWpSTOnOffValue(reader, "hidden", false))
				this.scenario.SetHiddenCore(true);
			this.scenario.SetUserCore(Importer.GetWpSTXString(reader, "user"));
			this.scenario.SetCommentCore(Importer.GetWpSTXString(reader, "comment"));
		}
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
		}
		#endregion
		#region Static onElementHandlers
		/// <summary>
		/// Handlers are static, so the active instance is found by peeking at the importer's
		/// destination stack. This relies on the ScenarioDestination still being on top when the
		/// inputCells element is handled.
		/// </summary>
		static ScenarioDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ScenarioDestination)importer.PeekDestination();
		}
		static Destination OnInputCells(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			ScenarioDestination destination = GetThis(importer);
			return new InputCellsDestination(importer, destination.scenario);
		}
		#endregion
	}
	#endregion
	#region InputCellsDestination
	public class InputCellsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		Scenario scenario;
		InputCell inputCell;
		DocumentModel documentModel;
		#region CreateElementHandlerTable
		/// <summary>
		/// Returns an empty table, so no child elements of an input cell are handled.
		/// </summary>
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			return handlerTable;
		}
		#endregion
		public InputCellsDestination(SpreadsheetMLBaseImporter importer, Scenario scenario)
			: base(importer) {
			this.scenario = scenario;
			this.documentModel = Importer.CurrentWorksheet.Workbook;
		}
		#region Properties
		InputCell InputCell { get { return inputCell; } }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		#region ProcessElement
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			CellRangeBase rangeValue = Importer.GetWpSTSqref(reader, "r", Importer.CurrentWorksheet);
			// Only the top-left cell of the parsed "r" reference is kept, so a multi-cell
			// reference collapses to its first cell.
			this.inputCell = new InputCell(documentModel, rangeValue.TopLeft);
			this.scenario.InputCells.AddCore(this.inputCell);
			if (Importer.GetWpSTOnOffValue(reader, "deleted", false))
				this.InputCell.SetDeletedCore(true);
			if (Importer.GetWpSTOnOffValue(reader, "undone", false))
				this.InputCell.SetUndoneCore(true);
			this.InputCell.SetDefaultValueCore(Importer.GetWpSTXString(reader, "val"));
			// Only non-negative ids are mapped through the style sheet to the model's number
			// format index; for example, id 14 is passed to GetNumberFormatIndex(14). A negative
			// result leaves the input cell's number format unset.
			int val = Importer.GetWpSTIntegerValue(reader, "numFmtId");
			if (val >= 0)
				this.InputCell.SetNumberFormatIndexCore(Importer.StyleSheet.GetNumberFormatIndex(val));
		}
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
		}
		#endregion
	}
	#endregion
}
