/*
 * Provides one shared read-only object for an automatic axis title, whose fixed text is "Axis
 * Title". Copying returns that same instance, and edits or format checks are refused. Range and
 * sheet notifications are ignored.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class AxisTitleAutoText : IChartText, System.IEquatable<IChartText> {
        /// <summary>
        /// Only this instance exists because the constructor is private.
        /// </summary>
        static IChartText instance = new AxisTitleAutoText();

        public static IChartText Instance { get { return instance; } }

        private AxisTitleAutoText() {
        }
        public ChartTextType TextType { get { return ChartTextType.Auto; } }
        public ChartAutoTextType AutoTextType { get { return ChartAutoTextType.Axis; } }
        public IChart Parent { get { return null; } }
        public string PlainText { get { return "Axis Title"; } }
        public string[] Lines { get { return new string[] { PlainText }; } }
        public IChartText CloneTo(IChart parent) {
            return Instance;
        }
        public void Visit(IChartTextVisitor visitor) {
            // Visitors receive the generic ChartText.Auto object, not this one, so they handle it
            // as ordinary automatic text.
            visitor.Visit((ChartText)ChartText.Auto);
        }
        public bool CheckUpdates(DataLabelNumberFormat dataLabelFormat) {
            return false;
        }
        public bool TryReplaceText(string text) {
            return false;
        }
        /// <summary>
        /// Only the text type is compared, so this equals ChartText.Auto or any other text whose
        /// type is Auto.
        /// </summary>
        public bool Equals(IChartText other) {
            if (other == null)
                return false;
            return TextType == other.TextType;
        }
        public void OnRangeInserting(InsertRangeNotificationContext context) {
        }
        public void OnRangeRemoving(RemoveRangeNotificationContext context) {
        }
        public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {
        }
    }
}
