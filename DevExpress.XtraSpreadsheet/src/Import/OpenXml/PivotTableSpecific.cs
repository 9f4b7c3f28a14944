/*
 * Reads a pivot table's UI settings from SpreadsheetML XML into a PivotTable model. The settings
 * destination copies two attributes when its element opens. Through a static handler table, it
 * passes each activeTabTopLevelEntity child to a leaf destination, which appends one entity to the
 * same PivotTable's UISettings. A separate leaf destination appends each hierarchyUsage attribute
 * value to a collection supplied by its caller.
 */
using System.Xml;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.Office;
using DevExpress.Office.Model;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region PivotTableUISettingsDestination
	public class PivotTableUISettingsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		public PivotTableUISettingsDestination(SpreadsheetMLBaseImporter importer, PivotTable pivotTable)
			: base(importer) {
			PivotTable = pivotTable;
		}
		/// <summary>
		/// Built once and shared by every instance; the table maps only activeTabTopLevelEntity.
		/// </summary>
		static ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("activeTabTopLevelEntity", OnActiveTabTopLevelEntity);
			return result;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public PivotTable PivotTable { get; private set; }
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			this.PivotTable.UISettings.SourceDataName = Importer.GetWpSTXString(reader, "sourceDataName");
			// A missing relNeededHidden attribute is read as false.
			this.PivotTable.UISettings.RelNeededHidden = Importer.GetWpSTOnOffValue(reader, "relNeededHidden", false);
		}
		static PivotTableUISettingsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			// Handlers are static, so the instance comes back from the importer's destination
			// stack; the cast assumes this destination is on top when its child element opens.
			return (PivotTableUISettingsDestination)importer.PeekDestination();
		}
		static Destination OnActiveTabTopLevelEntity(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotTableUISettingsDestination destination = GetThis(importer);
			return new PivotTableActiveTabTopLevelEntityDestination(importer, destination.PivotTable);
		}
	}
	#endregion
	#region PivotTableActiveTabTopLevelEntityDestination
	public class PivotTableActiveTabTopLevelEntityDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public PivotTableActiveTabTopLevelEntityDestination(SpreadsheetMLBaseImporter importer, PivotTable pivotTable)
			: base(importer) {
			PivotTable = pivotTable;
		}
		public PivotTable PivotTable { get; private set; }
		public override void ProcessElementOpen(XmlReader reader) {
			string name = this.Importer.GetWpSTXString(reader, "name");
			// A missing type attribute becomes 0 before the cast to the enum, and the integer is
			// not range-checked here.
			FieldListActiveTabTopLevelEntityType type = (FieldListActiveTabTopLevelEntityType)Importer.GetIntegerValue(reader, "type", 0);
			FieldListActiveTabTopLevelEntity entity = new FieldListActiveTabTopLevelEntity(name, type);
			// Every element appends a new entity, so repeated elements with the same name produce
			// duplicate entries.
			this.PivotTable.UISettings.Entities.Add(entity);
		}
	}
	#endregion
	#region PivotTableHierarchyUsageDestination
	public class PivotTableHierarchyUsageDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly UndoableCollection<int> array;
		public PivotTableHierarchyUsageDestination(SpreadsheetMLBaseImporter importer, UndoableCollection<int> array)
			: base(importer) {
			this.array = array;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// Values are appended in document order to the caller's collection, which this
			// destination does not own.
			array.AddCore(this.Importer.GetWpSTIntegerValue(reader, "hierarchyUsage"));
		}
	}
	#endregion
}
