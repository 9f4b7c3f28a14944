/*
 * Runs a protection-checked formatting change over a cell range. Validate first checks that the
 * range may be edited, unless SuppressCheckProtection is set. ExecuteCore then asks the subclass
 * for a builder, which turns the range into a collection of format modifiers, and applies each
 * modifier in turn.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region ChangeRangeFormatCommandBase
	public abstract class ChangeRangeFormatCommandBase : ErrorHandledWorksheetCommand {
		readonly CellRangeBase range;
		protected ChangeRangeFormatCommandBase(CellRangeBase range, IErrorHandler errorHadler)
			: base(range.Worksheet as Worksheet, errorHadler) {
			this.range = range;
		}
		#region Properties
		public CellRangeBase Range { get { return range; } }
		public bool SuppressCheckProtection { get; set; }
		#endregion
		protected internal override bool Validate() {
			if (SuppressCheckProtection) return true;
			CellRangeProtectionValidator validator = new CellRangeProtectionValidator();
			if (validator.Validate(range))
				return true;
			return HandleError(new ReadonlyObjectErrorInfo(ModelErrorType.CellOrChartIsReadonly));
		}
		protected internal override void ExecuteCore() {
			ModifyModel(CreateModifiers());
		}
		protected RangeFormatModifierCollection CreateModifiers() {
			RangeFormatModifiersBuilderBase builder = CreateBuilder();
			return builder.Create(range);
		}
		protected internal void ModifyModel(RangeFormatModifierCollection modifiers) {
			// The count is read once, so modifiers added to the collection during Apply are not
			// applied; each modifier receives the whole collection.
			int count = modifiers.Count;
			for (int i = 0; i < count; i++)
				modifiers[i].Apply(modifiers);
		}
		protected abstract RangeFormatModifiersBuilderBase CreateBuilder();
	}
	#endregion
}
