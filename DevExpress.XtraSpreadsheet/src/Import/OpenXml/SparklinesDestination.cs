/*
 * Handles the element that holds a list of sparklines during spreadsheet XML import, and checks
 * the reference strings read for each sparkline. Every "sparkline" child element gets a new
 * SparklineDestination that writes into the same collection this destination was given. The static
 * helper parses data-range and location strings against the workbook's data context. It accepts
 * only single-token references and rewrites 3-D references that point at the sparkline's own sheet
 * into plain local references. Setters return false and leave the target unchanged when a string
 * is rejected.
 */
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using System;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region SparklinesDestination
	public class SparklinesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		SparklineCollection sparklines;
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("sparkline", new ElementHandler<SpreadsheetMLBaseImporter>(OnSparkline));
			return result;
		}
		/// <summary>
		/// The handlers are static, so the current instance is recovered from the top of the
		/// importer's destination stack; the cast assumes this destination is still on top when a
		/// child element is handled.
		/// </summary>
		static SparklinesDestination GetThis(SpreadsheetMLBaseImporter importer) { return (SparklinesDestination)importer.PeekDestination(); }
		static Destination OnSparkline(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new SparklineDestination(importer, GetThis(importer).sparklines);
		}
		public SparklinesDestination(SpreadsheetMLBaseImporter importer, SparklineCollection sparklines) :
			base(importer) {
			this.sparklines = sparklines;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
	}
	#endregion
	public static class SparklineImportValidationHelper {
		public static bool TrySetDataRange(ModelSparkline sparkline, string reference) {
			ParsedExpression parsedExpression = GetParsedExpression(sparkline.Sheet, reference);
			if(parsedExpression != null) {
				sparkline.SetExpressionCore(parsedExpression);
				return true;
			}
			return false;
		}
		public static bool TrySetDataRange(SparklineGroup sparklineGroup, string reference) {
			ParsedExpression parsedExpression = GetParsedExpression(sparklineGroup.Sheet, reference);
			if(parsedExpression != null) {
				sparklineGroup.SetExpressionCore(parsedExpression);
				return true;
			}
			return false;
		}
		static ParsedExpression GetParsedExpression(Worksheet sheet, string reference) {
			// A null or empty reference yields an empty expression rather than null, so
			// TrySetDataRange applies it and returns true.
			if(string.IsNullOrEmpty(reference))
				return new ParsedExpression();
			ParsedExpression parsedExpression = sheet.DataContext.ParseExpression(reference, OperandDataType.Reference, true);
			// Expressions with more than one token, such as unions or operators, are rejected.
			if(parsedExpression == null || parsedExpression.Count != 1)
				return null;
			IParsedThing thing = parsedExpression[0];
			// `is` checks are used here, so 3-D areas, 3-D cell refs and defined names pass, and
			// any other token type is rejected with null.
			if(thing is ParsedThingArea3d)
				return GetParsedThingArea3dExpression(parsedExpression, sheet);
			else
				if(thing is ParsedThingRef3d)
					return GetParsedThingRef3dExpression(parsedExpression, sheet);
				else
					if(thing is ParsedThingName || thing is ParsedThingNameX)
						return parsedExpression;
					else
						return null;
		}
		static ParsedExpression GetParsedThingArea3dExpression(ParsedExpression expression, Worksheet sheet) {
			ParsedThingArea3d parsedThingArea = (ParsedThingArea3d)expression[0];
			SheetDefinition sheetDef = sheet.DataContext.GetSheetDefinition(parsedThingArea.SheetDefinitionIndex);
			// External references are returned unchanged, with no shape or sheet check.
			if(sheetDef.IsExternalReference)
				return expression;
			CellRange cellRange = parsedThingArea.CellRange;
			// Only a single row or a single column is accepted: Sheet1!A1:A10 has width 1 and
			// passes, while A1:B10 returns null.
			if(cellRange.Width == 1 || cellRange.Height == 1) {
				// If the sheet matches case-insensitively, the token is replaced in place with a
				// local area. For example, on sheet "Sheet1", "sheet1!A1:E1" becomes A1:E1, while
				// a range on another sheet keeps its 3-D form.
				if(string.Equals(sheet.Name, sheetDef.SheetNameStart, StringComparison.OrdinalIgnoreCase)) {
					expression.Clear();
					expression.Add(new ParsedThingArea(cellRange, OperandDataType.Reference));
				}
				return expression;
			}
			return null;
		}
		static ParsedExpression GetParsedThingRef3dExpression(ParsedExpression expression, Worksheet sheet) {
			ParsedThingRef3d parsedThingRef3d = (ParsedThingRef3d)expression[0];
			SheetDefinition sheetDef = sheet.DataContext.GetSheetDefinition(parsedThingRef3d.SheetDefinitionIndex);
			// A single cell needs no shape check; it is localized under the same sheet-name rule
			// as areas.
			if(!sheetDef.IsExternalReference && string.Equals(sheet.Name, sheetDef.SheetNameStart, StringComparison.OrdinalIgnoreCase)) {
				expression.Clear();
				expression.Add(new ParsedThingRef(parsedThingRef3d.Position, OperandDataType.Reference));
			}
			return expression;
		}
		public static bool TrySetPosition(ModelSparkline sparkline, string reference) {
			CellPosition position = GetPosition(sparkline.Context, reference);
			if(position.IsValid) {
				sparkline.SetPositionCore(position);
				return true;
			}
			return false;
		}
		static CellPosition GetPosition(WorkbookDataContext context, string reference) {
			// A null reference gives an invalid position, so TrySetPosition returns false. An
			// empty one gives a default-constructed position, and its IsValid decides the result.
			if(reference == null)
				return CellPosition.InvalidValue;
			if(string.IsNullOrEmpty(reference))
				return new CellPosition();
			ParsedExpression parsedExpression = context.ParseExpression(reference, OperandDataType.Reference, true);
			if(parsedExpression == null || parsedExpression.Count != 1)
				return CellPosition.InvalidValue;
			IParsedThing parsedThing = parsedExpression[0];
			// The types must match exactly, unlike the `is` checks above, so derived token types
			// fall through to the invalid result.
			Type thingType = parsedThing.GetType();
			if(thingType == typeof(ParsedThingRef))
				return ((ParsedThingRef)parsedThing).Position;
			else
				if(thingType == typeof(ParsedThingArea))
					return ((ParsedThingArea)parsedThing).TopLeft;
				else
					return CellPosition.InvalidValue;
		}
	}
}
