/*
 * Hands out shape ids in clusters of 1024: a nonzero shape count moves the cluster past those
 * shapes, and the topmost id is cluster times 1024.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	public class XlsDrawingsCounter {
		internal const int ClusterSize = 1024;
		int clusterId;
		public XlsDrawingsCounter() {
			Reset();
		}
		public int GetTopmostShapeId() {
			return this.clusterId * ClusterSize;
		}
		public void ApplyDrawingsCount(int shapesCount) {
			if (shapesCount == 0)
				return;
			// Example: cluster 1 with 1500 shapes gives (1024 + 1500) / 1024 + 1 = 3.
			this.clusterId = (this.GetTopmostShapeId() + shapesCount) / ClusterSize + 1;
		}
		/// <summary>
		/// Starting at cluster 1 makes the first topmost id 1024.
		/// </summary>
		public void Reset() {
			this.clusterId = 1;
		}
	}
}
