/*
 * Builds formula auto-complete suggestions from the name typed at the caret, and writes a chosen
 * suggestion back into the formula text. A caller fills the AutoCompleteSuggestion properties and
 * calls GetSuggestedObjects. That method gathers matching functions from three providers, defined
 * names at workbook and sheet scope, and table names, then sorts them and marks a best match.
 * ApplySuggestedObject then replaces the text span recorded in TypedObjectParsedData. The
 * ItemParsedData classes record where parsed formula items sit in the text, and the range-like
 * ones resolve to cell ranges wrapped as FormulaReferencedRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region AutoCompleteSuggestion

	public class AutoCompleteSuggestion {
		public AutoCompleteSuggestion() {
			// -1 marks that the caret is not inside any function argument.
			this.CurrentFunctionArgumentIndex = -1;
		}

		#region Properties

		public string TypedObjectName { get; set; }
		public string TypedObjectWholeWordName { get; set; }
		public ItemParsedData TypedObjectParsedData { get; set; }
		public ISpreadsheetFunction CurrentFunction { get; set; }
		public int CurrentFunctionArgumentIndex { get; set; }

		#endregion

		public AutoCompleteSuggestedObjects GetSuggestedObjects(AutoCompleteSuggestionStyle style, WorkbookDataContext dataContext) {
			// Returns null rather than an empty collection when nothing is typed, so callers must
			// handle null; dataContext is not touched in that case.
			if (string.IsNullOrEmpty(TypedObjectName))
				return null;

			AutoCompleteSuggestedObjects result = new AutoCompleteSuggestedObjects();
			GatherFunctions(result, style, dataContext);
			GatherDefinedNames(result, style, dataContext.Workbook);
			GatherTableNames(result, style, dataContext.Workbook);
			result.Sort();
			// Runs after Sort, so the best match is the first qualifying item in sorted order.
			LookupBestMatch(result);
			return result;
		}


		#region GatherFunctions
		void GatherFunctions(AutoCompleteSuggestedObjects result, AutoCompleteSuggestionStyle style, WorkbookDataContext dataContext) {
			// Each provider does its own matching on the two typed names and the style. Results
			// from all three providers are appended as they come, with no duplicate removal here.
			List<FunctionWithLocalizedName> builtInFunctions = FormulaCalculator.FunctionProvider.GetFunctionsByIncompleteName(TypedObjectName, TypedObjectWholeWordName, style, dataContext);
			builtInFunctions.ForEach(function => result.Add(new AutoCompleteSuggestedFunction(function.Name, function.Function)));

			List<FunctionWithLocalizedName> injectedCustomFunctions = FormulaCalculator.CustomFunctionProvider.GetFunctionsByIncompleteName(TypedObjectName, TypedObjectWholeWordName, style, dataContext);
			injectedCustomFunctions.ForEach(function => result.Add(new AutoCompleteSuggestedFunction(function.Name, function.Function)));

			List<FunctionWithLocalizedName> externalCustomFunctions = dataContext.Workbook.CustomFunctionProvider.GetFunctionsByIncompleteName(TypedObjectName, TypedObjectWholeWordName, style, dataContext);
			externalCustomFunctions.ForEach(function => result.Add(new AutoCompleteSuggestedFunction(function.Name, function.Function)));
		}
		#endregion
		#region GatherDefinedNames
		void GatherDefinedNames(AutoCompleteSuggestedObjects where, AutoCompleteSuggestionStyle style, DocumentModel documentModel) {
			// Workbook-scope names are added first, then each sheet's names. A name defined in
			// several scopes is therefore added once per scope.
			GatherDefinedNames(where, style, documentModel.DefinedNames);
			foreach (Worksheet worksheet in documentModel.Sheets)
				GatherDefinedNames(where, style, worksheet.DefinedNames);
		}

		void GatherDefinedNames(AutoCompleteSuggestedObjects where, AutoCompleteSuggestionStyle style, DefinedNameCollection definedNames) {
			foreach (DefinedName dn in definedNames)
				if (CheckObjectName(dn.Name, style))
					where.Add(new AutoCompleteSuggestedDefinedName(dn.Name, dn));
		}
		#endregion
		#region GatherTableNames
		void GatherTableNames(AutoCompleteSuggestedObjects where, AutoCompleteSuggestionStyle style, DocumentModel documentModel) {
			foreach (Worksheet worksheet in documentModel.Sheets)
				foreach (Table table in worksheet.Tables)
					if (CheckObjectName(table.Name, style))
						where.Add(new AutoCompleteSuggestedTable(table.Name, table));
		}
		#endregion
		/// <summary>
		/// In Excel style, a name matches when it starts with TypedObjectName, ignoring case. In VS
		/// style, it matches when it contains TypedObjectWholeWordName anywhere, and
		/// string.Contains compares ordinally, so case matters: "tot" matches "Subtotal" but not
		/// "SubTotal". Any other style value throws.
		/// </summary>
		bool CheckObjectName(string objectName, AutoCompleteSuggestionStyle style) {
			switch (style) {
				case AutoCompleteSuggestionStyle.Excel:
					return objectName.StartsWithInvariantCultureIgnoreCase(this.TypedObjectName);
				case AutoCompleteSuggestionStyle.VS:
					return objectName.Contains(this.TypedObjectWholeWordName);
				default:
					throw new ArgumentException("Unknown AutoCompleteSuggestionStyle: " + style);
			}
		}
		#region LookupBestMatch
		void LookupBestMatch(AutoCompleteSuggestedObjects objects) {
			// Defaults to the first item, or -1 when the list is empty. The loop then moves the
			// index to the first item whose name starts with the whole typed word, ignoring case.
			// With the word "SUMIF" and items [SUM, SUMIF, SUMIFS], the index becomes 1.
			objects.BestMatchObjectIndex = objects.Count > 0 ? 0 : -1;
			for (int i = 0; i < objects.Count; i++) {
				AutoCompleteSuggestedObject suggestedObject = objects[i];
				if (suggestedObject.Name.StartsWithInvariantCultureIgnoreCase(this.TypedObjectWholeWordName)) {
					objects.BestMatchObjectIndex = i;
					break;
				}
			}
		}
		#endregion

		#region Apply
		public TypedFormula ApplySuggestedObject(TypedFormula typedFormula, AutoCompleteSuggestedObject autoCompleteSuggestedObject) {
			// Function suggestions are inserted with an opening bracket; every other kind is
			// inserted as the bare name.
			if (autoCompleteSuggestedObject.ObjectType == AutoCompleteSuggestedObjectType.Function)
				return ApplySuggestedFunction(typedFormula, autoCompleteSuggestedObject.Name);
			else
				return ApplySuggestedObject(typedFormula, autoCompleteSuggestedObject.Name);
		}

		TypedFormula ApplySuggestedFunction(TypedFormula typedFormula, string functionName) {
			int length;
			// When the typed item already parsed as a function call, only its name plus the
			// opening bracket is replaced, so the arguments and closing bracket stay. For
			// "=SU(A1)" at position 1 with name "SU", 3 characters are removed and "SUM(" is
			// inserted, giving "=SUM(A1)" with the caret at 5.
			FunctionCallItemParsedData funcTypedObject = TypedObjectParsedData as FunctionCallItemParsedData;
			if (funcTypedObject != null)
				length = funcTypedObject.FuncThing.GetFunctionName().Length + 1;
			else
				length = TypedObjectParsedData.Length;
			int position = TypedObjectParsedData.Position;

			// Remove throws if position plus length runs past the formula, so the parsed data must
			// describe the current formula text.
			string newFormula = typedFormula.Formula.Remove(position, length);
			string insertedItem = functionName + "(";
			newFormula = newFormula.Insert(position, insertedItem);
			int newCaretPosition = position + insertedItem.Length;

			return new TypedFormula(newFormula, newCaretPosition);
		}

		TypedFormula ApplySuggestedObject(TypedFormula typedFormula, string newObjectName) {
			// Replaces exactly the recorded span. For "=Sal+1" at position 1, length 3, and name
			// "Sales", the result is "=Sales+1" with the caret at 6.
			int length = TypedObjectParsedData.Length;
			int position = TypedObjectParsedData.Position;

			string newFormula = typedFormula.Formula.Remove(position, length);
			newFormula = newFormula.Insert(position, newObjectName);
			int newCaretPosition = position + newObjectName.Length;
			return new TypedFormula(newFormula, newCaretPosition);
		}
		#endregion
	}
	#endregion

	#region ItemParsedData

	/// <summary>
	/// Position is a character offset into the formula text and Length is a character count.
	/// Ordering uses Position only, and IEquatable equality compares position and length only, not
	/// the item's kind.
	/// </summary>
	public abstract class ItemParsedData : IComparable<ItemParsedData>, IEquatable<ItemParsedData> {
		int position;
		int length;

		protected ItemParsedData(int position, int length) {
			this.position = position;
			this.length = length;
		}

		public int Position { get { return position; } }
		public int Length { get { return length; } }

		public bool ContainsPosition(int caretPosition) {
			// Strict on both ends. For position 3 and length 4, carets 4 to 6 are inside; a caret
			// at 3 (before the first character) or at 7 is not.
			return (caretPosition > this.position) && caretPosition < this.position + this.length;
		}
		public bool ContainsOrBeforePosition(int caretPosition) {
			// Like ContainsPosition but also accepts the caret right after the last character: for
			// position 3 and length 4, carets 4 to 7.
			return caretPosition > this.position && caretPosition <= (this.position + this.length);
		}
		#region IComparable<ItemParsedData> Members
		public int CompareTo(ItemParsedData other) {
			return this.Position.CompareTo(other.Position);
		}
		#endregion
		#region IEquatable<ItemParsedData> Members
		public bool Equals(ItemParsedData other) {
			if (other == null)
				return false;
			else
				return this.Position == other.Position && this.Length == other.Length;
		}
		#endregion
	}
	#endregion

	#region CellRangeItemParsedData

	public class CellRangeItemParsedData : ItemParsedData, IRangeParsedData {
		CellRange range;

		public CellRangeItemParsedData(CellRange range, int position, int length)
			: base(position, length) {
			this.range = range;
		}

		public CellRange Range { get { return range; } }

		#region IRangeParsedData Members
		public CellRangeBase GetCellRange(WorkbookDataContext context) {
			return range;
		}
		public FormulaReferencedRange GetReferencedRange(WorkbookDataContext context) {
			// Direct cell references are reported as not read-only, while defined-name and table
			// references pass true.
			return new FormulaReferencedRange(range, this.Position, this.Length, false);
		}
		#endregion
	}
	#endregion
	#region DefinedNameItemParsedData

	public class DefinedNameItemParsedData : ItemParsedData, IRangeParsedData {
		ParsedThingName definedName;

		public DefinedNameItemParsedData(ParsedThingName definedName, int position, int length)
			: base(position, length) {
			this.definedName = definedName;
		}

		public ParsedThingName DefinedName { get { return definedName; } set { definedName = value; } }

		#region IRangeParsedData Members
		public CellRangeBase GetCellRange(WorkbookDataContext context) {
			SheetDefinition sheetDefinition = null;
			// Only ParsedThingNameX carries a sheet definition index. Otherwise a null sheet
			// definition is passed and the context resolves the name. Null is returned when the
			// name or its references cache cannot be found.
			ParsedThingNameX nameX = definedName as ParsedThingNameX;
			if (nameX != null)
				sheetDefinition = context.GetSheetDefinition(nameX.SheetDefinitionIndex);
			DefinedNameBase name = context.GetDefinedName(this.definedName.DefinedName, sheetDefinition);
			if (name == null)
				return null;
			ReferencesCache cache = name.GetReferencesCache(context);
			if (cache == null)
				return null;
			return cache.Calculate(context);
		}
		public FormulaReferencedRange GetReferencedRange(WorkbookDataContext context) {
			CellRangeBase cellRange = GetCellRange(context);
			if (cellRange == null)
				return null;
			return new FormulaReferencedRange(cellRange, Position, Length, true);
		}
		#endregion
	}
	#endregion

	#region TableItemParsedData
	public class TableItemParsedData : ItemParsedData, IRangeParsedData {
		ParsedThingTable tablePtg;

		public TableItemParsedData(ParsedThingTable tablePtg, int position, int length)
			: base(position, length) {
			this.tablePtg = tablePtg;
		}

		public ParsedThingTable TablePtg { get { return tablePtg; } }

		#region IRangeParsedData Members
		public CellRangeBase GetCellRange(WorkbookDataContext context) {
			ParsedThingTableExt extTable = tablePtg as ParsedThingTableExt;
			if (extTable != null) {
				SheetDefinition definition = context.GetSheetDefinition(extTable.SheetDefinitionIndex);
				// A table reached through a sheet definition that starts on another sheet yields
				// null. Only ranges on the current worksheet are reported.
				if (definition.GetSheetStart(context) != context.CurrentWorksheet)
					return null;
			}
			VariantValue range = tablePtg.PreEvaluate(context);
			// Evaluation results that are not cell ranges, such as errors, yield null.
			if (!range.IsCellRange)
				return null;
			return range.CellRangeValue;
		}
		public FormulaReferencedRange GetReferencedRange(WorkbookDataContext context) {
			CellRangeBase cellRange = GetCellRange(context);
			if (cellRange == null)
				return null;
			return new FormulaReferencedRange(cellRange, Position, Length, true);
		}
		#endregion
	}
	#endregion

	#region FunctionCallItemParsedData
	public class FunctionCallItemParsedData : ItemParsedData {
		readonly ParsedThingFunc funcThing;
		readonly List<FunctionParameterParsedData> parameters;
		readonly bool hasCloseBracket;

		public FunctionCallItemParsedData(ParsedThingFunc funcThing, int position, int length, List<FunctionParameterParsedData> parameters, bool hasCloseBracket)
			: base(position, length) {
			this.funcThing = funcThing;
			this.parameters = parameters;
			this.hasCloseBracket = hasCloseBracket;
		}

		public ParsedThingFunc FuncThing { get { return funcThing; } }
		public List<FunctionParameterParsedData> Parameters { get { return parameters; } }
		public bool HasCloseBracket { get { return hasCloseBracket; } }
	}
	#endregion

	#region FunctionParameterParsedData
	public class FunctionParameterParsedData : ItemParsedData {
		/// <summary>
		/// A second span, separate from the base Position and Length.
		/// ContainsOrBeforePositionIncludingSpaces tests against this span.
		/// </summary>
		int wholePosition;
		int wholeLength;
		public FunctionParameterParsedData(int position, int length, int wholePosition, int wholeLength)
			: base(position, length) {
			this.wholePosition = wholePosition;
			this.wholeLength = wholeLength;
		}

		public bool ContainsOrBeforePositionIncludingSpaces(int caretPosition) {
			// Inclusive at both ends, unlike the base checks. For wholePosition 5 and wholeLength
			// 3, carets 5 to 8 match.
			return caretPosition >= this.wholePosition && caretPosition <= (this.wholePosition + this.wholeLength);
		}
	}
	#endregion

	#region FormulaReferencedRange

	public class FormulaReferencedRange : ItemParsedData, IEquatable<FormulaReferencedRange> {
		readonly bool isReadOnly;
		CellRangeBase cellRange;

		public FormulaReferencedRange(CellRangeBase cellRange, int position, int length, bool isReadOnly)
			: base(position, length) {
			this.cellRange = cellRange;
			this.isReadOnly = isReadOnly;
		}

		public CellRangeBase CellRange { get { return cellRange; } set { cellRange = value; } }
		public bool IsReadOnly { get { return isReadOnly; } }
		public System.Drawing.Color Color { get; set; }

		#region IEquatable<FormulaReferencedRange> Members
		public bool Equals(FormulaReferencedRange other) {
			// Base Equals returns false for null, so other.CellRange is only read for a non-null
			// argument.
			if (!base.Equals(other))
				return false;
			else
				return this.CellRange.Equals(other.CellRange) && this.isReadOnly == other.isReadOnly;
		}
		#endregion

		/// <summary>
		/// When the range exactly covers a merged block anchored at its top-left cell, only that
		/// top-left cell is returned; otherwise the range is returned unchanged. Ranges whose
		/// Worksheet is not a Worksheet are also returned as they are.
		/// </summary>
		public CellRangeBase GetReferencedTextRange() {
			Worksheet worksheet = cellRange.Worksheet as Worksheet;
			if (worksheet != null) {
				CellRange mergedCellRange = worksheet.MergedCells.GetMergedCellRange(cellRange.TopLeft);
				if (mergedCellRange != null && mergedCellRange.EqualsPosition(cellRange))
					return new CellRange(worksheet, cellRange.TopLeft, cellRange.TopLeft);
			}
			return cellRange;
		}
	}
	#endregion
}
