/*
 * Carries the state of a document change through notification processing and serializes it to and
 * from a history stream. The base class lazily records the expressions of changed defined names.
 * Write emits a type code, a presence flag and name, sheet and expression triples. The
 * range-insertion context collects table column descriptions during processing, writes their
 * column names into cells once processing ends, and serializes its mode fields after the base
 * data. The defined-name contexts add only a visitor chosen by their constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using static DevExpress.XtraSpreadsheet.Model.DataValidation;
using DevExpress.XtraSpreadsheet.Model.History;
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import;
namespace DevExpress.XtraSpreadsheet.Model {
	#region DocumentChangedNotificationContext
	public abstract class DocumentChangedNotificationContext {
		/// <summary>
		/// Stays null until the first push, so contexts with no changed names allocate nothing and
		/// serialize only a false flag.
		/// </summary>
		Dictionary<DefinedNameKey, ParsedExpression> changedDefinedNames;
		#region Properties
		protected internal Dictionary<DefinedNameKey, ParsedExpression> ChangedDefinedNames {
			get {
				if (changedDefinedNames == null)
					changedDefinedNames = new Dictionary<DefinedNameKey, ParsedExpression>();
				return changedDefinedNames;
			}
		}
		#endregion
		#region Api
		/// <summary>
		/// The first expression pushed for a key wins; later pushes for the same key are ignored,
		/// so the earliest recorded expression is kept.
		/// </summary>
		internal void PushChangedDefinedName(DefinedNameKey key, ParsedExpression expression) {
			if (!ChangedDefinedNames.ContainsKey(key))
				ChangedDefinedNames.Add(key, expression);
		}
		/// <summary>
		/// Returns null when the key was never pushed, and does not create the dictionary as a side
		/// effect.
		/// </summary>
		internal ParsedExpression GetDefinedNameExpression(DefinedNameKey key) {
			ParsedExpression expression = null;
			if (changedDefinedNames != null)
				changedDefinedNames.TryGetValue(key, out expression);
			return expression;
		}
		public bool HasChangedDefinedName(DefinedNameKey key) {
			return changedDefinedNames != null ? changedDefinedNames.ContainsKey(key) : false;
		}
		/// <summary>
		/// Hook run once processing ends; the base does nothing, and overrides call it first.
		/// </summary>
		protected internal virtual void OnAfterProcessing() {
		}
		/// <summary>
		/// The default reports the cell's current position unchanged.
		/// </summary>
		public virtual CellPosition RestorePosition(ICell cell) {
			return cell.Position;
		}
		#endregion
		/// <summary>
		/// Written first by Write to tell the subclasses apart in the stream: 0 for range
		/// insertion, 2 for defined-name removal, 3 for defined-name clearing.
		/// </summary>
		protected abstract byte TypeCode { get; }
		internal virtual void Write(IHistoryWriter writer, WorkbookDataContext dataContext) {
			writer.Write(TypeCode);
			// An allocated but empty dictionary still writes true followed by a count of 0.
			bool hasChangedDefinedNames = changedDefinedNames != null;
			writer.Write(hasChangedDefinedNames);
			if (hasChangedDefinedNames) {
				writer.Write(changedDefinedNames.Count);
				foreach (KeyValuePair<DefinedNameKey, ParsedExpression> pair in changedDefinedNames) {
					writer.Write(pair.Key.Name);
					writer.Write(pair.Key.SheetId);
					writer.WriteExpressionBinary(pair.Value, dataContext);
				}
			}
		}
		/// <summary>
		/// Starts at the presence flag, not at the type code, so the byte written first by Write
		/// must already have been consumed before this is called.
		/// </summary>
		internal virtual void Read(IHistoryReader reader, WorkbookDataContext dataContext) {
			bool hasChangedDefinedNames = reader.ReadBoolean();
			if (hasChangedDefinedNames) {
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++) {
					DefinedNameKey key = new DefinedNameKey(reader.ReadString(), reader.ReadInt32());
					ParsedExpression expression = reader.ReadExpressionBinary(dataContext);
					// Add throws on a duplicate key; keys written from a dictionary are unique, so
					// a stream produced by Write reads back cleanly.
					ChangedDefinedNames.Add(key, expression);
				}
			}
		}
	}
	#endregion
	#region InsertRangeNotificationContext
	public class InsertRangeNotificationContext : InsertRemoveRangeNotificationContextBase {
		/// <summary>
		/// Sets mode, table-check suppression and format mode only; ExpandTable and TargetTable
		/// keep their defaults.
		/// </summary>
		public static InsertRangeNotificationContext Create(InsertCellMode mode, bool suppressTableChecks, InsertCellsFormatMode formatMode, WorkbookDataContext dataContext) {
			InsertRangeNotificationContext context = new InsertRangeNotificationContext(dataContext) { Mode = mode, SuppressTableChecks = suppressTableChecks, FormatMode = formatMode };
			return context;
		}
		InsertCellMode mode;
		InsertCellsFormatMode formatMode;
		bool expandTable;
		/// <summary>
		/// Filled while processing an insertion and emptied in OnAfterProcessing.
		/// </summary>
		readonly List<InsertableTableColumnsDescription> insertableTableColumnsDescriptions = new List<InsertableTableColumnsDescription>();
		public InsertRangeNotificationContext(WorkbookDataContext context)
			: base(context) {
		}
		#region Properties
		public InsertCellMode Mode { get { return mode; } set { mode = value; } }
		public InsertCellsFormatMode FormatMode { get { return formatMode; } set { formatMode = value; } }
		public bool ExpandTable { get { return expandTable; } set { expandTable = value; } }
		public Table TargetTable { get; set; }
		protected override byte TypeCode { get { return 0; } }
		#endregion
		public override RemovedDefaultRPNVisitor GetVisitor() {
			return RemovedDefaultRPNVisitor.GetInsertWalker(this, DataContext);
		}
		protected internal void RegisterInsertableTableColumnsDescriptions(InsertableTableColumnsDescription description) {
			insertableTableColumnsDescriptions.Add(description);
		}
		protected internal override void OnAfterProcessing() {
			base.OnAfterProcessing();
			// Column names are written before the list is cleared, so a second call finds nothing
			// and writes nothing again.
			InsertColumnNamesToCellValues();
			insertableTableColumnsDescriptions.Clear();
		}
		/// <summary>
		/// Writes each description's names in order across row RowIndex. For example,
		/// FirstCellColumnIndex 3 and LastCellColumnIndex 5 put ColumnsNames[0], [1] and [2] into
		/// columns 3, 4 and 5, so ColumnsNames needs at least last minus first plus one entries.
		/// </summary>
		void InsertColumnNamesToCellValues() {
			int descriptionsCount = insertableTableColumnsDescriptions.Count;
			for (int i = 0; i < descriptionsCount; i++) {
				InsertableTableColumnsDescription insertableTableColumnsDescription = insertableTableColumnsDescriptions[i];
				ICellTable sheet = Range.Worksheet;
				int columnNamesSourceIndex = 0;
				int rowIndex = insertableTableColumnsDescription.RowIndex;
				int firstCellColumnIndex = insertableTableColumnsDescription.FirstCellColumnIndex;
				int lastCellColumnIndex = insertableTableColumnsDescription.LastCellColumnIndex;
				for (int k = firstCellColumnIndex; k <= lastCellColumnIndex; k++) {
					ICellBase cell = sheet.GetCell(k, rowIndex);
					cell.SetValue(insertableTableColumnsDescription.ColumnsNames[columnNamesSourceIndex]);
					columnNamesSourceIndex++;
				}
			}
		}
		/// <summary>
		/// Field order after the base data is the description count, each description, mode as a
		/// byte, format mode as a byte, then expandTable. Read must mirror this order, and
		/// TargetTable is not written.
		/// </summary>
		internal override void Write(IHistoryWriter writer, WorkbookDataContext dataContext) {
			base.Write(writer, dataContext);
			writer.Write(insertableTableColumnsDescriptions.Count);
			for (int i = 0; i < insertableTableColumnsDescriptions.Count; i++)
				insertableTableColumnsDescriptions[i].Write(writer);
			writer.Write((byte)mode);
			writer.Write((byte)formatMode);
			writer.Write(expandTable);
		}
		internal override void Read(IHistoryReader reader, WorkbookDataContext dataContext) {
			base.Read(reader, dataContext);
			int insertableTableColumnsDescriptionsCount = reader.ReadInt32();
			for (int i = 0; i < insertableTableColumnsDescriptionsCount; i++) {
				InsertableTableColumnsDescription description = new InsertableTableColumnsDescription();
				description.Read(reader);
				insertableTableColumnsDescriptions.Add(description);
			}
			// Both enums travel as a single byte, matching the casts in Write.
			mode = (InsertCellMode)reader.ReadByte();
			formatMode = (InsertCellsFormatMode)reader.ReadByte();
			expandTable = reader.ReadBoolean();
		}
	}
	#endregion
	#region DefinedNamesChangedNotificationContext
	public abstract class DefinedNamesChangedNotificationContext : DocumentChangedNotificationContext {
		ReplaceThingsPRNVisitor visitor;
		/// <summary>
		/// Set only by subclass constructors.
		/// </summary>
		public ReplaceThingsPRNVisitor Visitor { get { return visitor; } protected set { visitor = value; } }
	}
	#endregion
	#region DefinedNameRemovedNotificationContext
	public class DefinedNameRemovedNotificationContext : DefinedNamesChangedNotificationContext {
		public DefinedNameRemovedNotificationContext(DefinedName definedName, WorkbookDataContext dataContext) {
			Visitor = new DefinedNameRemovedVisitor(definedName, dataContext);
		}
		/// <summary>
		/// Leaves Visitor null.
		/// </summary>
		public DefinedNameRemovedNotificationContext() {
		}
		protected override byte TypeCode { get { return 2; } }
	}
	#endregion
	#region DefinedNamesClearedNotificationContext
	public class DefinedNamesClearedNotificationContext : DefinedNamesChangedNotificationContext {
		public DefinedNamesClearedNotificationContext(int sheetId, WorkbookDataContext dataContext) {
			Visitor = new DefinedNameCollectionClearedVisitor(sheetId, dataContext);
		}
		public DefinedNamesClearedNotificationContext() {
		}
		protected override byte TypeCode { get { return 3; } }
	}
	#endregion
}
