/*
 * Shows the conditional-formatting rules manager form with a view model built from the control,
 * and writes the edited rules back into each worksheet's model collection. ApplyChanges puts all
 * of its work inside one BeginUpdate/EndUpdate pair. For each sheet it compares the view-info list
 * with the model collection: model positions that no view info refers to are deleted, view infos
 * with a negative ModelIndex are created and inserted, and existing items that land at the wrong
 * position are moved. The three index lists are fields shared by the helpers, and the helpers must
 * run in the order ApplyChangesToCollection calls them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingRulesManagerCommand
	[SubstituteImageName("RulesManager")]
	public class ConditionalFormattingRulesManagerCommand : SpreadsheetMenuItemSimpleCommand {
		/// <summary>
		/// View-info positions of new rules, in ascending order; AddItems clears it after use.
		/// </summary>
		List<int> itemsToAdd;
		/// <summary>
		/// Model positions to remove; it starts with every model index and loses each index that a
		/// view info still refers to.
		/// </summary>
		List<int> itemsToDelete;
		/// <summary>
		/// Maps a target view-info position to the existing, possibly rebuilt, item that must move
		/// there.
		/// </summary>
		Dictionary<int, ConditionalFormatting> itemsToExchange;
		/// <summary>
		/// Builds model items from view infos for the sheet being processed; it is replaced for
		/// each sheet.
		/// </summary>
		ConditionalFormattingFromViewInfoCreator creator;
		#region ConditionalFormattingRulesManagerCommand
		public ConditionalFormattingRulesManagerCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#endregion  
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingRulesManager; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId {
			get {
				return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRulesManager;
			}
		}
		public override XtraSpreadsheetStringId DescriptionStringId {
			get {
				return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRulesManagerDescription;
			}
		}
		public override string ImageName { get { return "ConditionalFormattingRulesManager"; } }		
		/// <summary>
		/// When forms are not allowed, the command does nothing.
		/// </summary>
		protected internal override void ExecuteCore() {
			if(InnerControl.AllowShowingForms)
				Control.ShowConditionalFormattingRulesManagerForm(CreateViewModel());
		}
		ConditionalFormattingRulesManagerViewModel CreateViewModel() {
			return new ConditionalFormattingRulesManagerViewModel(Control);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Enabled only with an active sheet, no drawing selection and no active in-place
			// editor.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
			ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
			state.Visible = true;
			state.Checked = false;
		}
		/// <summary>
		/// The finally block makes sure EndUpdate runs even if applying a sheet's changes throws.
		/// </summary>
		public void ApplyChanges(ConditionalFormattingRulesManagerViewModel viewModel) {
			DocumentModel.BeginUpdate();
			try {
				itemsToExchange = new Dictionary<int, ConditionalFormatting>();
				itemsToAdd = new List<int>();
				itemsToDelete = new List<int>();
				ApplyChangesCore(viewModel.ViewInfoCollections);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		void ApplyChangesCore(Dictionary<int, ConditionalFormattingViewInfoCollection> viewInfoCollections) {
			List<int> sheetIndices = viewInfoCollections.Keys.ToList();
			foreach (int sheetIndex in sheetIndices) {
				Worksheet overridenSheet = DocumentModel.Sheets[sheetIndex];
				ConditionalFormattingCollection modelCollection = overridenSheet.ConditionalFormattings;
				ConditionalFormattingViewInfoCollection collection = viewInfoCollections[sheetIndex];
				// A new creator per sheet so created items are built against the sheet they go
				// into.
				creator = new ConditionalFormattingFromViewInfoCreator(overridenSheet);
				ApplyChangesToCollection(modelCollection, collection);
			}
		}
		/// <summary>
		/// The exchange list is computed before any delete or insert, because it reads model items
		/// by their original indices and predicts positions from the delete and add counts.
		/// </summary>
		void ApplyChangesToCollection(ConditionalFormattingCollection modelCollection,ConditionalFormattingViewInfoCollection collection) {
			PopulateItemsToDeleteList(modelCollection.Count);
			PrepareItemsToAddAndDeleteLists(collection);
			PrepareItemsToExchangeList(modelCollection, collection);
			DeleteItems(modelCollection);
			AddItems(modelCollection, collection);
			ExchangeItems(modelCollection);
			// Runs after all deletes, inserts and moves, so it sees the final order.
			modelCollection.CorrectPriorities(false);
		}
		void PopulateItemsToDeleteList(int count) {
			for (int i = 0; i < count; i++) {
				itemsToDelete.Add(i);
			}
		}
		void PrepareItemsToAddAndDeleteLists(ConditionalFormattingViewInfoCollection collection) {
			int count = collection.Count;
			for (int i = 0; i < count; i++) {
				IConditionalFormattingViewInfo viewInfo = collection[i];
				int modelIndex = viewInfo.ModelIndex;
				if (modelIndex < 0)
					itemsToAdd.Add(i);
				else
					itemsToDelete.Remove(modelIndex);
			}
		}
		/// <summary>
		/// An item is expected to land at its model index minus the deleted indices at or before i
		/// plus the added positions at or before i. Example: model [A,B,C], view [A,C] gives delete
		/// {1}; for C, i=1 and modelIndex=2, so 2-1+0=1 equals i and no move is recorded.
		/// </summary>
		void PrepareItemsToExchangeList(ConditionalFormattingCollection modelCollection, ConditionalFormattingViewInfoCollection collection) {
			int count = collection.Count;
			for (int i = 0; i < count; i++) {
				IConditionalFormattingViewInfo viewInfo = collection[i];
				int modelIndex = viewInfo.ModelIndex;
				if (modelIndex >= 0) {
					// Called for every existing item, even one that does not move, so that its
					// edits are applied.
					ConditionalFormatting exchangeItem = GetModifiedExistingModelItem(modelCollection, viewInfo);
					Func<int, bool> indeces = index => index <= i;
					if (i != modelIndex - itemsToDelete.Count(indeces) + itemsToAdd.Count(indeces))
						itemsToExchange.Add(i, exchangeItem);
				}
			}
		}
		void DeleteItems(ConditionalFormattingCollection modelCollection) {
			int count = itemsToDelete.Count;
			if (count > 0) {
				// Runs from the end of the ascending list so that each removal does not shift the
				// indices still to be removed.
				for (int i = count - 1; i >= 0; i--) {
					int indexToDelete = itemsToDelete[i];
					ConditionalFormatting itemToDelete = modelCollection[indexToDelete];
					modelCollection.Remove(itemToDelete);
				}
				itemsToDelete.Clear();
			}
		}
		void AddItems(ConditionalFormattingCollection modelCollection, ConditionalFormattingViewInfoCollection collection) {
			int count = itemsToAdd.Count;
			if (count > 0) {
				// Inserting in ascending view order puts each new item at its view position, since
				// every earlier position is already filled.
				for (int i = 0; i < count; i++) {
					int indexToAdd = itemsToAdd[i];
					ConditionalFormatting itemToAdd = creator.Create(collection[indexToAdd], 1);
					modelCollection.Insert(indexToAdd, itemToAdd);
				}
				itemsToAdd.Clear();
			}
		}
		/// <summary>
		/// When the item is rebuilt, the new instance replaces the old one at the same model index,
		/// so later index lookups stay valid.
		/// </summary>
		ConditionalFormatting GetModifiedExistingModelItem(ConditionalFormattingCollection modelCollection, IConditionalFormattingViewInfo viewInfo) {
			int modelIndex = viewInfo.ModelIndex;
			ConditionalFormatting modelItem = modelCollection[modelIndex];
			ConditionalFormatting modifiedItem = ApplyChangesToItem(modelItem, viewInfo);
			if (!Object.ReferenceEquals(modelItem, modifiedItem)) {
				modelCollection.Remove(modelItem);
				modelCollection.Insert(modelIndex, modifiedItem);
			}
			return modifiedItem;
		}
		/// <summary>
		/// An edited view info produces a new item that keeps the old priority. Otherwise the same
		/// instance is updated in place: the range only if it differs, and StopIfTrue always.
		/// </summary>
		ConditionalFormatting ApplyChangesToItem(ConditionalFormatting modelItem, IConditionalFormattingViewInfo viewInfo) {
			if (viewInfo.IsEdited) {
				ConditionalFormatting editedItem = creator.Create(viewInfo, modelItem.Priority);
				return editedItem;
			}
			CellRangeBase range = viewInfo.GetRange(modelItem.Sheet);
			if (!modelItem.CellRange.Equals(range))
				modelItem.SetCellRange(range);
			modelItem.StopIfTrue = viewInfo.StopIfTrue;
			return modelItem;
		}
		void ExchangeItems(ConditionalFormattingCollection modelCollection) {
			if (itemsToExchange.Count > 0) {
				// Moves are done farthest first, ordered by the distance between the target index
				// and the item's current index.
				Func<int, int> exchangeCondition = targetIndex =>
					Math.Abs(targetIndex - modelCollection.IndexOf(itemsToExchange[targetIndex]));
				IOrderedEnumerable<int> exchangeItemsOrdered = itemsToExchange.Keys.OrderByDescending(exchangeCondition);
				foreach (int index in exchangeItemsOrdered) {
					ConditionalFormatting itemToExchange = itemsToExchange[index];
					modelCollection.ChangeIndex(itemToExchange, index);
				}
				itemsToExchange.Clear();
			}
		}
	}
	#endregion
}
