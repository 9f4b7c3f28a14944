/*
 * Converts between a chart text reference and a reference made of cached string points for OpenXML
 * chart text. FromChartTextRef copies the formula and stores any plain text as a single point at
 * index 0. ToChartTextRef joins the cached points back into one space-separated string. When there
 * is no formula, it yields rich text or a plain text value instead of a reference. Point creation
 * turns every value, cell value or error into text through the workbook's shared string table.
 */
using System;
using DevExpress.Office.Drawing;
using DevExpress.Office.Historical;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using System.Text;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class OpenXmlStringReference : OpenXmlChartDataReference<StringPoint> {
		public static OpenXmlStringReference FromChartTextRef(ChartTextRef textRef) {
			OpenXmlStringReference result = new OpenXmlStringReference();
			result.FormulaBody = textRef.FormulaBody;
			string plainText = textRef.PlainText;
			if (!String.IsNullOrEmpty(plainText))
				result.Points.Add(new StringPoint(0, plainText));
			return result;
		}
		public IChartText ToChartTextRef(IChart parent, bool fallbackToRichText) {
			string cachedText = GetCachedValueText();
			if (String.IsNullOrEmpty(FormulaBody)) {
				if (fallbackToRichText) {
					ChartRichText result = new ChartRichText(parent);
					// Rich text with no cached text gets one empty paragraph that applies default
					// paragraph and character properties.
					if (String.IsNullOrEmpty(cachedText)) {
						DrawingTextParagraph paragraph = new DrawingTextParagraph(parent.DocumentModel);
						paragraph.ApplyParagraphProperties = true;
						paragraph.ParagraphProperties.ApplyDefaultCharacterProperties = true;
						result.Paragraphs.Add(paragraph);
					}
					else
						result.PlainText = cachedText;
					return result;
				}
				return new ChartTextValue(parent) { PlainText = cachedText };
			}
			ChartTextRef textRef = new ChartTextRef(parent);
			textRef.FormulaData.SetFormulaBodyTemporarily(FormulaBody);
			// The cached value is set only for non-empty text; otherwise the reference carries
			// just the formula.
			if (!String.IsNullOrEmpty(cachedText))
				textRef.CachedValue = cachedText;
			return textRef;
		}
		string GetCachedValueText() {
			string result = String.Empty;
			if (Points.Count > 0) {
				StringBuilder sb = new StringBuilder();
				foreach (StringPoint point in Points) {
					sb.Append(point.Value);
					sb.Append(" ");
				}
				// Every point appends a trailing space, so the last character is removed: values
				// "a" and "b" give "a b".
				int count = sb.Length;
				if (count > 0) {
					sb.Remove(count - 1, 1);
					result = sb.ToString();
				}
			}
			return result;
		}
		protected override StringPoint CreatePoint(VariantValue value, int index, WorkbookDataContext context) {
			string text = value.ToText(context)
				.GetTextValue(context.Workbook.SharedStringTable);
			return new StringPoint(index, text);
		}
		protected override StringPoint CreatePoint(CellBase cell, int index, WorkbookDataContext context) {
			return CreatePoint(cell.Value, index, context);
		}
		protected override StringPoint CreatePointFromErrorValue(VariantValue value, int index, WorkbookDataContext context) {
			// Errors get no special handling here; the error value is converted to text like any
			// other value.
			return CreatePoint(value, index, context);
		}
    }
}
