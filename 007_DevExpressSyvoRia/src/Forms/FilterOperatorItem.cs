namespace DevExpress.SyvoRia.Forms {
	using DevExpress.SyvoRia.Commands;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.SyvoRia.Model;
	public class FilterOperatorItem {
		public string Text { get; set; }
		public GenericFilterOperator Value { get; set; }
		/// <summary>
		/// List controls that display items through ToString show the caption.
		/// </summary>
		public override string ToString() {
			return Text;
		}
	}
}
