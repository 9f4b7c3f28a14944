/*
 * Holds the value of one document custom property together with an optional link target. When the
 * property is linked, UpdateLink parses the target as a formula and accepts it only if it starts
 * with an existing defined name. It then evaluates the formula and stores the result as the value.
 * Value is never null, because the setter turns null into an empty value.
 */
using System;
using DevExpress.Office;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class DocumentCustomProperty : ICloneable<DocumentCustomProperty>, ISupportsCopyFrom<DocumentCustomProperty> {
		CellValue value;
		/// <summary>
		/// LinkTarget stays null here, which IsLinked treats as unlinked.
		/// </summary>
		public DocumentCustomProperty() {
			this.value = CellValue.Empty;
		}
		public DocumentCustomProperty(CellValue value) {
			Value = value;
			LinkTarget = String.Empty;
		}
		public DocumentCustomProperty(CellValue value, string linkTarget) {
			Value = value;
			LinkTarget = linkTarget;
		}
		public CellValue Value { 
			get { return value; }
			set {
				if (value == null) {
					this.value = CellValue.Empty;
					return;
				}
				this.value = value;
			}
		}
		public string LinkTarget { get; set; }
		public bool IsLinked { get { return !String.IsNullOrEmpty(LinkTarget); } }
		public bool IsEqualTo(CellValue value, string linkTarget) {
			// Value is compared with ==, and the link target is compared case-insensitively under
			// the invariant culture, so "Name1" matches "NAME1".
			return this.Value == value && this.LinkTarget.CompareInvariantCultureIgnoreCase(linkTarget) == 0;
		}
		public void UpdateLink(DocumentModel workbook) {
			if (!IsLinked)
				return;
			ParsedExpression expression = workbook.DataContext.ParseExpression(LinkTarget, OperandDataType.None, false);
			if (!IsValidExpression(expression))
				return;
			// Only the first token is checked to be a name, but the whole expression is evaluated
			// below.
			ParsedThingName thingName = (ParsedThingName)expression[0];
			if (thingName.GetDefinedName(workbook.DataContext) == null)
				return;
			VariantValue value = expression.Evaluate(workbook.DataContext);
			VariantValueType vvt = value.Type;
			// Scalar results are converted directly. For a range, a union gives #REF!, and
			// otherwise the first cell's value is taken with its date formatting. A result type
			// not listed here leaves Value unchanged.
			switch (vvt) {
				case VariantValueType.None:
				case VariantValueType.Error:
				case VariantValueType.Boolean:
				case VariantValueType.InlineText:
				case VariantValueType.SharedString:
				case VariantValueType.Numeric:
					this.Value = new CellValue(value, workbook.DataContext);
					break;
				case VariantValueType.CellRange:
					CellRangeBase cellRange = value.CellRangeValue;
					if (cellRange.RangeType == CellRangeType.UnionRange) {
						this.Value = CellValue.ErrorReference;
						break;
					}
					ICell cell = cellRange.GetFirstCellUnsafe() as ICell;
					// The first position of the range may hold no cell object, and then the value
					// becomes empty.
					if (cell == null) {
						this.Value = CellValue.Empty;
						break;
					}
					this.Value = new CellValue(cell.Value, cell.ActualFormat.IsDateTime, workbook.DataContext);
					break;
			}
		}
		bool IsValidExpression(ParsedExpression expression) {
			return expression != null && expression.Count > 0 && expression[0] is ParsedThingName;
		}
		public void CopyFrom(DocumentCustomProperty other) {
			Guard.ArgumentNotNull(other, "other");
			Guard.ArgumentNotNull(other.Value, "other.Value");
			// The value is cloned so the two properties do not share a CellValue instance.
			this.Value = other.Value.Clone();
			this.LinkTarget = other.LinkTarget;
		}
		public DocumentCustomProperty Clone() {
			DocumentCustomProperty result = new DocumentCustomProperty();
			result.CopyFrom(this);
			return result;
		}
	}
}
