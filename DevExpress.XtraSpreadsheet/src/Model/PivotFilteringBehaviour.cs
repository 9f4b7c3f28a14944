
/*
 * Exposes one shared, immutable set of comparison switches for pivot filtering, in which numeric,
 * wildcard and string comparisons are allowed and error comparison is not.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotFilteringBehaviour (class)
	public class PivotFilteringBehaviour : IFilteringBehaviour {
		static PivotFilteringBehaviour instance = new PivotFilteringBehaviour();
		public static PivotFilteringBehaviour Instance { get { return instance; } }
		/// <summary>
		/// Private, so the static Instance is the only object of this type.
		/// </summary>
		private PivotFilteringBehaviour() {
		}
		public bool AllowsNumericAndWildcardComparison { get { return true; } }
		public bool AllowsErrorComparison { get { return false; } }
		public bool DefaultTop10Behaviour { get { return false; } }
		public bool AllowsStringComparison { get { return true; } }
	}
	#endregion
}
