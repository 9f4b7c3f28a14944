using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.Utils;
#if !SL
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Office;
using System.Drawing.Drawing2D;
using DevExpress.Office.Drawing;
#else
using System.Windows.Markup;
using System.Windows.Ink;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
#endif
namespace DevExpress.XtraSpreadsheet.Model {
	public class DisplayFill {
		readonly DisplayPatternFill patternFill = new DisplayPatternFill();
		DisplayGradientFill gradientFill;
		#region Properties
		public DisplayPatternFill PatternFill { get { return patternFill; } }
		public DisplayGradientFill GradientFill { get { return gradientFill; } }
		public bool IsVisible { get { return (gradientFill != null) || !patternFill.IsEmpty; } }
		#endregion
		public void SetGradientFill(DisplayFormatOptions options, int ownerFormatCacheIndex, bool isDifferential) {
			if (options.HasFill)
				return;
			this.gradientFill = new DisplayGradientFill(ownerFormatCacheIndex, isDifferential);
			options.HasGradientFill = true;
		}
		public void Finish(DocumentModel documentModel) {
			if (this.GradientFill == null)
				this.PatternFill.Finish(documentModel);
		}
		public void ApplySkinForeColor(IDocumentModelSkinColorProvider skinColorProvider) {
			if (this.GradientFill == null)
				this.PatternFill.ApplySkinForeColor(skinColorProvider);
		}
	}
}
