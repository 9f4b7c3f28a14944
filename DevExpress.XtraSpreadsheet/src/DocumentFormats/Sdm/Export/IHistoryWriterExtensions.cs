/*
 * Writes spreadsheet model values (cell ranges, expressions, variant values, colors, anchor
 * points, z-order ranges, int arrays and rectangle offsets) into an IHistoryWriter as flat
 * sequences of primitives. Several writers put a leading bool null flag first and write the
 * payload only when it is false. Multi-area ranges reuse the single-range writer once per area, so
 * each area also carries its own null flag. The write order of the fields is the layout, so
 * anything reading this data has to take the fields back in exactly the same order.
 */
using System;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DD = DevExpress.XtraSpreadsheet.Model;
using System.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.Model;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.Sql;
using DevExpress.Utils.Commands;
using DevExpress.Office.History;
using DevExpress.Office.PInvoke;
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public static class IHistoryWriterExtensions {
		#region IHistoryWriter

		/// <summary>
		/// A null range writes only true. Otherwise it writes false, then sheet id, range type as a
		/// byte, top-left and bottom-right cells, and one extra column-interval flag only for
		/// interval ranges.
		/// </summary>
		public static void Write(this IHistoryWriter writer, CellRange range) {
			bool rangeIsNull = range == null;
			writer.Write(rangeIsNull);
			if (!rangeIsNull) {
				writer.Write(range.Worksheet.SheetId);
				writer.Write((byte)range.RangeType);
				range.TopLeft.Write(writer);
				range.BottomRight.Write(writer);
				if (range.RangeType == CellRangeType.IntervalRange) {
					CellIntervalRange intervalRange = (CellIntervalRange)range;
					writer.Write(intervalRange.IsColumnInterval);
				}
			}
		}
		public static void WriteCellRangeBase(this IHistoryWriter writer, CellRangeBase range) {
			bool rangeIsNull = range == null;
			writer.Write(rangeIsNull);
			if (!rangeIsNull) {
				// The area count comes first so a reader knows how many single-range records
				// follow.
				writer.Write(range.AreasCount);
				foreach (CellRange areaRange in range.GetAreasEnumerable())
					Write(writer, areaRange);
			}
		}
		public static void WriteExpressionBinary(this IHistoryWriter writer, ParsedExpression expression, WorkbookDataContext context) {
			// A null expression hands a null buffer to the writer's byte-array overload; otherwise
			// the expression is first converted to its RPN binary form through the workbook
			// context.
			byte[] buffer = expression == null ? null : context.RPNContext.ExpressionToBinary(expression);
			writer.Write(buffer);
		}
		public static void Write(this IHistoryWriter writer, VariantValue value) {
			// Each case writes a one-byte type code and then its payload: a double, a
			// shared-string index as int, inline text, a bool, or an error code byte.
			if (value.Type == VariantValueType.Numeric) {
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueNumeric);
				writer.Write(value.NumericValue);
			}
			else if (value.Type == VariantValueType.SharedString) {
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueSharedString);
				writer.Write(value.SharedStringIndexValue.ToInt());
			}
			else if (value.Type == VariantValueType.InlineText) {
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueInlineText);
				writer.Write(value.InlineTextValue);
			}
			else if (value.Type == VariantValueType.Boolean) {
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueBoolean);
				writer.Write(value.BooleanValue);
			}
			else if (value.Type == VariantValueType.Error) {
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueError);
				writer.Write((byte)ErrorConverter.ValueToErrorCode(value));
			}
			else
				writer.Write((byte)SharedObjectsSerializationCode.VariantValueEmpty);
		}
		public static void Write(this IHistoryWriter writer, Color color) {
			// The checks run in this order because System.Drawing reports known colors as named
			// too. Testing known first stores them as a short enum value, not as a name string.
			if (color.IsEmpty) {
				writer.Write((byte)ColorValue.EmptyAlias);
				return;
			}
			if (color.IsKnownColor) {
				writer.Write((byte)ColorValue.KnownColorAlias);
				writer.Write((short)color.ToKnownColor());
				return;
			}
			if (color.IsNamedColor) {
				writer.Write((byte)ColorValue.NamedColorAlias);
				writer.Write(color.Name);
				return;
			}
			// Colors that are neither empty, known nor named fall back to their 32-bit ARGB value.
			writer.Write((byte)ColorValue.ArgbColorKeyAlias);
			writer.Write(color.ToArgb());
		}
		public static void Write(this IHistoryWriter writer, AnchorPoint point) {
			bool pointIsNull = point == null;
			writer.Write(pointIsNull);
			if (!pointIsNull) {
				// After the null flag come sheet id, column, row, then the column and row offsets
				// inside that cell.
				writer.Write(point.CellKey.SheetId);
				writer.Write(point.Col);
				writer.Write(point.Row);
				writer.Write(point.ColOffset);
				writer.Write(point.RowOffset);
			}
		}
		public static void Write(this IHistoryWriter writer, ZOrderRange range) {
			// No null flag is written here, unlike the range and anchor writers.
			writer.Write(range.Start);
			writer.Write(range.End);
			writer.Write(range.Value);
		}
		public static void Write(this IHistoryWriter writer, int[] buffer) {
			// Layout is null flag, length, then each element. An empty array writes false and 0
			// with no elements.
			bool bufferIsNull = buffer == null;
			writer.Write(bufferIsNull);
			if (!bufferIsNull) {
				writer.Write(buffer.Length);
				foreach (int indexValue in buffer)
					writer.Write(indexValue);
			}
		}
		public static void Write(this IHistoryWriter writer, RectangleOffset offset) {
			// Offsets are written bottom, left, right, top; the reader must use this same order.
			writer.Write(offset.BottomOffset);
			writer.Write(offset.LeftOffset);
			writer.Write(offset.RightOffset);
			writer.Write(offset.TopOffset);
		}
		#endregion
	}
}
