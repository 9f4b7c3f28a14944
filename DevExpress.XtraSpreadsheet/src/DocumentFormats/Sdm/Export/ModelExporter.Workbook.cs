/*
 * Serializes the workbook model into a binary stream through the shared `writer`: workbook-level
 * data such as defined names, document properties, VBA, custom XML, custom UI and the data model,
 * followed by every sheet. Each Export* method starts a named part with WritePartHeader and then
 * calls Write* helpers in a fixed order. Each collection is written as a count followed by its
 * items, so a reader must consume fields in exactly this order. Many objects are tagged with
 * WritePersistentId before their fields. Formula expressions are written while the model's data
 * context has the owning sheet and cell pushed, and every push is popped in a finally block.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model.External;
using DevExpress.Office.Drawing;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Utils;
using DevExpress.Office.PInvoke;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.Utils;
using DevExpress.Office.DrawingML;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Import;
using Comment = DevExpress.XtraSpreadsheet.Model.Comment;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
#endregion

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter : IChartTextVisitor,
		IAxisVisitor, IChartViewVisitor,
		ISeriesVisitor,
		IDataReferenceVisitor,
		IDrawingEffectVisitor,
		IColorTransformVisitor,
		IDrawingFillVisitor,
		IDrawingText3DVisitor,
		IDrawingTextAutoFitVisitor,
		IDrawingBulletVisitor,
		IDrawingTextRunVisitor,
		IPathInstructionWalker,
		IDrawingObjectVisitor,
		IChainPrecedentVisitor,
		IHistoryWriter,
		IPivotCacheRecordValueVisitor,
		IPivotCellDataFieldCalculationInfoVisitor {

		#region ExportExternalDefinedNames

		/// <summary>
		/// Writes a count, then for each external name its name, its reference text rendered at row
		/// 0, column 0, and its scoped sheet id.
		/// </summary>
		void WriteExternalDefinedNames(ExternalDefinedNameCollection collection) {
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DefinedNameBase definedName = collection[i];
				WriteUnicodeString(definedName.Name);
				WriteUnicodeString(definedName.GetReference(0, 0));
				writer.Write(definedName.ScopedSheetId);
			}
		}
		#endregion

		#region ExportExtenalSheetData

		/// <summary>
		/// Writes the RefreshFailed flag first, then a row count; each row then writes its own cell
		/// count followed by row index, column index and variant value for each stored cell.
		/// </summary>
		void WriteExternalSheetData(ExternalWorksheet sheet) {
			writer.Write(sheet.RefreshFailed);
			writer.Write(sheet.Rows.Count);
			sheet.Rows.ForEach(WriteExternalRow);
		}

		void WriteExternalRow(ExternalRow row) {
			writer.Write(row.Cells.Count);
			row.Cells.ForEach(WriteExternalCell);
		}

		void WriteExternalCell(ExternalCell cell) {
			writer.Write(cell.RowIndex);
			writer.Write(cell.ColumnIndex);
			WriteVariantValue(cell.Value);
		}
		#endregion

		#region ExportDdeExternalWorkbook

		/// <summary>
		/// Writes the file path and a sheet count, then for each sheet its id, name, four link
		/// flags and a grid of cached values.
		/// </summary>
		void WriteDdeExternalWorkbook(DdeExternalWorkbook workbook) {
			WriteUnicodeString(workbook.FilePath);
			int count = workbook.Sheets.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				// The loop relies on every entry in Sheets being a DdeExternalWorksheet; any other
				// type makes the cast yield null and the next line throws.
				DdeExternalWorksheet sheet = workbook.Sheets[i] as DdeExternalWorksheet;
				writer.Write(sheet.SheetId);
				WriteUnicodeString(sheet.Name);
				writer.Write(sheet.IsUsesOLE);
				writer.Write(sheet.Advise);
				writer.Write(sheet.IsDataImage);
				writer.Write(sheet.IsOleLink);
				WriteDdeLinkValues(sheet);
			}
		}

		/// <summary>
		/// Writes column and row counts and then a dense row-major grid, so the reader can expect
		/// exactly rowCount * columnCount values. With 2 columns and 3 rows, six values follow in
		/// the order (r0,c0), (r0,c1), (r1,c0), (r1,c1), (r2,c0), (r2,c1).
		/// </summary>
		void WriteDdeLinkValues(DdeExternalWorksheet sheet) {
			int columnCount = sheet.ColumnCount;
			int rowCount = sheet.RowCount;
			writer.Write(columnCount);
			writer.Write(rowCount);
			for (int row = 0; row < rowCount; row++)
				for (int column = 0; column < columnCount; column++) {
					// TryGetCell takes the column first; a position with no cell is written as
					// VariantValue.Empty so the grid stays complete.
					ICellBase cell = sheet.TryGetCell(column, row);
					WriteVariantValue(cell != null ? cell.Value : VariantValue.Empty);
				}
		}
		#endregion

		#region ExportDefinedNames

		/// <summary>
		/// Writes the workbook-scoped collection first, then one collection per sheet in
		/// model.Sheets order; the number of collections is implied (1 plus the sheet count), not
		/// written.
		/// </summary>
		void WriteDefinedNames() {
			WriteDefinedNames(model.DefinedNames);
			int count = model.Sheets.Count;
			for (int i = 0; i < count; i++)
				WriteDefinedNames(model.Sheets[i].DefinedNames);
		}

		/// <summary>
		/// Each entry is cast to DefinedName, so the collection must hold only that type. Per name:
		/// name, reference text at position (0, 0), scoped sheet id, four flags, function group id,
		/// comment and persistent id.
		/// </summary>
		void WriteDefinedNames(DefinedNameCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DefinedName definedName = (DefinedName)collection[i];
				WriteUnicodeString(definedName.Name);
				WriteUnicodeString(definedName.GetReference(0, 0));
				writer.Write(definedName.ScopedSheetId);
				writer.Write(definedName.IsHidden);
				writer.Write(definedName.IsMacro);
				writer.Write(definedName.IsVbaMacro);
				writer.Write(definedName.IsXlmMacro);
				writer.Write(definedName.FunctionGroupId);
				WriteUnicodeString(definedName.Comment);
				WritePersistentId(definedName);
			}
		}
		#endregion

		#region ExportCommentAuthors

		/// <summary>
		/// Writes the author count followed by each author name string.
		/// </summary>
		void WriteCommentAuthors() {
			CommentAuthorCollection collection = model.CommentAuthors;
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteUnicodeString(collection[i]);
		}
		#endregion

		#region ExportSupplementalContent

		/// <summary>
		/// The three content strings carry no count or flag, so the reader must take them in this
		/// fixed order before the query table count.
		/// </summary>
		void WriteSupplementalContent() {
			WriteUnicodeString(model.ConnectionsContent);
			WriteUnicodeString(model.MetadataContent);
			WriteUnicodeString(model.XmlMapsContent);
			int count = model.QueryTablesContent.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteUnicodeString(model.QueryTablesContent[i]);
		}
		#endregion

		#region ExportDocumentProperties

		/// <summary>
		/// Writes the part header, then core, application and custom properties in that order.
		/// </summary>
		void ExportDocumentProperties() {
			WritePartHeader("DocumentProperties", 1);
			WriteCoreProperties();
			WriteApplicationProperties();
			WriteCustomProperties();
		}

		void WriteCoreProperties() {
			ModelDocumentCoreProperties properties = model.DocumentCoreProperties;
			WriteUnicodeString(properties.Title);
			WriteUnicodeString(properties.Subject);
			WriteUnicodeString(properties.Creator);
			WriteUnicodeString(properties.Keywords);
			WriteUnicodeString(properties.Description);
			WriteUnicodeString(properties.LastModifiedBy);
			WriteUnicodeString(properties.Category);
			// Dates are stored as DateTime.ToBinary values, which keep the DateTimeKind so
			// DateTime.FromBinary can restore them exactly.
			writer.Write(properties.Created.ToBinary());
			writer.Write(properties.Modified.ToBinary());
			writer.Write(properties.LastPrinted.ToBinary());
			WriteUnicodeString(properties.ContentStatus);
			WriteUnicodeString(properties.Revision);
			WriteUnicodeString(properties.Version);
		}

		void WriteApplicationProperties() {
			ModelDocumentApplicationProperties properties = model.DocumentApplicationProperties;
			WriteUnicodeString(properties.Application);
			WriteUnicodeString(properties.Company);
			WriteUnicodeString(properties.Manager);
			WriteUnicodeString(properties.Version);
			// Security is narrowed to a short on the stream.
			writer.Write((short)properties.Security);
		}

		/// <summary>
		/// The count comes from properties.Count, while the entries come from enumerating Names;
		/// the reader relies on these two matching.
		/// </summary>
		void WriteCustomProperties() {
			ModelDocumentCustomProperties properties = model.DocumentCustomProperties;
			writer.Write(properties.Count);
			foreach (string name in properties.Names) {
				WriteUnicodeString(name);
				DocumentCustomProperty property = properties[name];
				WriteUnicodeString(property.LinkTarget);
				WriteCellValue(property.Value);
			}
		}

		/// <summary>
		/// Writes the value type as an int tag followed by a payload chosen by the type; types not
		/// listed in the switch write the tag alone. A numeric 2.5 becomes the int tag followed by
		/// an 8-byte double.
		/// </summary>
		void WriteCellValue(CellValue value) {
			writer.Write((int)value.Type);
			switch (value.Type) {
				case CellValueType.Numeric:
					writer.Write(value.NumericValue);
					break;
				case CellValueType.Boolean:
					writer.Write(value.BooleanValue);
					break;
				case CellValueType.DateTime:
					writer.Write(value.DateTimeValue.ToBinary());
					break;
				case CellValueType.Text:
					WriteUnicodeString(value.TextValue);
					break;
				case CellValueType.Error:
					// Only the error's type is kept, narrowed to a short.
					writer.Write((short)value.ErrorValue.Type);
					break;
			}
		}
		#endregion

		#region ExportVBAProject

		/// <summary>
		/// The item count is written first; when it is zero the method returns at once, so the GUID
		/// and HasNoMacros flag are written only when items exist.
		/// </summary>
		void ExportVbaProject() {
			WritePartHeader("VbaProject", 1);
			int count = model.VbaProjectContent.Items.Count;
			writer.Write(count);
			if (count == 0)
				return;
			// Guid.ToByteArray always yields 16 bytes, so no length prefix is needed.
			writer.Write(model.VbaProjectContent.GuidTypeLib.ToByteArray());
			writer.Write(model.VbaProjectContent.HasNoMacros);
			foreach (VbaProjectItem item in model.VbaProjectContent.Items) {
				WriteUnicodeString(item.StreamName);
				// Each stream is written as name and length, and its bytes follow only for a
				// non-zero length.
				writer.Write(item.Data.Length);
				if (item.Data.Length != 0)
					writer.Write(item.Data);
			}
		}
		#endregion

		#region ExportCustomXmlParts

		/// <summary>
		/// Writes a count, then each part's GUID string and its XML document as length-prefixed
		/// bytes.
		/// </summary>
		void ExportCustomXmlParts() {
			WritePartHeader("CustomXmlParts", 1);
			CustomXmlPartCollection parts = model.CustomXmlParts;
			int count = parts.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				CustomXmlPart part = parts[i];
				WriteUnicodeString(part.CustomXmlGuid);
				WriteCustomXml(part.CustomXmlPartDocument);
			}
		}

		/// <summary>
		/// Saves the XmlDocument into a memory stream and writes the result as an int length
		/// followed by the bytes; the using block disposes the stream afterward.
		/// </summary>
		void WriteCustomXml(XmlDocument xmlDocument) {
			using (MemoryStream stream = new MemoryStream()) {
				xmlDocument.Save(stream);
				byte[] data = stream.ToArray();
				writer.Write(data.Length);
				writer.Write(data);
			}
		}
		#endregion

		#region ExportCustomUI

		/// <summary>
		/// Writes three ribbon or toolbar byte arrays, then two string-to-string image id tables
		/// (each as a count and key/value pairs), then a count and key/image pairs.
		/// </summary>
		void ExportCustomUI() {
			WritePartHeader("CustomUI", 1);
			CustomUIXmlContent content = model.CustomUIXmlContent;
			WriteByteArray(content.RibbonContent2007);
			WriteByteArray(content.RibbonContent2010);
			WriteByteArray(content.QuickAccessToolbarContent);
			writer.Write(content.ImageId2007Table.Count);
			foreach (KeyValuePair<string, string> item in content.ImageId2007Table) {
				WriteUnicodeString(item.Key);
				WriteUnicodeString(item.Value);
			}
			writer.Write(content.ImageId2010Table.Count);
			foreach (KeyValuePair<string, string> item in content.ImageId2010Table) {
				WriteUnicodeString(item.Key);
				WriteUnicodeString(item.Value);
			}
			writer.Write(content.Images.Count);
			foreach (KeyValuePair<string, OfficeImage> item in content.Images) {
				WriteUnicodeString(item.Key);
				WriteOfficeImage(item.Value);
			}
		}
		#endregion

		#region ExportCustomData

		/// <summary>
		/// Writes the item count, then each item's properties string and data bytes.
		/// </summary>
		void ExportCustomData() {
			WritePartHeader("CustomData", 1);
			writer.Write(model.CustomData.Count);
			model.CustomData.ForEach(WriteCustomData);
		}

		void WriteCustomData(CustomData customData) {
			WriteUnicodeString(customData.PropertiesContent);
			WriteByteArray(customData.Data);
		}
		#endregion

		#region ExportDataModel

		/// <summary>
		/// Writes tables, then relationships, then the raw data bytes, in that order.
		/// </summary>
		void ExportDataModel() {
			WritePartHeader("DataModel", 1);
			DataModel dataModel = model.DataModel;
			WriteDataModelTables(dataModel.Tables);
			WriteDataModelRelationships(dataModel.Relationships);
			WriteByteArray(dataModel.Data);
		}

		void WriteDataModelTables(DataModelTableCollection tables) {
			writer.Write(tables.Count);
			tables.ForEach(WriteDataModelTable);
		}

		/// <summary>
		/// These fields go straight through writer.Write, not WriteUnicodeString, so their stored
		/// form follows the writer overload for each field's type.
		/// </summary>
		void WriteDataModelTable(DataModelTable table) {
			writer.Write(table.Id);
			writer.Write(table.Name);
			writer.Write(table.Connection);
		}

		void WriteDataModelRelationships(DataModelRelationshipsCollection relationships) {
			writer.Write(relationships.Count);
			relationships.ForEach(WriteDataModelRelationship);
		}

		/// <summary>
		/// Each relationship is written as four values: from table, from column, to table, to
		/// column.
		/// </summary>
		void WriteDataModelRelationship(DataModelRelationship relationship) {
			writer.Write(relationship.FromTable);
			writer.Write(relationship.FromColumn);
			writer.Write(relationship.ToTable);
			writer.Write(relationship.ToColumn);
		}
		#endregion

		#region ExportWorksheets

		/// <summary>
		/// Walks sheets in SheetOrderCollection order and dispatches on SheetType; a sheet of any
		/// other type writes nothing.
		/// </summary>
		void ExportWorksheets() {
			SheetOrderCollection collection = model.SheetOrderCollection;
			int count = collection.Count;
			for (int i = 0; i < count; i++) {
				InternalSheetBase sheet = collection[i];
				if (sheet.SheetType == SheetType.Worksheet)
					ExportWorksheet(sheet as Worksheet);
				else if (sheet.SheetType == SheetType.ChartSheet)
					ExportChartsheet(sheet as Chartsheet);
				// Cleared after every sheet, including skipped ones, so VML shape ids recorded for
				// one sheet are not seen while exporting the next.
				this.vmlShapeIdTable.Clear();
			}
		}

		#region ExportWorksheet

		/// <summary>
		/// The order of these calls defines the worksheet part layout; the reader must follow the
		/// same sequence, so a new section must be added in matching positions on both sides.
		/// </summary>
		void ExportWorksheet(Worksheet sheet) {
			WritePartHeader("Worksheet", 1);
			WriteWorksheetProperties(sheet);
			WritePageBreaks(sheet.ColumnBreaks);
			WritePageBreaks(sheet.RowBreaks);
			sheet.ActiveView.Write(writer);
			sheet.Selection.Write(writer);
			sheet.ReferenceEditSelection.Write(writer);
			WriteColumns(sheet);
			WriteArrayFormulaRanges(sheet);
			WriteSharedFormulas(sheet);
			WriteRows(sheet);
			WriteMergedCells(sheet);
			WriteHyperlinks(sheet);
			WriteComments(sheet);
			WriteProtectedRanges(sheet);
			WriteDataValidations(sheet);
			WriteIgnoredErrors(sheet);
			WriteConditionalFormattings(sheet);
			WriteAutoFilter(sheet);
			WriteTables(sheet);
			WriteCustomCellInplaceEditors(sheet);
			WriteVmlDrawing(sheet);
			WriteDrawingObjects(sheet);
			WriteSparklineGroups(sheet);
			WriteScenarios(sheet);
			WritePivotTables(sheet);
		}

		/// <summary>
		/// Writes the header, properties, selection and VML drawing, then the drawing type as a
		/// short, and lets the inner drawing object write itself.
		/// </summary>
		void ExportChartsheet(Chartsheet sheet) {
			WritePartHeader("Chartsheet", 1);
			WriteChartCheetProperties(sheet);
			sheet.Selection.Write(writer);
			WriteVmlDrawing(sheet);
			IDrawingObject drawingObject = sheet.InnerDrawingObject;
			writer.Write((short)drawingObject.DrawingType);
			// Visit(this) calls back into this class's IDrawingObjectVisitor methods for the chart
			// content.
			drawingObject.Visit(this);
		}

		/// <summary>
		/// Writes the sheet's maximum column and row counts first; each shared property block is
		/// then written as its persistent id followed by its Index.
		/// </summary>
		void WriteWorksheetProperties(Worksheet sheet) {
			writer.Write(sheet.MaxColumnCount);
			writer.Write(sheet.MaxRowCount);
			WorksheetProperties properties = sheet.Properties;
			WriteUnicodeString(properties.CodeName);
			writer.Write(properties.TabColorIndex);
			WritePersistentId(properties.FormatProperties);
			writer.Write(properties.FormatProperties.Index);
			WritePersistentId(properties.Margins);
			writer.Write(properties.Margins.Index);
			WriteHeaderFooterOptions(properties.HeaderFooter);
			WritePersistentId(properties.Protection);
			writer.Write(properties.Protection.Index);
			// A null PrinterSettings array is written as length 0, the same as an empty array, and
			// no bytes follow.
			int printerSettingsLength = (properties.PrinterSettings != null) ? properties.PrinterSettings.Length : 0;
			writer.Write(printerSettingsLength);
			if (printerSettingsLength > 0)
				writer.Write(properties.PrinterSettings);
			writer.Write(properties.IsDialog);
			WritePersistentId(properties.GroupAndOutlineProperties);
			writer.Write(properties.GroupAndOutlineProperties.Index);
			WritePersistentId(properties.PrintSetup);
			writer.Write(properties.PrintSetup.Index);
			writer.Write(properties.TransitionOptions.TransitionFormulaEntry);
			writer.Write(properties.TransitionOptions.TransitionFormulaEvaluation);
		}

		/// <summary>
		/// Writes the options' id and index, six header/footer strings in first, odd, even order,
		/// then the picture collection.
		/// </summary>
		void WriteHeaderFooterOptions(HeaderFooterOptions options) {
			WritePersistentId(options);
			writer.Write(options.Index);
			WriteUnicodeString(options.FirstHeader);
			WriteUnicodeString(options.FirstFooter);
			WriteUnicodeString(options.OddHeader);
			WriteUnicodeString(options.OddFooter);
			WriteUnicodeString(options.EvenHeader);
			WriteUnicodeString(options.EvenFooter);
			WriteHFPictureCollection(options.Pictures);
		}

		/// <summary>
		/// Writes the collection's id and count, then each picture.
		/// </summary>
		void WriteHFPictureCollection(HFPictureCollection collection) {
			WritePersistentId(collection);
			writer.Write(collection.Count);
			foreach (HFPicture item in collection)
				WriteHFPicture(item);
		}

		/// <summary>
		/// Writes the picture's image, its type as a short, its id and index, title, width and
		/// height.
		/// </summary>
		void WriteHFPicture(HFPicture item) {
			WriteOfficeImage(item.Image);
			writer.Write((short) item.Type);
			WritePersistentId(item);
			writer.Write(item.Index);
			WriteUnicodeString(item.Title);
			writer.Write(item.Width);
			writer.Write(item.Height);
		}

		/// <summary>
		/// Writes the collection's id, a count and each break value.
		/// </summary>
		void WritePageBreaks(PageBreakCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(collection[i]);
		}

		void WriteColumns(Worksheet sheet) {
			ColumnCollection collection = sheet.Columns;
			WritePersistentId(collection);
			writer.Write(collection.Count);
			collection.ForEach(WriteColumn);
		}

		/// <summary>
		/// Each column record holds the start and end indexes of the column range plus its info,
		/// format and width indexes.
		/// </summary>
		void WriteColumn(Column column) {
			WritePersistentId(column);
			writer.Write(column.StartIndex);
			writer.Write(column.EndIndex);
			writer.Write(column.InfoIndex);
			writer.Write(column.FormatIndex);
			writer.Write(column.WidthIndex);
		}

		/// <summary>
		/// The rows visibility data is written before the row count and the rows themselves.
		/// </summary>
		void WriteRows(Worksheet sheet) {
			IRowCollection collection = sheet.Rows;
			WritePersistentId(collection);
			WriteRowsVisibility(collection.RowsVisibility);
			writer.Write(collection.Count);
			collection.ForEach(WriteRow);
		}

		/// <summary>
		/// The enumerable is walked twice: once only to count ranges, because the count must
		/// precede the ranges on the stream. If it yields [3..5] and [10..10], the stream holds 2,
		/// then 3, 5, 10, 10.
		/// </summary>
		void WriteRowsVisibility(IRowsVisibility rowsVisibility) {
			WritePersistentId(rowsVisibility.GetHistoryTarget());
			int count = 0;
			foreach (IIndexRange item in rowsVisibility.GetRowsIndexesRangeEnumerable(0, IndicesChecker.MaxRowIndex, false))
				count++;
			writer.Write(count);
			// With no ranges the second walk is skipped and only the zero count remains.
			if (count > 0) {
				foreach (IIndexRange item in rowsVisibility.GetRowsIndexesRangeEnumerable(0, IndicesChecker.MaxRowIndex, false)) {
					writer.Write(item.StartIndex);
					writer.Write(item.EndIndex);
				}
			}
		}

		/// <summary>
		/// Writes the row's id, index, info, format and height indexes, then its cells.
		/// </summary>
		void WriteRow(Row row) {
			WritePersistentId(row);
			writer.Write(row.Index);
			writer.Write(row.InfoIndex);
			writer.Write(row.FormatIndex);
			writer.Write(row.HeightIndex);
			WriteCells(row);
		}

		void WriteCells(Row row) {
			ICellCollection collection = row.Cells;
			WritePersistentId(collection);
			writer.Write(collection.Count);
			collection.ForEach(WriteCell);
		}

		/// <summary>
		/// A cell with a non-empty binary formula is registered through RegisterObjectCore before
		/// its persistent id is written. The formula length always follows the value: 0 ends the
		/// record, while a positive length is followed by the formula bytes and the Dirty flag.
		/// </summary>
		void WriteCell(ICell cell) {
			int formulaLength = cell.HasFormula ? cell.FormulaInfo.BinaryFormula.Length : 0;
			if (formulaLength > 0)
				RegisterObjectCore(cell);
			WritePersistentId(cell);
			writer.Write(((ICellBase)cell).ColumnIndex);
			// The packed format is written as a 32-bit unsigned value.
			writer.Write((UInt32)cell.PackedFormat);
			WriteVariantValue(cell.Value);
			writer.Write(formulaLength);
			if (formulaLength > 0) {
				writer.Write(cell.FormulaInfo.BinaryFormula);
				writer.Write(cell.FormulaInfo.Dirty);
			}
		}

		/// <summary>
		/// Writes the collection's id, a count and each array formula range.
		/// </summary>
		void WriteArrayFormulaRanges(Worksheet sheet) {
			ArrayFormulaRangesCollection collection = sheet.ArrayFormulaRanges;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				CellRange range = collection[i];
				WriteCellRange(range);
			}
		}

		/// <summary>
		/// Writes the count, then each entry's int key followed by its registered formula. The
		/// sheet is pushed on the data context for the whole loop and popped in finally, even if
		/// writing throws.
		/// </summary>
		void WriteSharedFormulas(Worksheet sheet) {
			SharedFormulaCollection collection = sheet.SharedFormulas;
			writer.Write(collection.Count);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(sheet);
			try {
				foreach (KeyValuePair<int, SharedFormula> item in collection.InnerCollection) {
					writer.Write(item.Key);
					RegisterObjectCore(item.Value);
				    WriteSharedFormula(dataContext, item.Value);
				}
			}
			finally {
				dataContext.PopCurrentWorksheet();
			}
		}

		/// <summary>
		/// The expression is written with the current cell set to the range's top-left corner, or
		/// to (0, 0) when Range is null, and the cell is popped in finally.
		/// </summary>
		void WriteSharedFormula(WorkbookDataContext dataContext, SharedFormula formula) {
			WritePersistentId(formula);
			WriteCellRange(formula.Range);
			if (formula.Range == null)
				dataContext.PushCurrentCell(0, 0);
			else 
				dataContext.PushCurrentCell(formula.Range.TopLeft);
			try {
				WriteExpressionBinary(formula.Expression);
			}
			finally {
				dataContext.PopCurrentCell();
			}
		}

		/// <summary>
		/// Merged cells are written as a count and ranges, with no persistent id for the
		/// collection.
		/// </summary>
		void WriteMergedCells(Worksheet sheet) {
			MergedCellCollection collection = sheet.MergedCells;
			writer.Write(collection.Count);
			foreach (CellRange item in collection)
				WriteCellRange(item);
		}

		/// <summary>
		/// Writes the collection's id, a count and each hyperlink.
		/// </summary>
		void WriteHyperlinks(Worksheet sheet) {
			ModelHyperlinkCollection collection = sheet.Hyperlinks;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ModelHyperlink item = collection[i];
				WriteHyperlink(item);
			}
		}

		/// <summary>
		/// Each hyperlink holds its id, range, target URI, external flag, display text and tooltip.
		/// </summary>
		void WriteHyperlink(ModelHyperlink item) {
			WritePersistentId(item);
			WriteCellRange(item.Range);
			WriteUnicodeString(item.TargetUri);
			writer.Write(item.IsExternal);
			WriteUnicodeString(item.DisplayText);
			WriteUnicodeString(item.TooltipText);
		}

		/// <summary>
		/// Writes the collection's id, a count and each comment.
		/// </summary>
		void WriteComments(Worksheet sheet) {
			CommentCollection collection = sheet.Comments;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				Comment comment = collection[i];
				WriteComment(comment);
			}
		}

		/// <summary>
		/// Writes the comment's id, its column then row, author id, shape id, and a run count
		/// followed by the runs.
		/// </summary>
		void WriteComment(Comment item) {
			WritePersistentId(item);
			writer.Write(item.Reference.Column);
			writer.Write(item.Reference.Row);
			writer.Write(item.AuthorId);
			writer.Write(item.ShapeId);
			int runCount = item.Runs.Count;
			writer.Write(runCount);
			for (int i = 0; i < runCount; i++) {
				CommentRun run = item.Runs[i];
				WriteCommentRun(run);
			}
		}

		/// <summary>
		/// Each run holds its id, text and Index.
		/// </summary>
		void WriteCommentRun(CommentRun run) {
			WritePersistentId(run);
			WriteUnicodeString(run.Text);
			writer.Write(run.Index);
		}

		/// <summary>
		/// Protected ranges have no persistent id. Each optional part is written as a bool presence
		/// flag, and its data follows only when the flag is true.
		/// </summary>
		void WriteProtectedRanges(Worksheet sheet) {
			ModelProtectedRangeCollection collection = sheet.ProtectedRanges;
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ModelProtectedRange item = collection[i];
				WriteUnicodeString(item.Name);
				WriteCellRangeBase(item.CellRange);
				WriteUnicodeString(item.SecurityDescriptor);
				ProtectionByPasswordVerifier verifier = item.Credentials.PasswordVerifier;
				writer.Write(verifier != null);
				if (verifier != null)
					writer.Write(verifier.Value);
				CryptographicProtectionInfo protection = item.Credentials.CryptographicProtection;
				writer.Write(protection != null);
				if (protection != null) {
					// Hash and salt are each written as an int length followed by the bytes; the
					// algorithm type is written as an int.
					writer.Write(protection.HashValue.Length);
					writer.Write(protection.HashValue);
					writer.Write(protection.SaltValue.Length);
					writer.Write(protection.SaltValue);
					writer.Write(protection.SpinCount);
					writer.Write((int)protection.AlgorithmType);
				}
				// The nullable InnerAccessGranted becomes a HasValue flag, followed by the value
				// only when one is set.
				writer.Write(item.InnerAccessGranted.HasValue);
				if (item.InnerAccessGranted.HasValue)
					writer.Write(item.InnerAccessGranted.Value);
			}
		}

		/// <summary>
		/// Writes the collection's id, a count and each validation.
		/// </summary>
		void WriteDataValidations(Worksheet sheet) {
			DataValidationCollection collection = sheet.DataValidations;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DataValidation item = collection[i];
				WriteDataValidation(item);
			}
		}

		/// <summary>
		/// Both expressions are written with the validation's sheet as current sheet,
		/// relative-to-cell mode on, and the range's top-left as current cell. For a rule on
		/// B2:B10, relative references are encoded against B2. The three pushes are popped in
		/// reverse order in finally.
		/// </summary>
		void WriteDataValidation(DataValidation item) {
			WritePersistentId(item);
			WriteCellRangeBase(item.CellRange);
			writer.Write(item.Index);
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(item.Sheet);
			dataContext.PushRelativeToCurrentCell(true);
			dataContext.PushCurrentCell(item.CellRange.TopLeft);
			try {
				WriteExpressionBinary(item.Expression1);
				WriteExpressionBinary(item.Expression2);
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopRelativeToCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
		}

		/// <summary>
		/// Writes the collection's id, a count and each ignored error, made of its id, range and
		/// Index.
		/// </summary>
		void WriteIgnoredErrors(Worksheet sheet) {
			IgnoredErrorCollection collection = sheet.IgnoredErrors;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				IgnoredError item = collection[i];
				WriteIgnoredError(item);
			}
		}

		void WriteIgnoredError(IgnoredError item) {
			WritePersistentId(item);
			WriteCellRangeBase(item.Range);
			writer.Write(item.Index);
		}

		/// <summary>
		/// Writes the collection's id, a count and each conditional formatting.
		/// </summary>
		void WriteConditionalFormattings(Worksheet sheet) {
			ConditionalFormattingCollection collection = sheet.ConditionalFormattings;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ConditionalFormatting item = collection[i];
				WriteConditionalFormatting(item);
			}
		}
		#endregion
		#endregion
	}
}
