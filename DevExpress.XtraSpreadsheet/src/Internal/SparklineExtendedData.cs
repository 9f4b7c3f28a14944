/*
 * Wraps an already computed list of sparkline points so it can be returned as
 * ISparklineExtendedData; the list is stored by reference, not copied.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Internal {
    public class SparklineExtendedData : ISparklineExtendedData {
        readonly IList<SparklinePoint> data;
        public SparklineExtendedData(IList<SparklinePoint> data) {
            this.data = data;
        }
        public IList<SparklinePoint> Points { get { return data; } }
    }
}
