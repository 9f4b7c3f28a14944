/*
 * Assigns numeric type codes to the generic undoable-collection history item types for one element
 * type, so the exporter can look up a code for each such history item by its closed generic type.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Services;
using DevExpress.Utils;
using DevExpress.Utils.Zip;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.XtraSpreadsheet.Commands.Internal;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	#region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor,
		IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor,
		IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor,
		IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter,
		IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		/// <summary>
		/// Fills six consecutive codes starting at baseTypeCode, one per operation, all closed over
		/// T. For example, base 100 gives set 100, add 101, insert 102, removeAt 103, clear 104 and
		/// move 105. Two element types registered with bases fewer than six apart would get
		/// overlapping code ranges.
		/// </summary>
		void RegisterUndoableCollectionHistoryItems<T>(int baseTypeCode) {
			historyTypeCodes.Add(typeof(UndoableCollectionSetItemHistoryItem<T>), baseTypeCode);
			historyTypeCodes.Add(typeof(UndoableCollectionAddHistoryItem<T>), baseTypeCode + 1);
			historyTypeCodes.Add(typeof(UndoableCollectionInsertHistoryItem<T>), baseTypeCode + 2);
			historyTypeCodes.Add(typeof(UndoableCollectionRemoveAtHistoryItem<T>), baseTypeCode + 3);
			historyTypeCodes.Add(typeof(UndoableCollectionClearHistoryItem<T>), baseTypeCode + 4);
			// Move takes the highest offset, so each call uses exactly baseTypeCode through
			// baseTypeCode + 5.
			historyTypeCodes.Add(typeof(UndoableCollectionMoveHistoryItem<T>), baseTypeCode + 5);
		}
	}
	#endregion
}
