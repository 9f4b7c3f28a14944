/*
 * Imports an OpenXML group shape element. CreateInstance gives the base destination a GroupShape
 * built around the drawing object the constructor receives. Child elements go through one static
 * handler table that every instance shares.
 */
using DevExpress.Charts.Model;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
	#region GroupShapeDestination
	public class GroupShapeDestination : GroupShapeDestinationBase<GroupShape>
	{
		#region Static
		/// <summary>
		/// The table joins group shape property handlers with the handlers common to drawing
		/// objects. It is built once and then reused by every instance.
		/// </summary>
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable()
		{
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			AddGroupShapePropertiesHandlers(result);
			CommonDrawingObjectsDestination.AddCommonHandlers(result);
			return result;
		}
		#endregion
		#region GroupShapeDestination
		public GroupShapeDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject)
			: base(importer, drawingObject)
		{
		}
		#endregion
		#region Properties
		protected override GroupShape CreateInstance(DrawingObject drawingObject)
		{
			return new GroupShape(drawingObject);
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		/// <summary>
		/// Because this static field is initialized before the type is first used, the
		/// ElementHandlerTable property never returns an unset table.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
	}
	#endregion
}
