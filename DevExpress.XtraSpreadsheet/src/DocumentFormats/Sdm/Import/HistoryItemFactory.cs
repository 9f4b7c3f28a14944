/*
 * Rebuilds undo/redo history items from a serialized stream. Create looks up a producer delegate
 * by numeric type code and calls it with the document-part and target-object ids. Producers
 * resolve referenced objects through the reader's GetObject and read any extra payload from the
 * same reader, so each must consume exactly the bytes its record holds, in order. Formula items
 * push a worksheet or workbook and cell (0,0) onto the model's shared data context, parse an old
 * and a new expression, and pop in a finally block so the context stack stays balanced even when
 * reading throws.
 */
#pragma warning disable 1591

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
    using System.Collections.Generic;
    using DevExpress.Office;
    using DevExpress.Office.History;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet;
    using DevExpress.XtraSpreadsheet.Commands;
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.XtraSpreadsheet.Model.History;

    internal partial class HistoryItemFactory {
        /// <summary>
        /// Both fields are assigned before InitializeProducers runs, and Create relies on the table
        /// it fills.
        /// </summary>
        public HistoryItemFactory(DocumentModel model, IHistoryReader reader) {
            this.model = model;
            this.reader = reader;
            InitializeProducers();
        }
        /// <summary>
        /// An unregistered type code yields null, and this method reads nothing from the stream;
        /// callers can test a code first with HasProducer.
        /// </summary>
        public HistoryItem Create(int typeCode, int documentPartId, int targetObjectId) {
            HistoryItemProducer producer;
            if (producers.TryGetValue(typeCode, out producer))
                return producer(documentPartId, targetObjectId);
            return null;
        }

        HistoryItem ProduceUngroupShapesHistoryItem(int documentPartId, int targetObjectId) {
            // The group shape's id is an Int32 read from the stream, while the worksheet comes
            // from targetObjectId; a wrong type from either lookup becomes null through the as
            // casts.
            GroupShape shape = reader.GetObject(reader.ReadInt32()) as GroupShape;
            return new UngroupShapesHistoryItem(reader.GetObject(targetObjectId) as Worksheet, shape);
        }

        HistoryItem ProduceVmlClientDataCameraPictureFormulaChangedHistoryItem(int documentPartId, int targetObjectId) {
            // targetObjectId must resolve to a VmlClientData, because its Worksheet is read before
            // anything else.
            VmlClientData clientData = reader.GetObject(targetObjectId) as VmlClientData;
            ParsedExpression oldSourceRange, newSourceRange;
            WorkbookDataContext context = model.DataContext;
            // Expressions are parsed against the control's worksheet with row 0, column 0 as the
            // current cell.
            context.PushCurrentWorksheet(clientData.Worksheet);
            context.PushCurrentCell(0, 0);
            try {
                // The old expression precedes the new one in the stream; reading them in the other
                // order would swap undo and redo values.
                oldSourceRange = reader.ReadExpressionBinary(context);
                newSourceRange = reader.ReadExpressionBinary(context);
            }
            finally {
                // Pops run in reverse push order, restoring whatever context was current before.
                context.PopCurrentCell();
                context.PopCurrentWorksheet();
            }
            return new VmlClientDataCameraPictureFormulaChangedHistoryItem(clientData, oldSourceRange, newSourceRange);
        }

        HistoryItem ProduceVmlClientDataListItemsSourceRangeFormulaChangedHistoryItem(int documentPartId, int targetObjectId) {
            // Same layout as the camera-picture producer: worksheet scope, cell (0,0), old then
            // new expression.
            VmlClientData clientData = reader.GetObject(targetObjectId) as VmlClientData;
            ParsedExpression oldSourceRange, newSourceRange;
            WorkbookDataContext context = model.DataContext;
            context.PushCurrentWorksheet(clientData.Worksheet);
            context.PushCurrentCell(0, 0);
            try {
                oldSourceRange = reader.ReadExpressionBinary(context);
                newSourceRange = reader.ReadExpressionBinary(context);
            }
            finally {
                context.PopCurrentCell();
                context.PopCurrentWorksheet();
            }
            return new VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem(clientData, oldSourceRange, newSourceRange);
        }

        HistoryItem ProduceVmlClientDataLinkedFormulaChangedHistoryItem(int documentPartId, int targetObjectId) {
            // Same layout again, differing only in the history item built.
            VmlClientData clientData = reader.GetObject(targetObjectId) as VmlClientData;
            ParsedExpression oldSourceRange, newSourceRange;
            WorkbookDataContext context = model.DataContext;
            context.PushCurrentWorksheet(clientData.Worksheet);
            context.PushCurrentCell(0, 0);
            try {
                oldSourceRange = reader.ReadExpressionBinary(context);
                newSourceRange = reader.ReadExpressionBinary(context);
            }
            finally {
                context.PopCurrentCell();
                context.PopCurrentWorksheet();
            }
            return new VmlClientDataLinkedFormulaChangedHistoryItem(clientData, oldSourceRange, newSourceRange);
        }

        HistoryItem ProduceVmlClientDataFormulaMacroChangedHistoryItem(int documentPartId, int targetObjectId) {
            // Same layout again, for the macro formula.
            VmlClientData clientData = reader.GetObject(targetObjectId) as VmlClientData;
            ParsedExpression oldSourceRange, newSourceRange;
            WorkbookDataContext context = model.DataContext;
            context.PushCurrentWorksheet(clientData.Worksheet);
            context.PushCurrentCell(0, 0);
            try {
                oldSourceRange = reader.ReadExpressionBinary(context);
                newSourceRange = reader.ReadExpressionBinary(context);
            }
            finally {
                context.PopCurrentCell();
                context.PopCurrentWorksheet();
            }
            return new VmlClientDataFormulaMacroChangedHistoryItem(clientData, oldSourceRange, newSourceRange);
        }

        HistoryItem ProducePictureFormulaHistoryItem(int documentPartId, int targetObjectId) {
            ParsedExpression oldSourceRange, newSourceRange;
            WorkbookDataContext context = model.DataContext;
            // Picture formulas are parsed in workbook scope, not worksheet scope.
            context.PushCurrentWorkbook(model);
            context.PushCurrentCell(0, 0);
            try {
                oldSourceRange = reader.ReadExpressionBinary(context);
                newSourceRange = reader.ReadExpressionBinary(context);
            }
            finally {
                context.PopCurrentCell();
                context.PopCurrentWorkbook();
            }
            // The picture is resolved only after both expressions are read, and becomes null if
            // the id maps to another type.
            return new PictureFormulaHistoryItem(reader.GetObject(targetObjectId) as Picture, oldSourceRange, newSourceRange);
        }

        HistoryItem ProduceCellStyleFormatIndexChangeHistoryItem(int documentPartId, int targetObjectId) {
            // The payload is read and discarded to keep the stream aligned, and the caller
            // receives null.
            SkipIndexChangedHistoryItemCore();
            return null;
        }

        HistoryItem ProduceRowCellFormatIndexChangeHistoryItem(int documentPartId, int targetObjectId) {
            // No payload follows for row or column format changes; only the target lookup is used.
            return new RowCellFormatIndexChangeHistoryItem(reader.GetObject(targetObjectId) as Row);
        }

        HistoryItem ProduceColumnCellFormatIndexChangeHistoryItem(int documentPartId, int targetObjectId) {
            return new ColumnCellFormatIndexChangeHistoryItem(reader.GetObject(targetObjectId) as Column);
        }

        /// <summary>
        /// Maps each serialized type code to the delegate that rebuilds that history item.
        /// </summary>
        readonly Dictionary<int, HistoryItemProducer> producers = new Dictionary<int, HistoryItemProducer>();

        internal bool HasProducer(int typeCode) {
            return producers.ContainsKey(typeCode);
        }

        IDocumentModelPart GetDocumentModelPart(int documentPartId) {
            // A null lookup falls back to the main part; a non-null object that is not an
            // IDocumentModelPart gives null.
            object tmp = this.reader.GetObject(documentPartId);
            return tmp != null ? tmp as IDocumentModelPart : model.MainPart;
        }
    }
}

#pragma warning restore 1591
