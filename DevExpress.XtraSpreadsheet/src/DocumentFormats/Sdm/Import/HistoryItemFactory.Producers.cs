/*
 * Rebuilds undo-history items from a serialized stream, one producer per record kind. Each
 * producer gets a document part id and a target object id, resolves the target through
 * reader.GetObject, reads the record's remaining fields from reader in a fixed order, and builds
 * the matching history item against model. Fields are read one after another with no tags, so each
 * producer's read order must match the order the record was written in.
 * RegisterUndoableCollectionProducers fills the producers table with six consecutive codes for one
 * element type. ReadAction rebinds a setter delegate by name through reflection for the Action
 * producers.
 */
using System;
using System.Reflection;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.DrawingML;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import;
using DevExpress.Office.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.External;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Model.Printing;
using DevExpress.XtraSpreadsheet.Utils;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
	using DevExpress.XtraSpreadsheet.Model.Properties;
	#region HistoryItemFactory
	partial class HistoryItemFactory {
		#region Producing methods
		/// <summary>
		/// Reads nothing from the stream: the part comes from documentPartId via
		/// GetDocumentModelPart and the target from the object table. If the target does not
		/// implement this IIndexBasedObject instantiation, the as-cast passes null to the item.
		/// </summary>
		HistoryItem ProduceIndexChangedHistoryItem(int documentPartId, int targetObjectId) {
			return new IndexChangedHistoryItem<DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions>(GetDocumentModelPart(documentPartId), reader.GetObject(targetObjectId) as IIndexBasedObject<DevExpress.XtraSpreadsheet.Model.DocumentModelChangeActions>);
		}
		/// <summary>
		/// Ignores both ids and reads no bytes; the composite is always attached to model.MainPart.
		/// </summary>
		HistoryItem ProduceCompositeHistoryItem(int documentPartId, int targetObjectId) {
			return new CompositeHistoryItem(model.MainPart);
		}
		/// <summary>
		/// Consumes three Int32 values and builds nothing, leaving the reader positioned just after
		/// them.
		/// </summary>
		void SkipIndexChangedHistoryItemCore() {
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
		}
		/// <summary>
		/// Same as the spreadsheet index-changed producer but closed over the DrawingML
		/// change-actions enum. The two IIndexBasedObject instantiations are distinct interfaces,
		/// so a target implementing only the spreadsheet one casts to null here.
		/// </summary>
		HistoryItem ProduceIndexChangedHistoryItemDrawingML(int documentPartId, int targetObjectId) {
			return new IndexChangedHistoryItem<DevExpress.Office.DrawingML.DocumentModelChangeActions>(GetDocumentModelPart(documentPartId), reader.GetObject(targetObjectId) as IIndexBasedObject<DevExpress.Office.DrawingML.DocumentModelChangeActions>);
		}
		/// <summary>
		/// Reads no bytes and ignores both ids, yielding null instead of an item; the four
		/// producers below do the same.
		/// </summary>
		HistoryItem ProduceDataComponentInfoAddHistoryItem(int documentPartId, int targetObjectId) {
			return null;
		}
		HistoryItem ProduceSelectDataSourceHistoryItem(int documentPartId, int targetObjectId) {
			return null;
		}
		HistoryItem ProduceManageQueriesHistoryItem(int documentPartId, int targetObjectId) {
			return null;
		}
		HistoryItem ProduceManageRelationsHistoryItem(int documentPartId, int targetObjectId) {
			return null;
		}
		HistoryItem ProduceManageDataSourcesHistoryItem(int documentPartId, int targetObjectId) {
			return null;
		}
		/// <summary>
		/// Record layout is old flag then new flag. The item is bound to
		/// model.Properties.CalculationOptions, not to the object named by targetObjectId.
		/// </summary>
		HistoryItem ProduceCalculationIterationsEnabledHistoryItem(int documentPartId, int targetObjectId) {
			bool oldValue = reader.ReadBoolean();
			bool newValue = reader.ReadBoolean();
			return new CalculationIterationsEnabledHistoryItem(model.Properties.CalculationOptions, oldValue, newValue);
		}
		/// <summary>
		/// Same two-boolean layout as the iterations record, but the item receives the whole model.
		/// </summary>
		HistoryItem ProduceCalculationPrecisionAsDisplayedHistoryItem(int documentPartId, int targetObjectId) {
			bool oldValue = reader.ReadBoolean();
			bool newValue = reader.ReadBoolean();
			return new CalculationPrecisionAsDisplayedHistoryItem(model, oldValue, newValue);
		}
		/// <summary>
		/// Layout is a cell range followed by one boolean; the range is decoded with model so it
		/// can be tied to this workbook.
		/// </summary>
		HistoryItem ProduceMarkupDependentsForRecalculationHistoryItem(int documentPartId, int targetObjectId) {
			CellRangeBase cellRange = reader.ReadCellRangeBase(model);
			bool extendDependents = reader.ReadBoolean();
			return new MarkupDependentsForRecalculationHistoryItem(model, cellRange, extendDependents);
		}
		HistoryItem ProduceEmptyOperationHistoryItem(int documentPartId, int targetObjectId) {
			return new EmptyOperationHistoryItem(model);
		}
		/// <summary>
		/// Two strings, old name then new name; the target must be a DefinedName or the item
		/// receives null.
		/// </summary>
		HistoryItem ProduceDefinedNameChangeNameHistoryItem(int documentPartId, int targetObjectId) {
			string oldValue = reader.ReadString();
			string newValue = reader.ReadString();
			return new DefinedNameChangeNameHistoryItem(reader.GetObject(targetObjectId) as DefinedName, oldValue, newValue);
		}
		/// <summary>
		/// Same old-then-new string layout as the name change, applied to the comment.
		/// </summary>
		HistoryItem ProduceDefinedNameChangeCommentHistoryItem(int documentPartId, int targetObjectId) {
			string oldValue = reader.ReadString();
			string newValue = reader.ReadString();
			return new DefinedNameChangeCommentHistoryItem(reader.GetObject(targetObjectId) as DefinedName, oldValue, newValue);
		}
		/// <summary>
		/// Two booleans, old then new, for the hidden state of the DefinedName target.
		/// </summary>
		HistoryItem ProduceDefinedIsHiddenChangeIsHiddenHistoryItem(int documentPartId, int targetObjectId) {
			bool oldValue = reader.ReadBoolean();
			bool newValue = reader.ReadBoolean();
			return new DefinedIsHiddenChangeIsHiddenHistoryItem(reader.GetObject(targetObjectId) as DefinedName, oldValue, newValue);
		}
		HistoryItem ProduceDefinedNameExpressionChangedHistoryItem(int documentPartId, int targetObjectId) {
			// Expression decoding needs a current workbook and cell on the shared DataContext;
			// cell (0, 0) is pushed as the reference point for both expressions.
			WorkbookDataContext context = model.DataContext;
			context.PushCurrentWorkbook(model);
			context.PushCurrentCell(0, 0);
			ParsedExpression oldExpression, newExpression;
			// The finally pops in the reverse order of the pushes even when decoding throws, so
			// the shared context stacks stay balanced for later callers.
			try {
				oldExpression = reader.ReadExpressionBinary(context);
				newExpression = reader.ReadExpressionBinary(context);
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorkbook();
			}
			// The target is cast to DefinedNameBase, a broader type than the DefinedName used by
			// the other defined-name producers.
			return new DefinedNameExpressionChangedHistoryItem(reader.GetObject(targetObjectId) as DefinedNameBase, oldExpression, newExpression);
		}
		HistoryItem ProduceExternalLinkInsertHistoryItem(int documentPartId, int targetObjectId) {
			// The link is not the target: its object id is read from the stream as an Int32 and
			// resolved separately. Layout: link id, inserted index, copy-defined-names flag,
			// copy-data-tables flag.
			ExternalLink importedLink = reader.GetObject(reader.ReadInt32()) as ExternalLink;
			int insertedIndex = reader.ReadInt32();
			bool copyDefinedNames = reader.ReadBoolean();
			bool copyDataTables = reader.ReadBoolean();
			return new ExternalLinkInsertHistoryItem(model, importedLink, insertedIndex, copyDefinedNames, copyDataTables);
		}
		HistoryItem ProduceExternalLinkRemovedHistoryItem(int documentPartId, int targetObjectId) {
			// Layout is the link index then one flag; targetObjectId is not used.
			int externalLinkIndex = reader.ReadInt32();
			bool decrementOtherIndexes = reader.ReadBoolean();
			return new ExternalLinkRemovedHistoryItem(model, externalLinkIndex, decrementOtherIndexes);
		}
		HistoryItem ProduceUndoableRleCollectionSetValueHistoryItemBool(int documentPartId, int targetObjectId) {
			// Layout is index then the old value at that index; the record holds no new value.
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			bool oldValue = reader.ReadBoolean();
			return new UndoableRleCollectionSetValueHistoryItem<bool>(model, collection, index, oldValue);
		}
		/// <summary>
		/// Layout is start index, run length, then the single old value covering the run.
		/// </summary>
		HistoryItem ProduceUndoableRleCollectionSetRangeValueHistoryItemBool(int documentPartId, int targetObjectId) {
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			int length = reader.ReadInt32();
			bool oldValue = reader.ReadBoolean();
			return new UndoableRleCollectionSetRangeValueHistoryItem<bool>(model, collection, index, length, oldValue);
		}
		HistoryItem ProduceUndoableRleCollectionSetRangeHistoryItemBool(int documentPartId, int targetObjectId) {
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			// The old contents are read by RleCollectionSerializeHelper using the target
			// collection; the last constructor argument is passed as null.
			IRleCollection<bool> oldCollection = RleCollectionSerializeHelper<bool>.Deserialize(reader, collection);
			return new UndoableRleCollectionSetRangeHistoryItem<bool>(model, collection, index, oldCollection, null);
		}
		HistoryItem ProduceUndoableRleCollectionInsertValueHistoryItemBool(int documentPartId, int targetObjectId) {
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			int length = reader.ReadInt32();
			bool oldValue = reader.ReadBoolean();
			return new UndoableRleCollectionInsertValueHistoryItem<bool>(model, collection, index, length, oldValue);
		}
		HistoryItem ProduceUndoableRleCollectionInsertRangeHistoryItemBool(int documentPartId, int targetObjectId) {
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			// Same shape as the set-range record, but the deserialized run is the inserted
			// content.
			IRleCollection<bool> newCollection = RleCollectionSerializeHelper<bool>.Deserialize(reader, collection);
			return new UndoableRleCollectionInsertRangeHistoryItem<bool>(model, collection, index, newCollection, null);
		}
		/// <summary>
		/// Only start index and length are stored; the removed values themselves are not in the
		/// record.
		/// </summary>
		HistoryItem ProduceUndoableRleCollectionRemoveRangeHistoryItemBool(int documentPartId, int targetObjectId) {
			UndoableRleCollection<bool> collection = reader.GetObject(targetObjectId) as UndoableRleCollection<bool>;
			int index = reader.ReadInt32();
			int length = reader.ReadInt32();
			return new UndoableRleCollectionRemoveRangeHistoryItem<bool>(model, collection, index, length);
		}
		HistoryItem ProduceShiftableCollectionSetItemHistoryItemICell(int documentPartId, int targetObjectId) {
			// Layout is the item's object id, resolved through GetObject, then its index. The item
			// must be an ICell or null is passed.
			UndoableShiftableCollection<ICell> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollection<ICell>;
			ICell item = reader.GetObject(reader.ReadInt32()) as ICell;
			int index = reader.ReadInt32();
			return new ShiftableCollectionSetItemHistoryItem<ICell>(model, item, index, innerCollection);
		}
		/// <summary>
		/// Same layout as set-item: item object id, then index.
		/// </summary>
		HistoryItem ProduceShiftableCollectionRemoveHistoryItemICell(int documentPartId, int targetObjectId) {
			UndoableShiftableCollection<ICell> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollection<ICell>;
			ICell item = reader.GetObject(reader.ReadInt32()) as ICell;
			int index = reader.ReadInt32();
			return new ShiftableCollectionRemoveHistoryItem<ICell>(model, item, index, innerCollection);
		}
		/// <summary>
		/// Layout is start index then shift offset; no items are stored.
		/// </summary>
		HistoryItem ProduceShiftableCollectionShiftDownHistoryItemICell(int documentPartId, int targetObjectId) {
			UndoableShiftableCollection<ICell> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollection<ICell>;
			int index = reader.ReadInt32();
			int offset = reader.ReadInt32();
			return new ShiftableCollectionShiftDownHistoryItem<ICell>(model, index, offset, innerCollection);
		}
		/// <summary>
		/// Same index-then-offset layout as shift-down.
		/// </summary>
		HistoryItem ProduceShiftableCollectionShiftUpHistoryItemICell(int documentPartId, int targetObjectId) {
			UndoableShiftableCollection<ICell> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollection<ICell>;
			int index = reader.ReadInt32();
			int offset = reader.ReadInt32();
			return new ShiftableCollectionShiftUpHistoryItem<ICell>(model, index, offset, innerCollection);
		}
		/// <summary>
		/// Row counterpart of the ICell set-item producer, using the indexed-access collection;
		/// layout is row object id then index.
		/// </summary>
		HistoryItem ProduceShiftableCollectionIndexedAccessSetItemHistoryItemRow(int documentPartId, int targetObjectId) {
			UndoableShiftableCollectionIndexedAccess<Row> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollectionIndexedAccess<Row>;
			Row item = reader.GetObject(reader.ReadInt32()) as Row;
			int index = reader.ReadInt32();
			return new ShiftableCollectionIndexedAccessSetItemHistoryItem<Row>(model, item, index, innerCollection);
		}
		/// <summary>
		/// Layout is row object id then index, as in the Row set-item record.
		/// </summary>
		HistoryItem ProduceShiftableCollectionIndexedAccessRemoveHistoryItemRow(int documentPartId, int targetObjectId) {
			UndoableShiftableCollectionIndexedAccess<Row> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollectionIndexedAccess<Row>;
			Row item = reader.GetObject(reader.ReadInt32()) as Row;
			int index = reader.ReadInt32();
			return new ShiftableCollectionIndexedAccessRemoveHistoryItem<Row>(model, item, index, innerCollection);
		}
		/// <summary>
		/// Index then offset, as in the ICell shift records.
		/// </summary>
		HistoryItem ProduceShiftableCollectionIndexedAccessShiftDownHistoryItemRow(int documentPartId, int targetObjectId) {
			UndoableShiftableCollectionIndexedAccess<Row> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollectionIndexedAccess<Row>;
			int index = reader.ReadInt32();
			int offset = reader.ReadInt32();
			return new ShiftableCollectionIndexedAccessShiftDownHistoryItem<Row>(model, index, offset, innerCollection);
		}
		/// <summary>
		/// Index then offset, matching the Row shift-down record.
		/// </summary>
		HistoryItem ProduceShiftableCollectionIndexedAccessShiftUpHistoryItemRow(int documentPartId, int targetObjectId) {
			UndoableShiftableCollectionIndexedAccess<Row> innerCollection = reader.GetObject(targetObjectId) as UndoableShiftableCollectionIndexedAccess<Row>;
			int index = reader.ReadInt32();
			int offset = reader.ReadInt32();
			return new ShiftableCollectionIndexedAccessShiftUpHistoryItem<Row>(model, index, offset, innerCollection);
		}
		/// <summary>
		/// Claims six consecutive codes for element type T in this order: set item, add, insert,
		/// remove-at, clear, move. For example, a base of 100 maps 100 to set item and 105 to move.
		/// Base codes for different element types must be at least six apart so the ranges do not
		/// overlap.
		/// </summary>
		void RegisterUndoableCollectionProducers<T>(int baseTypeCode) {
			producers.Add(baseTypeCode, new HistoryItemProducer(this.ProduceUndoableCollectionSetItemHistoryItem<T>));
			producers.Add(baseTypeCode + 1, new HistoryItemProducer(this.ProduceUndoableCollectionAddHistoryItem<T>));
			producers.Add(baseTypeCode + 2, new HistoryItemProducer(this.ProduceUndoableCollectionInsertHistoryItem<T>));
			producers.Add(baseTypeCode + 3, new HistoryItemProducer(this.ProduceUndoableCollectionRemoveAtHistoryItem<T>));
			producers.Add(baseTypeCode + 4, new HistoryItemProducer(this.ProduceUndoableCollectionClearHistoryItem<T>));
			producers.Add(baseTypeCode + 5, new HistoryItemProducer(this.ProduceUndoableCollectionMoveHistoryItem<T>));
		}
		/// <summary>
		/// The target must be an UndoableCollection&lt;T&gt;, otherwise the as-cast yields null and
		/// the DeserializeItem call throws. The old item's byte layout is decided by the
		/// collection's DeserializeItem, read after the index.
		/// </summary>
		HistoryItem ProduceUndoableCollectionSetItemHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			int index = reader.ReadInt32();
			T oldItem = collection.DeserializeItem(reader);
			return new UndoableCollectionSetItemHistoryItem<T>(model, collection, index, oldItem);
		}
		/// <summary>
		/// The record holds only the added item, in the collection's own item format.
		/// </summary>
		HistoryItem ProduceUndoableCollectionAddHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			T item = collection.DeserializeItem(reader);
			return new UndoableCollectionAddHistoryItem<T>(model, collection, item);
		}
		/// <summary>
		/// Index comes first, then the item in the collection's format.
		/// </summary>
		HistoryItem ProduceUndoableCollectionInsertHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			int index = reader.ReadInt32();
			T item = collection.DeserializeItem(reader);
			return new UndoableCollectionInsertHistoryItem<T>(model, collection, index, item);
		}
		/// <summary>
		/// Only the index is stored; the removed item is not in the record.
		/// </summary>
		HistoryItem ProduceUndoableCollectionRemoveAtHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			int index = reader.ReadInt32();
			return new UndoableCollectionRemoveAtHistoryItem<T>(model, collection, index);
		}
		/// <summary>
		/// Reads nothing beyond resolving the target collection.
		/// </summary>
		HistoryItem ProduceUndoableCollectionClearHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			return new UndoableCollectionClearHistoryItem<T>(model, collection);
		}
		/// <summary>
		/// Layout is source index then destination index.
		/// </summary>
		HistoryItem ProduceUndoableCollectionMoveHistoryItem<T>(int documentPartId, int targetObjectId) {
			UndoableCollection<T> collection = reader.GetObject(targetObjectId) as UndoableCollection<T>;
			int index = reader.ReadInt32();
			int indexTo = reader.ReadInt32();
			return new UndoableCollectionMoveHistoryItem<T>(model, collection, index, indexTo);
		}
		/// <summary>
		/// Reads a method name, then searches the target's runtime type for a method of that name,
		/// public or not, instance or static, with exactly one parameter of type T. The delegate is
		/// bound to the target object. The name is read first, so in every Action record it
		/// precedes the old and new values. A null target throws at GetType, and a name with no
		/// match leaves methodInfo null, so CreateDelegate fails.
		/// </summary>
		Action<T> ReadAction<T>(int targetObjectId) {
			string methodName = reader.ReadString();
			object targetObject = reader.GetObject(targetObjectId);
			Type targetObjectType = targetObject.GetType();
			MethodInfo methodInfo = targetObjectType.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, new Type[] { typeof(T) }, null);
			return (Action<T>)Action<T>.CreateDelegate(typeof(Action<T>), targetObject, methodInfo);
		}
		/// <summary>
		/// Layout: method name, old Int32, new Int32.
		/// </summary>
		HistoryItem ProduceActionIntHistoryItem(int documentPartId, int targetObjectId) {
			Action<int> action = ReadAction<int>(targetObjectId);
			int oldValue = reader.ReadInt32();
			int newValue = reader.ReadInt32();
			return new ActionIntHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionUIntHistoryItem(int documentPartId, int targetObjectId) {
			Action<uint> action = ReadAction<uint>(targetObjectId);
			// Values are stored as Int64 and narrowed to uint; in an unchecked context only the
			// low 32 bits survive, so a stored 4294967295 becomes uint.MaxValue.
			uint oldValue = (uint)reader.ReadInt64();
			uint newValue = (uint)reader.ReadInt64();
			return new ActionUIntHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionNullableIntHistoryItem(int documentPartId, int targetObjectId) {
			Action<int?> action = ReadAction<int?>(targetObjectId);
			// ReadNullableInt allows either the old or new value to be null independently.
			int? oldValue = reader.ReadNullableInt();
			int? newValue = reader.ReadNullableInt();
			return new ActionNullableIntHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionLongHistoryItem(int documentPartId, int targetObjectId) {
			Action<long> action = ReadAction<long>(targetObjectId);
			// Layout: method name, then old and new Int64.
			long oldValue = reader.ReadInt64();
			long newValue = reader.ReadInt64();
			return new ActionLongHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionNullableLongHistoryItem(int documentPartId, int targetObjectId) {
			Action<long?> action = ReadAction<long?>(targetObjectId);
			// Either side may be null, read through ReadNullableLong.
			long? oldValue = reader.ReadNullableLong();
			long? newValue = reader.ReadNullableLong();
			return new ActionNullableLongHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionStringHistoryItem(int documentPartId, int targetObjectId) {
			Action<string> action = ReadAction<string>(targetObjectId);
			// Layout: method name, old string, new string.
			string oldValue = reader.ReadString();
			string newValue = reader.ReadString();
			return new ActionStringHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionBooleanHistoryItem(int documentPartId, int targetObjectId) {
			Action<bool> action = ReadAction<bool>(targetObjectId);
			// Layout: method name, then old and new booleans.
			bool oldValue = reader.ReadBoolean();
			bool newValue = reader.ReadBoolean();
			return new ActionBooleanHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionByteHistoryItem(int documentPartId, int targetObjectId) {
			Action<byte> action = ReadAction<byte>(targetObjectId);
			// Each value occupies one byte after the method name.
			byte oldValue = reader.ReadByte();
			byte newValue = reader.ReadByte();
			return new ActionByteHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionFloatHistoryItem(int documentPartId, int targetObjectId) {
			Action<float> action = ReadAction<float>(targetObjectId);
			// Values are single-precision floats read with ReadSingle.
			float oldValue = reader.ReadSingle();
			float newValue = reader.ReadSingle();
			return new ActionFloatHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionDoubleHistoryItem(int documentPartId, int targetObjectId) {
			Action<double> action = ReadAction<double>(targetObjectId);
			// Values are doubles; layout is method name, old, new.
			double oldValue = reader.ReadDouble();
			double newValue = reader.ReadDouble();
			return new ActionDoubleHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionAdjustableCoordinateHistoryItem(int documentPartId, int targetObjectId) {
			Action<DevExpress.Office.Drawing.AdjustableCoordinate> action = ReadAction<DevExpress.Office.Drawing.AdjustableCoordinate>(targetObjectId);
			// Each value is a double followed by a string, read by ReadAdjustableCoordinate.
			DevExpress.Office.Drawing.AdjustableCoordinate oldValue = ReadAdjustableCoordinate();
			DevExpress.Office.Drawing.AdjustableCoordinate newValue = ReadAdjustableCoordinate();
			return new ActionAdjustableCoordinateHistoryItem(model, oldValue, newValue, action);
		}
		DevExpress.Office.Drawing.AdjustableCoordinate ReadAdjustableCoordinate() {
			// C# evaluates constructor arguments left to right, so the double is read before the
			// string; reversing them would misread the stream.
			return new DevExpress.Office.Drawing.AdjustableCoordinate(reader.ReadDouble(), reader.ReadString());
		}
		HistoryItem ProduceActionAdjustableAngleHistoryItem(int documentPartId, int targetObjectId) {
			Action<DevExpress.Office.Drawing.AdjustableAngle> action = ReadAction<DevExpress.Office.Drawing.AdjustableAngle>(targetObjectId);
			// Each angle is a double then a string, like a coordinate.
			DevExpress.Office.Drawing.AdjustableAngle oldValue = ReadAdjustableAngle();
			DevExpress.Office.Drawing.AdjustableAngle newValue = ReadAdjustableAngle();
			return new ActionAdjustableAngleHistoryItem(model, oldValue, newValue, action);
		}
		DevExpress.Office.Drawing.AdjustableAngle ReadAdjustableAngle() {
			// Same double-then-string order as ReadAdjustableCoordinate, relying on left-to-right
			// argument evaluation.
			return new DevExpress.Office.Drawing.AdjustableAngle(reader.ReadDouble(), reader.ReadString());
		}
		HistoryItem ProduceActionAdjustablePointHistoryItem(int documentPartId, int targetObjectId) {
			Action<DevExpress.Office.Drawing.AdjustablePoint> action = ReadAction<DevExpress.Office.Drawing.AdjustablePoint>(targetObjectId);
			// Each point spans four fields, and the record holds two points after the method name.
			DevExpress.Office.Drawing.AdjustablePoint oldValue = ReadAdjustablePoint();
			DevExpress.Office.Drawing.AdjustablePoint newValue = ReadAdjustablePoint();
			return new ActionAdjustablePointHistoryItem(model, oldValue, newValue, action);
		}
		DevExpress.Office.Drawing.AdjustablePoint ReadAdjustablePoint() {
			// The first coordinate is read first, so a point is laid out as double, string,
			// double, string.
			return new DevExpress.Office.Drawing.AdjustablePoint(ReadAdjustableCoordinate(), ReadAdjustableCoordinate());
		}
		HistoryItem ProduceActionPivotCacheHistoryItem(int documentPartId, int targetObjectId) {
			// The caches are stored as object ids and resolved through GetObject, not as inline
			// data; an id that does not resolve to a PivotCache gives null.
			Action<PivotCache> action = ReadAction<PivotCache>(targetObjectId);
			PivotCache oldValue = reader.GetObject(reader.ReadInt32()) as PivotCache;
			PivotCache newValue = reader.GetObject(reader.ReadInt32()) as PivotCache;
			return new ActionPivotCacheHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionCellRangeHistoryItem(int documentPartId, int targetObjectId) {
			Action<CellRange> action = ReadAction<CellRange>(targetObjectId);
			// Both ranges are decoded with model, old first, after the method name.
			CellRange oldValue = reader.ReadCellRange(model);
			CellRange newValue = reader.ReadCellRange(model);
			return new ActionCellRangeHistoryItem(model, oldValue, newValue, action);
		}
		HistoryItem ProduceActionParsedExpressionHistoryItem(int documentPartId, int targetObjectId) {
			// The action is read before the context is pushed, so the method name precedes both
			// expressions in the record.
			Action<ParsedExpression> action = ReadAction<ParsedExpression>(targetObjectId);
			WorkbookDataContext context = model.DataContext;
			// Same push, decode and pop sequence as the defined-name expression producer, with
			// cell (0, 0) as the reference point.
			context.PushCurrentWorkbook(model);
			context.PushCurrentCell(0, 0);
			ParsedExpression oldValue, newValue;
			try {
				oldValue = reader.ReadExpressionBinary(context);
				newValue = reader.ReadExpressionBinary(context);
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorkbook();
			}
			return new ActionParsedExpressionHistoryItem(model, oldValue, newValue, action);
		}
		#endregion
	}
	#endregion
}
