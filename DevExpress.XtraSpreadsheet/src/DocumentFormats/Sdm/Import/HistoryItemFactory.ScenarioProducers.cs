/*
 * Rebuilds history items for input cells, scenarios and ignored errors from a serialized stream.
 * Each producer reads its payload from the shared reader, looks up the target object by its id and
 * wraps both in the matching history item; the delegate gives them one common signature.
 */
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import
{
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.History;
	partial class HistoryItemFactory
	{
		private HistoryItem ProduceInputCellCollectionRemoveAtHistoryItem(int documentPartId, int targetObjectId)
		{
			// Only the removal index comes from the stream; the collection itself is found by id.
			int index = reader.ReadInt32();
			InputCellCollection collection = reader.GetObject(targetObjectId) as InputCellCollection;
			return new InputCellCollection.InputCellCollectionRemoveAtHistoryItem(model, collection, index);
		}
		private HistoryItem ProduceIgnoredErrorRangeChangedHistoryItem(int documentPartId, int targetObjectId)
		{
			// The old range is read before the new one, so swapping these reads would reverse the
			// recorded change.
			CellRangeBase oldValue = reader.ReadCellRangeBase(model);
			CellRangeBase newValue = reader.ReadCellRangeBase(model);
			return new IgnoredErrorRangeChangedHistoryItem(reader.GetObject(targetObjectId) as IgnoredError, oldValue, newValue);
		}
		private HistoryItem ProduceScenarioRangeChangedHistoryItem(int documentPartId, int targetObjectId)
		{
			CellRangeBase oldValue = reader.ReadCellRangeBase(model);
			CellRangeBase newValue = reader.ReadCellRangeBase(model);
			return new ScenarioRangeChangedHistoryItem(reader.GetObject(targetObjectId) as ScenarioCollection, oldValue, newValue);
		}
		private HistoryItem ProduceScenarioInputCellReferenceHistoryItem(int documentPartId, int targetObjectId)
		{
			// Positions follow the same old-then-new read order.
			CellPosition oldValue = CellPosition.Read(reader);
			CellPosition newValue = CellPosition.Read(reader);
			return new ScenarioInputCellReferenceHistoryItem(reader.GetObject(targetObjectId) as InputCell, oldValue, newValue);
		}
		delegate HistoryItem HistoryItemProducer(int documentPartId, int targetObjectId);
	}
}
