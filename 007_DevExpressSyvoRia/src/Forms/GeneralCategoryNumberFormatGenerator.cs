using System.Collections.Generic;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.Forms {
	public class GeneralCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public GeneralCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) 
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.General; } }
		public override string CategoryCaption { get { return SyvoRiaLocalizer.GetString(SyvoRiaStringId.MenuCmd_FormatNumberGeneral); } }
		public override string NumberDescription { get { return SyvoRiaLocalizer.GetString(SyvoRiaStringId.FormatCellsForm_NumberDescription_General); } }
		public override bool NumberDescriptionVisible { get { return true; } }
		/// <summary>
		/// The only choice is the generic format, so there are no options to set.
		/// </summary>
		protected override List<NumberFormat> Calculate() {
			return new List<NumberFormat>() { DevExpress.SyvoRia.Model.NumberFormat.Generic };
		}
	}
}
