/*
 * Builds and checks the single reference that feeds a sparkline's data. GetExpression turns a
 * one-row or one-column range into a parsed expression. Validate sorts an expression into a cell,
 * area or defined name and returns a model error code. Evaluate and GetNotificationRange resolve
 * the expression to a range. All evaluation goes through EvaluateCore, which runs the expression
 * with the sparkline's workbook and sheet pushed as the current context.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.Model {
 public static class SparklineValidationHelper {
  /// <summary>
  /// A null range gives null. A range with no sheet, on an external sheet, or spanning more than
  /// one row and column throws ArgumentException. The expression context depends on whether the
  /// range lies on the sparkline's own sheet.
  /// </summary>
  public static ParsedExpression GetExpression(CellRange range, Worksheet sparklineSheet) {
   if (range == null)
    return null;
   ICellTable rangeOwner = range.Worksheet;
   if (rangeOwner == null || rangeOwner.SheetType == SheetType.External || !IsRowOrColumn(range))
    throw new ArgumentException("Invalid data range");
   BasicExpressionCreatorParameter parameter = rangeOwner == sparklineSheet ? BasicExpressionCreatorParameter.CreatedExpressionContextSameAsCurrentWorksheet : BasicExpressionCreatorParameter.CreatedExpressionContextIsNotInCurrentWorksheet;
   ParsedExpression expression = new ParsedExpression();
   BasicExpressionCreator.CreateCellRangeExpression(expression, range, parameter, OperandDataType.Reference, sparklineSheet.DataContext);
   return expression;
  }
  static bool IsRowOrColumn(CellRange range) {
   // A single cell passes, as do A1:A5 (width 1) and A1:E1 (height 1); B2:C3 fails.
   return range.Height == 1 || range.Width == 1;
  }
  static bool ContainsOneReference(ParsedExpression expression) {
   return expression != null && expression.Count == 1;
  }
  public static ModelErrorType Validate(ParsedExpression expression, Worksheet sparklineSheet) {
   if (!ContainsOneReference(expression))
    return ModelErrorType.InvalidReference;
   WorkbookDataContext context = sparklineSheet.DataContext;
   IParsedThing ptg = expression[0];
   // A single-cell reference is always one row, so only its sheet is checked. Areas must also pass
   // the shape check, and names must be evaluated to learn their range.
   if (ptg is ParsedThingRef)
    return ValidatePtgRef(context, (ParsedThingRef)ptg);
   if (ptg is ParsedThingArea)
    return ValidatePtgArea(context, (ParsedThingArea)ptg);
   if (ptg is ParsedThingName)
    return ValidatePtgName(expression, sparklineSheet);
   return ModelErrorType.InvalidReference;
  }
  static ModelErrorType ValidatePtgRef(WorkbookDataContext context, ParsedThingRef ptg) {
   ParsedThingRef3d ptg3d = ptg as ParsedThingRef3d;
   if (ptg3d != null) {
    // Only 3d references carry a sheet definition index; a plain reference has no sheet to check
    // and is accepted.
    var reference = context.GetSheetDefinition(ptg3d.SheetDefinitionIndex);
    if (reference.IsExternalReference)
     return ModelErrorType.InvalidReference;
   }
   return ModelErrorType.None;
  }
  static ModelErrorType ValidatePtgArea(WorkbookDataContext context, ParsedThingArea ptg) {
   CellRange range = ptg.CellRange;
   if (!IsRowOrColumn(range))
    return ModelErrorType.RangeMustConsistOfASingleRowOrColumn;
   ParsedThingArea3d ptg3d = ptg as ParsedThingArea3d;
   if (ptg3d != null) {
    var reference = context.GetSheetDefinition(ptg3d.SheetDefinitionIndex);
    if (reference.IsExternalReference)
     return ModelErrorType.InvalidReference;
   }
   return ModelErrorType.None;
  }
  static ModelErrorType ValidatePtgName(ParsedExpression expression, Worksheet sparklineSheet) {
   // A name that does not evaluate to a range, or that resolves to a missing or external sheet, is
   // an invalid reference.
   CellRangeBase range = EvaluateCore(expression, sparklineSheet);
   if (range != null) {
    ICellTable cellTable = range.Worksheet;
    if (cellTable == null || cellTable.SheetType == SheetType.External)
     return ModelErrorType.InvalidReference;
    // GetCoveredRange reduces the evaluated result to one CellRange so the row-or-column test can
    // be applied.
    CellRange rangeCore = range.GetCoveredRange();
    if (IsRowOrColumn(rangeCore))
     return ModelErrorType.None;
    else
     return ModelErrorType.RangeMustConsistOfASingleRowOrColumn;
   }
   return ModelErrorType.InvalidReference;
  }
  public static CellRangeBase Evaluate(ParsedExpression expression, Worksheet sparklineSheet) {
   if (!ContainsOneReference(expression))
    return null;
   return EvaluateCore(expression, sparklineSheet);
  }
  public static CellRange GetNotificationRange(ParsedExpression expression, Worksheet sparklineSheet) {
   if (!ContainsOneReference(expression))
    return null;
   IParsedThing ptg = expression[0];
   // Defined names give null here even when they evaluate to a range; only direct cell and area
   // references produce a notification range.
   if (!(ptg is ParsedThingRef || ptg is ParsedThingArea))
    return null;
   CellRangeBase rangeCore = EvaluateCore(expression, sparklineSheet);
   if (rangeCore == null)
    return null;
   ICellTable cellTable = rangeCore.Worksheet;
   if (cellTable == null || cellTable.SheetType == SheetType.External)
    return null;
   return (CellRange)rangeCore;
  }
  static CellRangeBase EvaluateCore(ParsedExpression expression, Worksheet sparklineSheet) {
   WorkbookDataContext context = sparklineSheet.DataContext;
   // The workbook and worksheet are pushed before evaluating and popped in reverse order in
   // finally, so the shared data context is restored even when Evaluate throws.
   context.PushCurrentWorkbook(sparklineSheet.Workbook);
   context.PushCurrentWorksheet(sparklineSheet);
   try {
    VariantValue value = expression.Evaluate(context);
    return value.CellRangeValue;
   }
   finally {
    context.PopCurrentWorksheet();
    context.PopCurrentWorkbook();
   }
  }
 }
}
