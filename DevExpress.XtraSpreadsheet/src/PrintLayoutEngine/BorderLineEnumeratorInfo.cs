/*
 * Pairs a secondary model index with a BorderSideAccessor in a small holder whose two values are
 * set once by the constructor and only read afterwards.
 */
#region Using Directives

using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class BorderLineEnumeratorInfo {
		int secondaryModelIndex;
		BorderSideAccessor accessor;
		public BorderLineEnumeratorInfo(int secondaryModelIndex, BorderSideAccessor accessor) {
			this.secondaryModelIndex = secondaryModelIndex;
			this.accessor = accessor;
		}
		public int SecondaryModelIndex { get { return secondaryModelIndex; } }
		public BorderSideAccessor Accessor { get { return accessor; } }
	}
}
