/*
 * Provides commands that add, update and remove calculated items of a pivot cache.
 * PivotCalculatedObjectCommandBase turns a formula into a parsed expression if needed, then runs
 * the expression filter, the subclass's ValidateExpression and the circular-reference check,
 * reporting each failure through HandleError. PivotCalculatedItemCommandBase adds checks on the
 * item references and, after execution, invalidates the calculated cache of every pivot table that
 * shares the cache. Commands built from a formula get their expression only inside Validate, and
 * the remove command resolves its calculated-item index there, so Validate has to run before
 * ExecuteCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Each constructor sets either the formula or the expression; the formula is parsed only when
	/// no expression was given.
	/// </summary>
	public abstract class PivotCalculatedObjectCommandBase : PivotTableErrorHandledCommand {
		ParsedExpression expression;
		string formula;

		protected abstract bool ExpressionHasCircularReferences();
		protected abstract IExpressionFilter GetExpressionFilter();
		protected abstract ModelErrorType ValidateExpression();

		protected PivotCalculatedObjectCommandBase(PivotTable pivotTable, string formula, IErrorHandler errorHandler)
			: base(pivotTable, errorHandler) {
			this.formula = formula;
		}
		protected PivotCalculatedObjectCommandBase(PivotTable pivotTable, ParsedExpression expression, IErrorHandler errorHandler)
			: base(pivotTable, errorHandler) {
			this.expression = expression;
		}

		public ParsedExpression Expression { get { return expression; } }

		/// <summary>
		/// Every failing check goes through HandleError, and validation continues only when
		/// HandleError returns true. An empty formula with no expression returns HandleError's
		/// result at once.
		/// </summary>
		protected internal override bool Validate() {
			if (expression == null) {
				if (String.IsNullOrEmpty(formula))
					return HandleError(new ModelErrorInfo(ModelErrorType.InvalidFormula));
				expression = ParseExpression(formula);
				if (expression == null && !HandleError(new ModelErrorInfo(ModelErrorType.InvalidFormula)))
					return false;
			}
			ModelErrorType result = GetExpressionFilter().CheckExpression(expression);
			if (result != ModelErrorType.None && !HandleError(new ModelErrorInfo(result)))
				return false;
			result = ValidateExpression();
			if (result != ModelErrorType.None && !HandleError(new ModelErrorInfo(result)))
				return false;
			if (ExpressionHasCircularReferences() && !HandleError(new ModelErrorInfo(ModelErrorType.PivotCircularReference)))
				return false;
			return true;
		}
		/// <summary>
		/// Parsing runs with the current cell pushed to (0, 0) and this command's pivot table made
		/// current. The finally block pops the cell and restores the previous pivot table even when
		/// parsing throws.
		/// </summary>
		protected virtual ParsedExpression ParseExpression(string formula) {
			WorkbookDataContext context = this.DocumentModel.DataContext;
			context.PushCurrentCell(0, 0);
			PivotTable pivotTable = context.CurrentPivotTable;
			context.CurrentPivotTable = this.PivotTable;
			try {
				return context.ParseExpression(formula, OperandDataType.None, false);
			} finally {
				context.PopCurrentCell();
				context.CurrentPivotTable = pivotTable;
			}
		}
	}

	/// <summary>
	/// The first reference defines FieldIndex. With exactly one reference, the command works on a
	/// single field's shared item; with several, it works on a combination of items from different
	/// fields.
	/// </summary>
	public abstract class PivotCalculatedItemCommandBase : PivotCalculatedObjectCommandBase {
		List<PivotItemReference> references;

		protected PivotCalculatedItemCommandBase(PivotTable pivotTable, int fieldIndex, int sharedItemIndex, string formula, IErrorHandler errorHandler)
			: base(pivotTable, formula, errorHandler) {
			// The add command passes int.MinValue as sharedItemIndex to mean an item that does not
			// exist yet.
			this.references = new List<PivotItemReference>() { new PivotItemReference(fieldIndex, sharedItemIndex) };
		}
		protected PivotCalculatedItemCommandBase(PivotTable pivotTable, int fieldIndex, int sharedItemIndex, ParsedExpression expression, IErrorHandler errorHandler)
			: base(pivotTable, expression, errorHandler) {
			this.references = new List<PivotItemReference>() { new PivotItemReference(fieldIndex, sharedItemIndex) };
		}
		protected PivotCalculatedItemCommandBase(PivotTable table, IEnumerable<PivotItemReference> references, string formula, IErrorHandler errorHandler)
			: base(table, formula, errorHandler) {
			this.references = new List<PivotItemReference>(references);
		}
		protected PivotCalculatedItemCommandBase(PivotTable table, IEnumerable<PivotItemReference> references, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, expression, errorHandler) {
			this.references = new List<PivotItemReference>(references);
		}

		protected List<PivotItemReference> References {
			get { return references; }
		}
		/// <summary>
		/// Reads the first reference, so an empty reference list makes this throw.
		/// </summary>
		public int FieldIndex { get { return references[0].FieldIndex; } }

		protected abstract bool ValidateCalculatedField();
		protected abstract bool ValidateGroupedField();

		protected override IExpressionFilter GetExpressionFilter() {
			return PivotCacheFieldFormulaExpressionFilter.Instance;
		}
		/// <summary>
		/// Calculated items are never checked for circular references.
		/// </summary>
		protected override bool ExpressionHasCircularReferences() {
			return false;
		}
		protected override ParsedExpression ParseExpression(string formula) {
			DataContext.CurrentFieldIndex = FieldIndex;
			return base.ParseExpression(formula);
		}
		/// <summary>
		/// After the base checks, each reference must name a cache field in range, and no field may
		/// appear twice, otherwise an exception is thrown. At least one reference must count as a
		/// calculated item. For example, references (field 0, item 3 calculated) and (field 2, item
		/// 1 not calculated) count 1 and pass. If nothing counts, the method throws.
		/// </summary>
		protected internal override bool Validate() {
			if (!base.Validate())
				return false;
			List<int> checkedIndices = new List<int>();
			int calculatedItemsCount = 0;
			foreach (PivotItemReference reference in References) {
				int fieldIndex = reference.FieldIndex;
				ValueChecker.CheckValue(fieldIndex, 0, PivotTable.Cache.CacheFields.Count - 1);
				if (checkedIndices.Contains(fieldIndex))
					Exceptions.ThrowInvalidOperationException("Item refrences cannot be from one field.");
				checkedIndices.Add(fieldIndex);
				IPivotCacheField cacheField = PivotTable.Cache.CacheFields[fieldIndex];
				if (cacheField.IsCalculated) {
					if (!ValidateCalculatedField())
						return false;
				}
				// Only a single-reference command checks for grouped fields. There, an ItemIndex
				// of int.MinValue counts as calculated without reading SharedItems.
				if (references.Count == 1) {
					if (cacheField.FieldGroup.Initialized) {
						if (!ValidateGroupedField())
							return false;
					}
					if (reference.ItemIndex != int.MinValue && !IsCalculatedItem(cacheField, reference.ItemIndex))
						continue;
				} else {
					if (!IsCalculatedItem(cacheField, reference.ItemIndex))
						continue;
				}
				calculatedItemsCount++;
			}
			if (calculatedItemsCount == 0)
				Exceptions.ThrowInvalidOperationException("The specified item is not a Calculated Item.");
			return true;
		}
		bool IsCalculatedItem(IPivotCacheField field, int sharedItemIndex) {
			ValueChecker.CheckValue(sharedItemIndex, 0, field.SharedItems.Count - 1);
			return field.SharedItems[sharedItemIndex].IsCalculatedItem;
		}

		protected override ModelErrorType ValidateExpression() {
			// A single reference is used as is, because its ItemIndex may be int.MinValue and
			// cannot index SharedItems. With several references, only those that point at
			// calculated items supply the allowed field indices.
			List<PivotItemReference> itemReferences = (References.Count == 1) ? References : References.FindAll(x => PivotTable.Cache.CacheFields[x.FieldIndex].SharedItems[x.ItemIndex].IsCalculatedItem);
			List<int> referencesFieldIndices = itemReferences.ConvertAll<int>(x => x.FieldIndex);
			PivotCalculatedItemValidationVisitor visitor = new PivotCalculatedItemValidationVisitor(referencesFieldIndices);
			visitor.Process(Expression);
			// The order of these checks decides which error is reported when several apply.
			// Positional references are rejected only when the pivot table sorts by a data field.
			if (visitor.HasReferencesToMultipleItemNames)
				return ModelErrorType.PivotReferencesToMultipleItemNames;
			if (visitor.HasReferencesToOtherField)
				return ModelErrorType.PivotReferenceToAnotherField;
			if (visitor.HasPositionalReferences && PivotTable.HasSortingByDataField())
				return ModelErrorType.PivotPositionalReferences;
			return ModelErrorType.None;
		}
		protected internal override void ExecuteCore() {
			NotifyPivotTables();
		}
		/// <summary>
		/// Each pivot table on the same cache is handled inside its own transaction. Its calculated
		/// cache is invalidated only when every referenced field sits on an axis. EndTransaction
		/// runs in the finally block, and a false result stops processing of the remaining tables.
		/// </summary>
		protected void NotifyPivotTables() {
			foreach (Worksheet sheet in DocumentModel.Sheets) {
				foreach (PivotTable pivotTable in sheet.PivotTables) {
					if (pivotTable.Cache == PivotTable.Cache) {
						pivotTable.BeginTransaction(ErrorHandler);
						bool result;
						try {
							bool allAreaFieldsHaveDataItems = true;
							foreach (PivotItemReference itemReference in references)
								if (pivotTable.Fields[itemReference.FieldIndex].Axis == PivotAxis.None) {
									allAreaFieldsHaveDataItems = false;
									break;
								}
							if (allAreaFieldsHaveDataItems)
								pivotTable.CalculationInfo.InvalidateCalculatedCache();
						} finally {
							result = pivotTable.EndTransaction();
						}
						if (!result)
							return;
					}
				}
			}
		}
	}

	public class PivotAddCalculatedItemCommand : PivotCalculatedItemCommandBase {
		string name;

		/// <summary>
		/// int.MinValue marks the item to be created, so the new shared item becomes the calculated
		/// item's target.
		/// </summary>
		public PivotAddCalculatedItemCommand(PivotTable table, int fieldIndex, string formula, IErrorHandler errorHandler)
			: base(table, fieldIndex, int.MinValue, formula, errorHandler) {
		}
		public PivotAddCalculatedItemCommand(PivotTable table, int fieldIndex, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, fieldIndex, int.MinValue, expression, errorHandler) {
		}
		public PivotAddCalculatedItemCommand(PivotTable table, int fieldIndex, string formula, string name, IErrorHandler errorHandler)
			: this(table, fieldIndex, formula, errorHandler) {
			this.name = name;
		}
		public PivotAddCalculatedItemCommand(PivotTable table, int fieldIndex, ParsedExpression expression, string name, IErrorHandler errorHandler)
			: this(table, fieldIndex, expression, errorHandler) {
			this.name = name;
		}
		public PivotAddCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, string formula, IErrorHandler errorHandler)
			: base(table, references, formula, errorHandler) {
		}
		public PivotAddCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, references, expression, errorHandler) {
		}
		public PivotAddCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, string formula, string name, IErrorHandler errorHandler)
			: base(table, references, formula, errorHandler) {
			this.name = name;
		}
		public PivotAddCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, ParsedExpression expression, string name, IErrorHandler errorHandler)
			: base(table, references, expression, errorHandler) {
			this.name = name;
		}

		/// <summary>
		/// The extra checks run only while the cache has no calculated items yet. They look at
		/// every pivot table that shares the cache. A data field that is on an axis, or that
		/// DataFields references more than once, is reported. So is any field whose subtotal is
		/// neither Default nor DefaultWithCount.
		/// </summary>
		protected internal override bool Validate() {
			if (!base.Validate())
				return false;
			if (this.PivotTable.Cache.CalculatedItems.Count == 0) {
				int fieldIndex = FieldIndex;
				foreach (Worksheet sheet in this.DocumentModel.Sheets) {
					foreach (PivotTable pivotTable in sheet.PivotTables) {
						if (pivotTable.Cache == this.PivotTable.Cache) {
							for (int i = 0; i < pivotTable.Fields.Count; i++) {
								PivotField field = pivotTable.Fields[i];
								if (field.IsDataField) {
									if (field.Axis != PivotAxis.None || pivotTable.DataFields.ContainsMoreThanOneFieldReference(i))
										if (!HandleError(new ModelErrorInfo(ModelErrorType.CannotAddCalculatedItemToMultiAxisField)))
											return false;
								}
								if (field.Subtotal != PivotSubtotalType.Default && field.Subtotal != PivotSubtotalType.DefaultWithCount && !HandleError(new ModelErrorInfo(ModelErrorType.CannotAddCalculatedItemIfCustomSubtotalsExists)))
									return false;
							}
						}
					}
				}
			}
			return true;
		}

		protected override bool ValidateCalculatedField() {
			// A calculated item can never be added to a calculated field.
			Exceptions.ThrowInvalidOperationException("Cannot add a calculated item to a calculated field.");
			return false;
		}
		protected override bool ValidateGroupedField() {
			return HandleError(new ModelErrorInfo(ModelErrorType.CannotAddCalculatedItemToGroupedField));
		}
		/// <summary>
		/// For a single reference, the shared item must be appended before AddCalculatedItemToCache
		/// runs, because that method uses the last shared item as the index of the new item. The
		/// area is outlined only when there are several references.
		/// </summary>
		protected internal override void ExecuteCore() {
			bool outline = true;
			if (References.Count == 1) {
				AddSharedItemToCacheField();
				AddPivotItemToPivotTables();
				outline = false;
			}
			AddCalculatedItemToCache(outline);
			base.ExecuteCore();
		}
		/// <summary>
		/// The name is resolved first, then a text shared item flagged as calculated is appended
		/// through a history item.
		/// </summary>
		void AddSharedItemToCacheField() {
			IPivotCacheField field = PivotTable.Cache.CacheFields[FieldIndex];
			CreateName(field);
			PivotCacheRecordOrdinalCharacterValue value = new PivotCacheRecordOrdinalCharacterValue(name);
			value.IsCalculatedItem = true;
			HistoryHelper.ApplyHistory(new PivotCacheAddSharedItemHistoryItem(DocumentModel, field.SharedItems, value));
		}
		/// <summary>
		/// The name-creation service is required. A given name is kept if it is non-empty and no
		/// shared item already equals it. Otherwise the text values of the existing shared items
		/// are collected. With no name, the service creates a new one; with a clashing name such as
		/// an existing "Total", the service makes it unique against those values.
		/// </summary>
		void CreateName(IPivotCacheField cacheField) {
			IPivotCalculatedItemNameCreationService service = DocumentModel.GetService<IPivotCalculatedItemNameCreationService>();
			if (service == null)
				Exceptions.ThrowInvalidOperationException("Name for the Pivot Calculated Item can not be assigned: service is missing.");
			if (!String.IsNullOrEmpty(name) && !cacheField.SharedItems.Contains(new PivotCacheRecordOrdinalCharacterValue(name)))
				return;
			List<string> existingNames = new List<string>(cacheField.SharedItems.Count);
			for (int i = 0; i < cacheField.SharedItems.Count; i++) {
				VariantValue value = cacheField.SharedItems[i].ToVariantValue(cacheField, DocumentModel.DataContext);
				if (value.IsInlineText)
					existingNames.Add(value.InlineTextValue);
			}
			if (String.IsNullOrEmpty(name))
				name = service.GetNewName(existingNames.ToArray());
			else
				name = service.GetUniqueName(name, existingNames.ToArray());
		}
		/// <summary>
		/// Builds the cache entry: an area at field position 0 that uses cache indices and holds
		/// the expression, with one area reference per item reference. An int.MinValue item maps to
		/// the last shared item, which was just appended. Any other item is mapped through the
		/// pivot field's Items to its shared-item index.
		/// </summary>
		void AddCalculatedItemToCache(bool outline) {
			PivotCacheCalculatedItem calculatedItem = new PivotCacheCalculatedItem(this.DocumentModel);
			PivotArea area = calculatedItem.PivotArea;
			area.SetFieldPositionCore(0);
			area.SetOutlineCore(outline);
			area.SetCacheIndexCore(true);
			calculatedItem.Expression = Expression;
			foreach (PivotItemReference reference in References) {
				int fieldIndex = reference.FieldIndex;
				PivotField field = PivotTable.Fields[fieldIndex];
				int referenceItemIndex = reference.ItemIndex;
				int itemIndex;
				if (referenceItemIndex == int.MinValue)
					itemIndex = PivotTable.Cache.CacheFields[fieldIndex].SharedItems.Count - 1;
				else
					itemIndex = field.Items[referenceItemIndex].ItemIndex;
				PivotAreaReference areaReference = new PivotAreaReference(DocumentModel);
				areaReference.Field = fieldIndex;
				areaReference.SharedItemsIndex.Add(itemIndex);
				calculatedItem.PivotArea.References.Add(areaReference);
			}
			PivotTable.Cache.CalculatedItems.Add(calculatedItem);
		}
		/// <summary>
		/// Each pivot table on the same cache gets a pivot item for the new last shared item. It is
		/// inserted at DataItemsCount, after the existing data items. The item starts hidden when
		/// the field does not include new items in its filter and already has hidden items.
		/// </summary>
		void AddPivotItemToPivotTables() {
			if (References.Count != 1)
				return;
			int fieldIndex = FieldIndex;
			IPivotCacheField cacheField = PivotTable.Cache.CacheFields[fieldIndex];
			int index = cacheField.SharedItems.Count - 1;
			foreach (Worksheet sheet in this.DocumentModel.Sheets) {
				foreach (PivotTable pivotTable in sheet.PivotTables) {
					if (pivotTable.Cache == this.PivotTable.Cache) {
						PivotField field = pivotTable.Fields[fieldIndex];
						bool hidden = !field.IncludeNewItemsInFilter && pivotTable.FieldHasHiddenItems(fieldIndex);
						PivotItem item = pivotTable.CalculationInfo.CreatePivotItem(index, cacheField, hidden);
						field.Items.Insert(field.Items.DataItemsCount, item);
					}
				}
			}
		}
	}

	public class PivotUpdateCalculatedItemCommand : PivotCalculatedItemCommandBase {
		/// <summary>
		/// -1 means the calculated item has not been located yet; ExecuteCore finds it from the
		/// references.
		/// </summary>
		int calculatedItemIndex = -1;

		public PivotUpdateCalculatedItemCommand(PivotTable table, int fieldIndex, int sharedItemIndex, string formula, IErrorHandler errorHandler)
			: base(table, fieldIndex, sharedItemIndex, formula, errorHandler) {
		}
		public PivotUpdateCalculatedItemCommand(PivotTable table, int fieldIndex, int sharedItemIndex, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, fieldIndex, sharedItemIndex, expression, errorHandler) {
		}
		public PivotUpdateCalculatedItemCommand(PivotTable table, int calculatedItemIndex, string formula, IErrorHandler errorHandler)
			: base(table, GetPivotItemReferences(table.Cache, calculatedItemIndex), formula, errorHandler) {
			this.calculatedItemIndex = calculatedItemIndex;
		}
		public PivotUpdateCalculatedItemCommand(PivotTable table, int calculatedItemIndex, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, GetPivotItemReferences(table.Cache, calculatedItemIndex), expression, errorHandler) {
			this.calculatedItemIndex = calculatedItemIndex;
		}
		public PivotUpdateCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, string formula, IErrorHandler errorHandler)
			: base(table, references, formula, errorHandler) {
		}
		public PivotUpdateCalculatedItemCommand(PivotTable table, IEnumerable<PivotItemReference> references, ParsedExpression expression, IErrorHandler errorHandler)
			: base(table, references, expression, errorHandler) {
		}
		/// <summary>
		/// As an iterator, the range check runs only on enumeration; the base constructor
		/// enumerates it at once by copying into a list. Each area reference yields its field and
		/// its first shared-item index.
		/// </summary>
		public static IEnumerable<PivotItemReference> GetPivotItemReferences(PivotCache cache, int calculatedItemIndex) {
			ValueChecker.CheckValue(calculatedItemIndex, 0, cache.CalculatedItems.Count - 1);
			foreach (PivotAreaReference areaReference in cache.CalculatedItems[calculatedItemIndex].PivotArea.References)
				yield return new PivotItemReference((int)areaReference.Field.Value, (int)areaReference.SharedItemsIndex[0]);
		}

		protected override bool ValidateCalculatedField() {
			// A calculated field cannot hold calculated items, so this always throws.
			Exceptions.ThrowInvalidOperationException("Calculated field has no calculated items.");
			return false;
		}
		protected override bool ValidateGroupedField() {
			// A grouped field cannot hold calculated items, so this always throws.
			Exceptions.ThrowInvalidOperationException("Grouped field has no calculated items.");
			return false;
		}
		protected internal override void ExecuteCore() {
			if (calculatedItemIndex < 0)
				calculatedItemIndex = GetCalculatedItemIndex(PivotTable.Cache, References);
			PivotCacheCalculatedItem calculatedItem = PivotTable.Cache.CalculatedItems[calculatedItemIndex];
			// Only the expression is replaced; the area references of the calculated item stay as
			// they were.
			calculatedItem.Expression = Expression;
			base.ExecuteCore();
		}
		/// <summary>
		/// Only calculated items with exactly one area reference are compared. The method throws
		/// when no item matches the field and shared-item index.
		/// </summary>
		public static int GetCalculatedItemIndex(PivotCache cache, int fieldIndex, int itemIndex) {
			for (int i = 0; i < cache.CalculatedItems.Count; i++) {
				PivotCacheCalculatedItem calculatedItem = cache.CalculatedItems[i];
				if (calculatedItem.PivotArea.References.Count == 1) {
					PivotAreaReference reference = calculatedItem.PivotArea.References[0];
					if (reference.Field == fieldIndex && reference.SharedItemsIndex[0] == itemIndex)
						return i;
				}
			}
			Exceptions.ThrowInvalidOperationException("Cannot find calculated item.");
			return -1;
		}
		/// <summary>
		/// A calculated item matches when it has the same number of references and each of its area
		/// references appears in the list, in any order. For example, the list {(1, 4), (3, 0)}
		/// matches area references (3, 0), (1, 4).
		/// </summary>
		public static int GetCalculatedItemIndex(PivotCache cache, List<PivotItemReference> references) {
			for (int i = 0; i < cache.CalculatedItems.Count; i++) {
				PivotCacheCalculatedItem calculatedItem = cache.CalculatedItems[i];
				PivotAreaReferenceCollection areaReferences = calculatedItem.PivotArea.References;
				if (areaReferences.Count == references.Count) {
					int j = 0;
					for (; j < areaReferences.Count; j++) {
						PivotAreaReference reference = areaReferences[j];
						if (references.FindIndex(x => x.FieldIndex == reference.Field && x.ItemIndex == reference.SharedItemsIndex[0]) < 0)
							break;
					}
					if (j == areaReferences.Count)
						return i;
				}
			}
			Exceptions.ThrowInvalidOperationException("Cannot find calculated item.");
			return -1;
		}
	}

	public class PivotRemoveCalculatedItemCommand : PivotCacheErrorHandledCommand {
		List<PivotItemReference> references;
		public PivotRemoveCalculatedItemCommand(PivotCache pivotCache, int fieldIndex, int sharedItemIndex, IErrorHandler errorHandler)
			: this(pivotCache, new List<PivotItemReference>() { new PivotItemReference(fieldIndex, sharedItemIndex) }, errorHandler) {
		}
		/// <summary>
		/// -1 until Validate looks up the index from the references.
		/// </summary>
		int calculatedItemIndex = -1;
		public PivotRemoveCalculatedItemCommand(PivotCache pivotCache, int calculatedItemIndex, IErrorHandler errorHandler)
			: this(pivotCache, PivotUpdateCalculatedItemCommand.GetPivotItemReferences(pivotCache, calculatedItemIndex), errorHandler) {
			this.calculatedItemIndex = calculatedItemIndex;
		}
		public PivotRemoveCalculatedItemCommand(PivotCache pivotCache, IEnumerable<PivotItemReference> references, IErrorHandler errorHandler)
			: base(errorHandler, pivotCache) {
			this.references = new List<PivotItemReference>(references);
		}

		protected internal override bool Validate() {
			// The single-reference checks throw instead of going through HandleError.
			if (references.Count == 1) {
				int fieldIndex = references[0].FieldIndex;
				IPivotCacheField cacheField = PivotCache.CacheFields[fieldIndex];
				if (cacheField.IsCalculated)
					Exceptions.ThrowInvalidOperationException("Calculated field has no calculated items.");
				if (cacheField.FieldGroup.Initialized)
					Exceptions.ThrowInvalidOperationException("Grouped field has no calculated items.");
			}
			if (calculatedItemIndex == -1)
				calculatedItemIndex = PivotUpdateCalculatedItemCommand.GetCalculatedItemIndex(PivotCache, references);
			return true;
		}
		/// <summary>
		/// The calculated item is removed first, so the index correction that follows only touches
		/// the items that remain. With one reference, the shared item itself is removed and every
		/// index above it shifts down. With several, only the related pivot tables whose referenced
		/// fields are all on an axis get their calculated cache marked out of date.
		/// </summary>
		protected internal override void ExecuteCore() {
			PivotCache.CalculatedItems.RemoveAt(calculatedItemIndex);
			if (references.Count == 1) {
				PivotItemReference reference = references[0];
				int fieldIndex = reference.FieldIndex;
				int sharedItemIndex = reference.ItemIndex;
				CorrectSharedItemIndices(fieldIndex, sharedItemIndex);
				HistoryHelper.ApplyHistory(new PivotCacheRemoveSharedItemHistoryItem(DocumentModel, PivotCache.CacheFields[fieldIndex].SharedItems, sharedItemIndex));
				RemoveItemFromAllRelatedPivotTables(fieldIndex, sharedItemIndex);
			} else {
				PivotCache.NotifyRelatedPivotTables(ErrorHandler, PivotTableOutOfDateState.CalculatedCache, delegate(PivotTable x) {
					foreach (PivotItemReference reference in references)
						if (x.Fields[reference.FieldIndex].Axis == PivotAxis.None)
							return false;
					return true;
				});
			}
		}
		/// <summary>
		/// Data items are walked backwards so RemoveAt does not move items not yet visited. For
		/// example, after removing shared item 2, items pointing at 0, 2 and 3 become items
		/// pointing at 0 and 2. The calculated cache is invalidated only when the field is on an
		/// axis.
		/// </summary>
		void RemoveItemFromAllRelatedPivotTables(int fieldIndex, int sharedItemIndex) {
			foreach (Worksheet sheet in this.DocumentModel.Sheets) {
				foreach (PivotTable pivotTable in sheet.PivotTables) {
					if (pivotTable.Cache == this.PivotCache) {
						pivotTable.BeginTransaction(ErrorHandler);
						try {
							PivotField field = pivotTable.Fields[fieldIndex];
							PivotItemCollection items = field.Items;
							for (int i = items.DataItemsCount - 1; i >= 0; i--) {
								PivotItem item = items[i];
								int index = item.ItemIndex;
								if (index == sharedItemIndex)
									items.RemoveAt(i);
								else if (index > sharedItemIndex)
									item.ItemIndex = index - 1;
							}
							if (field.Axis != PivotAxis.None)
								pivotTable.CalculationInfo.InvalidateCalculatedCache();
						} finally {
							pivotTable.EndTransaction();
						}
					}
				}
			}
		}
		/// <summary>
		/// In each remaining calculated item, references on the field that point above the removed
		/// shared item drop by one; for example, 5 becomes 4 when 2 is removed. The first index
		/// entry is replaced by removing it and appending the new value. The visitor then updates
		/// the item's formula for the same move.
		/// </summary>
		void CorrectSharedItemIndices(int fieldIndex, int sharedItemIndex) {
			for (int i = 0; i < PivotCache.CalculatedItems.Count; i++) {
				PivotCacheCalculatedItem calculatedItem = PivotCache.CalculatedItems[i];
				foreach (PivotAreaReference reference in calculatedItem.PivotArea.References) {
					if (reference.Field == fieldIndex) {
						int oldSharedItemIndex = (int)reference.SharedItemsIndex[0];
						if (oldSharedItemIndex > sharedItemIndex) {
							reference.SharedItemsIndex.RemoveAt(0);
							reference.SharedItemsIndex.Add(oldSharedItemIndex - 1);
						}
					}
				}
				PivotSxNameThingItemMoveVisitor visitor = new PivotSxNameThingItemMoveVisitor(fieldIndex, sharedItemIndex);
				calculatedItem.UpdateFormula(visitor);
			}
		}
	}
}
