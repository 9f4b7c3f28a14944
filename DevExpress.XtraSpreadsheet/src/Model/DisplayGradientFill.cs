using DevExpress.XtraSpreadsheet.Export.Xls;
#if !SL
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
#else
using DevExpress.Xpf.Office.Utils;
using DevExpress.Xpf.Office.Drawing;
using DevExpress.Xpf.Office.Model;
using System.Windows;
#endif
namespace DevExpress.XtraSpreadsheet.Model {
	public class DisplayGradientFill {
		readonly int ownerFormatCacheIndex;
		readonly bool isDifferential;
		public DisplayGradientFill(int ownerFormatCacheIndex, bool isDifferential) {
			this.ownerFormatCacheIndex = ownerFormatCacheIndex;
			this.isDifferential = isDifferential;
		}
		public int OwnerFormatCacheIndex { get { return ownerFormatCacheIndex; } }
		public bool IsDifferential { get { return isDifferential; } }
		public ModelFillType FillType { get { return ModelFillType.Gradient; } }
		public void ApplySkinForeColor(IDocumentModelSkinColorProvider skinColorProvider) {
		}
	}
}
