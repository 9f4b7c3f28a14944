/*
 * Collects the items a spreadsheet change affects and later raises one model event per kept item.
 * Items enter through double dispatch: IAffectedItemsRepository.Add calls item.Visit(this), and
 * the Visit overload matching the item's runtime type decides whether to keep it. The overloads
 * check the allowedItems flags. RaiseEvents then hands the kept list to RaiseAffectedItemsVisitor,
 * which visits the items in the order they were added and calls the matching DocumentModel raise
 * method. EmptyAffectedItemsRepository is a shared instance whose Add and RaiseEvents do nothing,
 * so callers can report items without first checking whether anyone collects them.
 */
#region Usings
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Null-object repository: Add drops every item and RaiseEvents raises nothing. The private
	/// constructor leaves Instance as the only way to get one.
	/// </summary>
	public class EmptyAffectedItemsRepository : IAffectedItemsRepository {
		public static EmptyAffectedItemsRepository Instance = new EmptyAffectedItemsRepository();

		EmptyAffectedItemsRepository() {
		}
		AffectedItemsAction IAffectedItemsRepository.Action { get { return (AffectedItemsAction)(-1); } }
		void IAffectedItemsRepository.Add(IAffectedItem item) {
		}
		void IAffectedItemsRepository.RaiseEvents() {
		}
	}
	/// <summary>
	/// Is itself the list of kept items, so RaiseAffectedItemsVisitor can enumerate it directly.
	/// Each kept item is stored once per Add call, and the order of Add calls is kept.
	/// </summary>
	public class AffectedItemsRepository : List<IAffectedItem>, IAffectedItemsRepository, IAffectedItemsVisitor {
		readonly DocumentModel documentModel;
		readonly AffectedItemsAction action;
		/// <summary>
		/// Flags mask: an item is kept only when the flag for its kind is set here.
		/// </summary>
		readonly AffectedItemsType allowedItems;

		public AffectedItemsRepository(DocumentModel documentModel, AffectedItemsAction action, AffectedItemsType allowedItems) {
			this.documentModel = documentModel;
			this.action = action;
			this.allowedItems = allowedItems;
		}

		#region IAffectedItemsRepository
		AffectedItemsAction IAffectedItemsRepository.Action { get { return action; } }
		void IAffectedItemsRepository.RaiseEvents() {
			RaiseAffectedItemsVisitor raiseEventsVisitor = new RaiseAffectedItemsVisitor(documentModel, action, this);
			raiseEventsVisitor.Process();
		}
		void IAffectedItemsRepository.Add(IAffectedItem item) {
			// Dispatches to the typed Visit overload below. That overload calls
			// List<IAffectedItem>.Add, not this explicit interface method, so there is no
			// recursion.
			item.Visit(this);
		}
		#endregion
		#region IAffectedItemsVisitor
		void IAffectedItemsVisitor.Visit(CellContentSnapshot item) {
			// Flag test: any set bit of Cell in the mask keeps the item. A mask holding only
			// RowColumn drops cell snapshots.
			if ((allowedItems & AffectedItemsType.Cell) > 0)
				Add(item);
		}
		void IAffectedItemsVisitor.Visit(ColumnsInsertedSnapshot item) {
			AddRowColumn(item);
		}
		void IAffectedItemsVisitor.Visit(ColumnsRemovedSnapshot item) {
			AddRowColumn(item);
		}
		void IAffectedItemsVisitor.Visit(RowsInsertedSnapshot item) {
			AddRowColumn(item);
		}
		void IAffectedItemsVisitor.Visit(RowsRemovedSnapshot item) {
			AddRowColumn(item);
		}
		/// <summary>
		/// Shared filter for the four row and column snapshot kinds, which all depend on the single
		/// RowColumn flag.
		/// </summary>
		void AddRowColumn(IAffectedItem item) {
			if ((allowedItems & AffectedItemsType.RowColumn) > 0)
				Add(item);
		}
		#endregion
	}

	/// <summary>
	/// Immutable from outside: values are fixed by the constructor and only subclasses can change
	/// them. Each subclass overrides Visit to call the visitor overload for its own type, which is
	/// what lets the repository and raiser tell inserts from removals.
	/// </summary>
	public abstract class ColumnRowSnapshot : IAffectedItem {
		protected ColumnRowSnapshot(string name, int index, int count) {
			Name = name;
			Index = index;
			Count = count;
		}

		public string Name { get; protected set; }
		public int Index { get; protected set; }
		public int Count { get; protected set; }

		public abstract void Visit(IAffectedItemsVisitor visitor);
	}

	public class ColumnsInsertedSnapshot : ColumnRowSnapshot {
		public ColumnsInsertedSnapshot(string name, int index, int count)
			: base(name, index, count) {
		}
		public override void Visit(IAffectedItemsVisitor visitor) {
			visitor.Visit(this);
		}
	}

	public class ColumnsRemovedSnapshot : ColumnRowSnapshot {
		public ColumnsRemovedSnapshot(string name, int index, int count) : base(name, index, count) {
		}
		public override void Visit(IAffectedItemsVisitor visitor) {
			visitor.Visit(this);
		}
	}

	public class RowsInsertedSnapshot : ColumnRowSnapshot {
		public RowsInsertedSnapshot(string name, int index, int count) : base(name, index, count) {
		}
		public override void Visit(IAffectedItemsVisitor visitor) {
			visitor.Visit(this);
		}
	}

	public class RowsRemovedSnapshot : ColumnRowSnapshot {
		public RowsRemovedSnapshot(string name, int index, int count) : base(name, index, count) {
		}
		public override void Visit(IAffectedItemsVisitor visitor) {
			visitor.Visit(this);
		}
	}

	/// <summary>
	/// Second visitor over the same item types. It turns each collected snapshot into the matching
	/// DocumentModel event instead of filtering it.
	/// </summary>
	public class RaiseAffectedItemsVisitor : IAffectedItemsVisitor {
		readonly DocumentModel documentModel;
		readonly AffectedItemsAction action;
		readonly List<IAffectedItem> items;

		public RaiseAffectedItemsVisitor(DocumentModel documentModel, AffectedItemsAction action, List<IAffectedItem> items) {
			this.documentModel = documentModel;
			this.action = action;
			this.items = items;
		}

		/// <summary>
		/// Raises one event per item, in list order. An empty list raises nothing.
		/// </summary>
		public void Process() {
			foreach (IAffectedItem item in items)
				item.Visit(this);
		}

		#region IAffectedItemsVisitor
		void IAffectedItemsVisitor.Visit(CellContentSnapshot item) {
			// The repository's action value is cast straight to CellValueChangedAction, so the two
			// enums must agree value for value.
			documentModel.InternalAPI.RaiseCellValueChanged(item, (XtraSpreadsheet.CellValueChangedAction)action);
		}
		void IAffectedItemsVisitor.Visit(ColumnsInsertedSnapshot item) {
			documentModel.RaiseColumnsInserted(new ColumnsChangedEventArgs(item.Name, item.Index, item.Count));
		}
		void IAffectedItemsVisitor.Visit(ColumnsRemovedSnapshot item) {
			documentModel.RaiseColumnsRemoved(new ColumnsChangedEventArgs(item.Name, item.Index, item.Count));
		}
		void IAffectedItemsVisitor.Visit(RowsInsertedSnapshot item) {
			documentModel.RaiseRowsInserted(new RowsChangedEventArgs(item.Name, item.Index, item.Count));
		}
		void IAffectedItemsVisitor.Visit(RowsRemovedSnapshot item) {
			documentModel.RaiseRowsRemoved(new RowsChangedEventArgs(item.Name, item.Index, item.Count));
		}
		#endregion
	}
}
