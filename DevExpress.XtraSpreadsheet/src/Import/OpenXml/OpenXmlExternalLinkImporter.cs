/*
 * Three destinations for the OpenXml spreadsheet importer, each reading one kind of XML element
 * into the model. The first stores the text of a DDE link value element in the
 * ExternalDdeLinkValue it was given. The second maps each "dataValidation" child to a new
 * DataValidationDestination. The third reads alternate content for one DataValidation: it
 * remembers the text of a "list" element as a formula and passes it to the validation when the
 * element closes.
 */
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.External;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region ExternalDdeLinkValueCoreDestination
	public class ExternalDdeLinkValueCoreDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ExternalDdeLinkValue ddeLinkValue;
		public ExternalDdeLinkValueCoreDestination(SpreadsheetMLBaseImporter importer, ExternalDdeLinkValue ddeLinkValue)
			: base(importer) {
			Guard.ArgumentNotNull(ddeLinkValue, "ddeLinkValue");
			this.ddeLinkValue = ddeLinkValue;
		}
		/// <summary>
		/// Empty or missing text is reported through ThrowInvalidFile rather than being stored as
		/// an empty value.
		/// </summary>
		public override bool ProcessText(System.Xml.XmlReader reader) {
			string content = reader.Value;
			if (string.IsNullOrEmpty(content))
				Importer.ThrowInvalidFile();
			ddeLinkValue.Value = content;
			return true;
		}
	}
	#endregion
	#region DataValidationsDestination
	public class DataValidationsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// Built once and shared by every instance, because the handlers are static and keep no
		/// per-element state.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("dataValidation", OnDataValidation);
			return table;
		}
		public DataValidationsDestination(SpreadsheetMLBaseImporter importer) : base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnDataValidation(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			return new DataValidationDestination(importer);
		}
	}
	#endregion
	#region DataValidationAlternateContentDestination
	public class DataValidationAlternateContentDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly DataValidation dataValidation;
		/// <summary>
		/// Set only by a "list" child. If no such child is read, it stays null and null is what
		/// reaches SetFormulas.
		/// </summary>
		string formula;
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("Choice", OnChoice);
			table.Add("list", OnList);
			return table;
		}
		public DataValidationAlternateContentDestination(SpreadsheetMLBaseImporter importer, DataValidation dataValidation) : base(importer) {
			this.dataValidation = dataValidation;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static DataValidationAlternateContentDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (DataValidationAlternateContentDestination)importer.PeekDestination();
		}
		/// <summary>
		/// Returns the destination on top of the importer's stack rather than a new one, so
		/// elements nested inside "Choice" are dispatched through this same handler table.
		/// </summary>
		static Destination OnChoice(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			return GetThis(importer);
		}
		static Destination OnList(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			// The callback finds its owner again through the importer's stack, because the static
			// handler has no instance to write to.
			return new StringValueTagDestination(importer, 
				delegate(string value) { 
					GetThis(importer).formula = value; 
					return true; 
				}
			);
		}
		public override void ProcessElementClose(System.Xml.XmlReader reader) {
			// Only the first formula comes from the "list" text; the second is always passed as
			// null.
			this.dataValidation.SetFormulas(this.formula, null);
		}
	}
	#endregion
}
