/*
 * Imports a chartsheet's properties element. On open it reads the codeName attribute. A nested
 * tabColor element is read by a ColorDestination into a private ColorModelInfo. On close, the
 * document's color cache turns that info into the index stored as the tab color.
 */
using System;
using System.Xml;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class ChartsheetPropertiesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static Members
		/// <summary>
		/// The table is static and shared by every instance, so its handlers must reach the current
		/// instance through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("tabColor", OnSheetTabColor);
			return result;
		}
		/// <summary>
		/// The cast holds only while this destination is on top of the importer's stack, which is
		/// the case while its child handlers run.
		/// </summary>
		static ChartsheetPropertiesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ChartsheetPropertiesDestination)importer.PeekDestination();
		}
		#endregion
		readonly ChartsheetProperties chartsheetProperties;
		/// <summary>
		/// Starts as a fresh ColorModelInfo per instance and is filled only if a tabColor child
		/// element appears.
		/// </summary>
		readonly ColorModelInfo tabColorInfo;
		public ChartsheetPropertiesDestination(SpreadsheetMLBaseImporter importer, ChartsheetProperties chartsheetProperties)
			: base(importer) {
			Guard.ArgumentNotNull(chartsheetProperties, "chartsheetProperties");
			this.chartsheetProperties = chartsheetProperties;
			this.tabColorInfo = new ColorModelInfo();
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnSheetTabColor(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new ColorDestination(importer, GetThis(importer).tabColorInfo);
		}
		/// <summary>
		/// A missing or empty codeName leaves CodeName untouched, and an invalid name is cleaned up
		/// before it is stored.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			string codeName = Importer.ReadAttribute(reader, "codeName");
			if (!String.IsNullOrEmpty(codeName)) {
				if (!CodeNameHelper.IsValidCodeName(codeName))
					codeName = CodeNameHelper.CleanUp(codeName);
				chartsheetProperties.CodeName = codeName;
			}
		}
		/// <summary>
		/// Runs even without a tabColor child, in which case the cache index of the untouched
		/// default ColorModelInfo is stored.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			ColorModelInfoCache cache = Importer.DocumentModel.Cache.ColorModelInfoCache;
			chartsheetProperties.TabColorIndex = cache.GetItemIndex(tabColorInfo);
		}
	}
}
