/*
 * Keeps a workbook's differential formats as a cache of unique items, and adds a batch-init helper
 * that wraps an init handler in an adapter. The cache starts with one default format and looks
 * items up through a hashtable. CopyFrom replaces the whole contents with clones of another
 * cache's items, and each item keeps its index.
 */
#region Via CodeExpert
using DevExpress.Office.Utils;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Utils;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region DifferentialFormatBatchInitHelper
	public class DifferentialFormatBatchInitHelper : DifferentialFormatBatchUpdateHelper {
		#region Properties
		/// <summary>
		/// The cast holds because the constructor always wraps the handler in a BatchInitAdapter.
		/// </summary>
		public IBatchInitHandler BatchInitHandler { get { return ((BatchInitAdapter)BatchUpdateHandler).BatchInitHandler; } }
		#endregion
		public DifferentialFormatBatchInitHelper(IBatchInitHandler handler)
			: base(new BatchInitAdapter(handler)) {
		}
	}
	#endregion
	#region DifferentialFormatCache
	public class DifferentialFormatCache : UniqueItemsCache<DifferentialFormat> {
		public const int DefaultItemIndex = 0;
		public DifferentialFormatCache(IDocumentModelUnitConverter unitConverter, DocumentModel workbook)
			: base(unitConverter, workbook) {
			UniquenessProviderType = DevExpress.Utils.DXCollectionUniquenessProviderType.HashtableProvider;
		}
		protected override DifferentialFormat CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			return new DifferentialFormat((DocumentModel)workbook);
		}
		protected override void InitItems(DevExpress.Office.IDocumentModelUnitConverter unitConverter) {
			// When the cache starts empty, the default format lands at index 0, which matches
			// DefaultItemIndex.
			DifferentialFormat defaultItem = CreateDefaultItem(unitConverter);
			if (defaultItem != null)
				AppendItem(defaultItem);
		}
		public void CopyFrom(DifferentialFormatCache source) {
			Items.Clear();
			if (ItemDictionary != null)
				ItemDictionary.Clear();
			int index = 0;
			foreach (DifferentialFormat item in source.Items) {
				// Each clone is built with this cache's workbook rather than the source's.
				DifferentialFormat newItem = item.CreateEmptyClone(workbook);
				newItem.CopySimple(item);
				Items.Add(newItem);
				// The dictionary maps each clone to its position, so index stays equal to the
				// clone's slot in Items.
				if (UniquenessProviderType == DevExpress.Utils.DXCollectionUniquenessProviderType.HashtableProvider)
					ItemDictionary.Add(newItem, index);
				index++;
			}
		}
	}
	#endregion
}
