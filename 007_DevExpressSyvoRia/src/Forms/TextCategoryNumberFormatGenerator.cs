using System.Collections.Generic;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.NumberFormatting;

namespace DevExpress.SyvoRia.Forms {
	public class TextCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public TextCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Text; } }
		public override string CategoryCaption { get { return SyvoRiaLocalizer.GetString(SyvoRiaStringId.MenuCmd_FormatNumberText); } }
		public override string NumberDescription { get { return SyvoRiaLocalizer.GetString(SyvoRiaStringId.FormatCellsForm_NumberDescription_Text); } }
		public override bool NumberDescriptionVisible { get { return true; } }
		/// <summary>
		/// A single section that shows the cell content as text.
		/// </summary>
		protected override List<NumberFormat> Calculate() {
			return new List<NumberFormat>() { new Model.NumberFormat(new TextNumberFormat(
				new List<INumberFormatElement>() { NumberFormatTextContent.Instance }, null)) };
		}
	}
}
