/*
 * Extension methods rebuild spreadsheet model values from an IHistoryReader stream: cell ranges,
 * formulas, variant values, colors, anchors, layout positions and small numeric structures. Each
 * method reads its fields in a fixed order. Most nullable values start with a boolean flag, but
 * its sense differs. ReadCellRange, ReadCellRangeBase, ReadIntArray and ReadAnchorPoint return
 * null when the flag is true, while ReadNullableInt and ReadNullableLong read a value only when it
 * is true. Ranges look up their worksheet by a sheet id in the DocumentModel passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public static class IHistoryReaderExtensions {
		public static CellRange ReadCellRange(this IHistoryReader reader, DocumentModel model) {
			bool isNull = reader.ReadBoolean();
			if (isNull) return null;
			Worksheet sheet = GetTargetWorksheet(reader, model);
			// Both corner positions are read before the type is checked, so an unknown type byte
			// throws only after the positions have been read. A plain Range uses both corners
			// whole, while an interval keeps only the column parts or only the row parts.
			CellRangeType rangeType = (CellRangeType)reader.ReadByte();
			CellPosition topLeft = CellPosition.Read(reader);
			CellPosition bottomRight = CellPosition.Read(reader);
			if (rangeType == CellRangeType.Range)
				return new CellRange(sheet, topLeft, bottomRight);
			else if (rangeType == CellRangeType.IntervalRange) {
				// This extra flag is present only for interval ranges: true builds a column
				// interval, false a row interval.
				bool isColumnInterval = reader.ReadBoolean();
				if (isColumnInterval)
					return CellIntervalRange.CreateColumnInterval(sheet, topLeft.Column, topLeft.ColumnType, bottomRight.Column, bottomRight.ColumnType);
				else
					return CellIntervalRange.CreateRowInterval(sheet, topLeft.Row, topLeft.RowType, bottomRight.Row, bottomRight.RowType);
			}
			else
				throw new InvalidOperationException("Unknown cell range type. Unable to read object.");
		}
		public static CellRangeBase ReadCellRangeBase(this IHistoryReader reader, DocumentModel model) {
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return null;
			int count = reader.ReadInt32();
			// A count of 1 gives that single range rather than a one-element union. Any other
			// count, including 0, gives a CellUnion of that many ranges, and each range carries
			// its own null flag and sheet id.
			if (count == 1)
				return ReadCellRange(reader, model);
			else {
				List<CellRangeBase> ranges = new List<CellRangeBase>(count);
				for (int i = 0; i < count; i++) {
					ranges.Add(ReadCellRange(reader, model));
				}
				return new CellUnion(ranges);
			}
		}
		public static ParsedExpression ReadExpressionBinary(this IHistoryReader reader, WorkbookDataContext context) {
			// A null byte array gives a null expression; otherwise the workbook's RPN context
			// decodes the bytes.
			byte[] arr = reader.ReadBytes();
			if (arr == null)
				return null;
			return context.RPNContext.BinaryToExpression(arr);
		}
		static Worksheet GetTargetWorksheet(IHistoryReader reader, DocumentModel model) {
			int sheetId = reader.ReadInt32();
			return model.Sheets.GetById(sheetId);
		}
		public static VariantValue ReadVariantValue(this IHistoryReader reader, DocumentModel model) {
			VariantValue result = new VariantValue();
			// Type codes are 1 for a double, 2 for a shared-string index into the model's table, 3
			// for inline text, 4 for a boolean and 5 for an error code byte. Any other code reads
			// nothing more and returns the freshly constructed value unchanged.
			byte type = reader.ReadByte();
			if (type == 1)
				result.NumericValue = reader.ReadDouble();
			else if (type == 2)
				result.SetSharedString(model.SharedStringTable, new SharedStringIndex(reader.ReadInt32()));
			else if (type == 3)
				result.InlineTextValue = reader.ReadString();
			else if (type == 4)
				result.BooleanValue = reader.ReadBoolean();
			else if (type == 5)
				result.ErrorValue = ErrorConverter.ErrorCodeToCellError(reader.ReadByte());
			return result;
		}
		public static Color ReadColor(this IHistoryReader reader) {
			// Code 0 gives an empty color, 1 a known color read as an Int16, and 2 a named color
			// read as a string. Any other code reads an Int32 ARGB value.
			byte colorType = reader.ReadByte();
			if (colorType == 0)
				return DXColor.Empty;
			else if (colorType == 1)
				return Color.FromKnownColor((KnownColor)((int)reader.ReadInt16()));
			else if (colorType == 2)
				return Color.FromName(reader.ReadString());
			else
				return Color.FromArgb(reader.ReadInt32());
		}
		public static AnchorPoint ReadAnchorPoint(this IHistoryReader reader) {
			var isNull = reader.ReadBoolean();
			if (isNull)
				return null;
			// C# evaluates arguments left to right, so the stream holds three Int32 values and
			// then two Single values, in constructor parameter order.
			return new AnchorPoint(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadSingle(), reader.ReadSingle());
		}
		public static ZOrderRange ReadZOrderRange(this IHistoryReader reader) {
			return new ZOrderRange(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
		}
		public static int[] ReadIntArray(this IHistoryReader reader) {
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return null;
			int count = reader.ReadInt32();
			int[] result = new int[count];
			for (int i = 0; i < count; i++) {
				result[i] = reader.ReadInt32();
			}
			return result;
		}
		public static ManualLayoutPosition ReadManualLayoutPosition(this IHistoryReader reader) {
			return new ManualLayoutPosition(reader.ReadDouble(), (LayoutMode)reader.ReadByte());
		}
		/// <summary>
		/// A true flag means an Int32 follows; false returns null without reading anything further.
		/// </summary>
		public static int? ReadNullableInt(this IHistoryReader reader) {
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return reader.ReadInt32();
			else
				return null;
		}
		/// <summary>
		/// As in ReadNullableInt, true means an Int64 follows and false returns null.
		/// </summary>
		public static long? ReadNullableLong(this IHistoryReader reader) {
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return reader.ReadInt64();
			else
				return null;
		}
		public static RectangleOffset ReadRectangleOffset(this IHistoryReader reader) {
			return new RectangleOffset(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
		}
	}
}
