/*
 * Exposes the format of one table style element through ITableStyleElementFormat. GetFormatInfo
 * stores the element index on this shared instance and returns the instance itself. StripeSize
 * therefore reads and writes whichever element was selected last, so GetFormatInfo must be called
 * before each use for a different element.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	#region TableStyleElementFormat
	public class TableStyleBaseElementChangeManager : DifferentialFormatPropertyChangeManager, ITableStyleElementFormat {
		#region Constructors
		public TableStyleBaseElementChangeManager(ITableStylePropertyChanger info)
			: base(info) {
		}
		#endregion
		#region Properties
		/// <summary>
		/// Both accessors pass the current ElementIndex to the property changer.
		/// </summary>
		public int StripeSize { get { return ((ITableStylePropertyChanger)Info).GetStripeSize(ElementIndex); } set { ((ITableStylePropertyChanger)Info).SetStripeSize(ElementIndex, value); } }
		#endregion
		protected internal ITableStyleElementFormat GetFormatInfo(int elementIndex) {
			ElementIndex = elementIndex;
			return this;
		}
	}
	#endregion

}
