using System;
using System.Xml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Drawing;
using DevExpress.Office.Internal;
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Utils;
using DevExpress.Office.Model;
#if OPENXML_SUPPORTED
using DocumentFormat.OpenXml;
#endif
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region DrawingColumnOffset
	public class DrawingColumnOffsetDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		AnchorReadingHelper readingHelper;
		public DrawingColumnOffsetDestination(SpreadsheetMLBaseImporter importer, AnchorReadingHelper readingHelper) :
			base(importer) {
			this.readingHelper = readingHelper;
		}
		public override bool ProcessText(XmlReader reader) {
			string value = reader.Value;
			Guard.ArgumentIsNotNullOrEmpty(value, "DrawingColOffsetValue");
			float columnOffsetF = Importer.DocumentModel.UnitConverter.EmuToModelUnitsF(Convert.ToInt32(value));
			readingHelper.ColOffset = columnOffsetF;
			return true;
		}
	}
	#endregion
	#region DrawingRowOffset
	public class DrawingRowOffsetDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly AnchorReadingHelper readingHelper;
		public DrawingRowOffsetDestination(SpreadsheetMLBaseImporter importer, AnchorReadingHelper readingHelper)
			: base(importer) {
			this.readingHelper = readingHelper;
		}
		public override bool ProcessText(XmlReader reader) {
			string value = reader.Value;
			Guard.ArgumentIsNotNullOrEmpty(value, "DrawingRowOffsetValue");
			float rowOffsetF = Importer.DocumentModel.UnitConverter.EmuToModelUnitsF(Convert.ToInt32(value));
			readingHelper.RowOffset = rowOffsetF;
			return true;
		}
	}
	#endregion
	#region AlternateContentDestination
	public class AlternateContentDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region ElementHandlers
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			return result;
		}
		#endregion
		readonly AlternateContentSupportedElementDestination parentDestination;
		bool hasProcessedChoice = false;
		public AlternateContentDestination(SpreadsheetMLBaseImporter importer, AlternateContentSupportedElementDestination parentDestination)
			: base(importer) {
			this.parentDestination = parentDestination;
		}
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		protected override Destination ProcessCurrentElement(XmlReader reader) {
			if (hasProcessedChoice)
				return new EmptyDestination<SpreadsheetMLBaseImporter>(Importer);
			this.parentDestination.IsAlternateContentProcessing = true;
			string name = reader.LocalName;
			switch (name) {
				case "Choice":
					string requires = reader.GetAttribute("Requires");
					if (requires == null)
						return new EmptyDestination<SpreadsheetMLBaseImporter>(Importer);
					ChoiceNamespaceTable namespacesTable = new ChoiceNamespaceTable();
					foreach (string ns in requires.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)) {
						if (!namespacesTable.ContainsKey(ns)) {
							namespacesTable.Add(ns, reader.LookupNamespace(ns));
						}
					}
					Importer.ChoiceNamespacesStack.Push(namespacesTable);
					if (!parentDestination.CheckSupportedNamespaces(namespacesTable.Values))
						return new EmptyDestination<SpreadsheetMLBaseImporter>(Importer);
					hasProcessedChoice = true;
					return parentDestination;
				case "Fallback":
					return parentDestination;
				default:
					return new EmptyDestination<SpreadsheetMLBaseImporter>(Importer);
			}
		}
		public override void ProcessElementClose(XmlReader reader) {
			if (Importer.ChoiceNamespacesStack.Count > 0)
				Importer.ChoiceNamespacesStack.Pop();
			this.parentDestination.IsAlternateContentProcessing = false;
		}
	}
	#endregion
	#region DrawingSlicerDestination
	public class DrawingSlicerDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly DrawingObject drawingObjectInfo;
		public DrawingSlicerDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObjectInfo) :
			base(importer) {
			this.drawingObjectInfo = drawingObjectInfo;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			string slicerName = Importer.GetWpSTXString(reader, "name");
			Slicer slicer = drawingObjectInfo.Worksheet.Slicers.InnerList.Find(x => x.Name == slicerName);
			if (slicer == null)
				return;
			var slicerFloatingObject = new SlicerFloatingObject(drawingObjectInfo, slicer);
			Importer.CurrentDrawingObjectsContainer.DrawingObjects.Add(slicerFloatingObject);
			slicer.FloatingObject = slicerFloatingObject;
		}
	}
	#endregion
}
