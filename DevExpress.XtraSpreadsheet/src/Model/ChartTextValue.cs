/*
 * Represents chart text that carries a literal string. Setting it goes through the
 * history-recording setter of its base classes. Copies are new objects bound to the target chart.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class ChartTextValue : ChartPlainText, IChartText, System.IEquatable<IChartText>, DevExpress.Office.ISupportsCopyFrom<ChartTextValue> {
        /// <summary>
        /// Assigns the name through the PlainText setter, so a non-empty name goes through
        /// SetPlainText and its history item.
        /// </summary>
        internal static ChartTextValue Create(IChart chart, string seriesName) {
            ChartTextValue res = new ChartTextValue(chart);
            res.PlainText = seriesName;
            return res;
        }
        public ChartTextValue(IChart parent)
            : base(parent) {
        }
        public ChartTextType TextType { get { return ChartTextType.Value; } }
        public ChartAutoTextType AutoTextType { get { return ChartAutoTextType.None; } }
        /// <summary>
        /// Only another ChartTextValue with equal text, compared by ordinal string equality, counts
        /// as equal; other text kinds never do.
        /// </summary>
        public bool Equals(IChartText value) {
            ChartTextValue valueText = value as ChartTextValue;
            if (valueText == null)
                return false;
            return TextType == valueText.TextType && PlainText == valueText.PlainText;
        }
        /// <summary>
        /// Builds a new instance owned by the target chart and copies the text into it.
        /// </summary>
        public IChartText CloneTo(IChart parent) {
            ChartTextValue result = new ChartTextValue(parent);
            result.CopyFrom(this);
            return result;
        }
        public void Visit(IChartTextVisitor visitor) {
            visitor.Visit(this);
        }
        public bool CheckUpdates(DataLabelNumberFormat dataLabelFormat) {
            return false;
        }
        public bool TryReplaceText(string text) {
            // Accepts any text, so the result is always true; null becomes the empty string in the
            // setter.
            PlainText = text;
            return true;
        }
        #region ISupportsCopyFrom<ChartTextValue> Members

        public void CopyFrom(ChartTextValue value) {
            DevExpress.Utils.Guard.ArgumentNotNull(value, "value");
            PlainText = value.PlainText;
        }

        #endregion
    }
}
