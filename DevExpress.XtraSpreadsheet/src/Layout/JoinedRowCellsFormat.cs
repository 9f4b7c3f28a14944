/*
 * Presents two row cell formats as one. Enumerating it yields a joined enumerator built over the
 * primary and secondary formats' own enumerators, and the constructor rejects a null for either
 * format.
 */
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class JoinedRowCellsFormat : IRowCellsFormat {
		readonly IRowCellsFormat primaryFormat;
		readonly IRowCellsFormat secondaryFormat;
		public JoinedRowCellsFormat(IRowCellsFormat primaryFormat, IRowCellsFormat secondaryFormat) {
			Guard.ArgumentNotNull(primaryFormat, "primaryFormat");
			Guard.ArgumentNotNull(secondaryFormat, "secondaryFormat");
			this.primaryFormat = primaryFormat;
			this.secondaryFormat = secondaryFormat;
		}
		public IRowCellsFormat PrimaryFormat { get { return primaryFormat; } }
		public IRowCellsFormat SecondaryFormat { get { return secondaryFormat; } }
		/// <summary>
		/// Each call asks both formats for fresh enumerators.
		/// </summary>
		public IRowFormatProviderEnumerator GetFormatProviderEnumerator() {
			return new JoinedRowFormatProviderEnumerator(primaryFormat.GetFormatProviderEnumerator(), secondaryFormat.GetFormatProviderEnumerator());
		}
	}
}
