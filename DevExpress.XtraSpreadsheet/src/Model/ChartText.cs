/*
 * Provides two shared text values that carry no content: Empty, of type None, and Auto, for
 * automatic text. Both have a null parent and empty text, refuse edits, and ignore range and sheet
 * notifications.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class ChartText : IChartText, System.IEquatable<IChartText> {
        public static IChartText Empty { get { return empty; } }
        public static IChartText Auto { get { return auto; } }

        private ChartText(ChartTextType textType) {
            this.textType = textType;
        }
        /// <summary>
        /// The constructor is private, so these two are the only instances.
        /// </summary>
        static IChartText empty = new ChartText(ChartTextType.None);
        static IChartText auto = new ChartText(ChartTextType.Auto);

        ChartTextType textType;
        
        public ChartTextType TextType { get { return textType; } }
        /// <summary>
        /// Auto text reports Auto as its auto-text kind; the None instance reports None.
        /// </summary>
        public ChartAutoTextType AutoTextType { 
            get {
                if (textType == ChartTextType.Auto)
                    return ChartAutoTextType.Auto;
                return ChartAutoTextType.None;
            }
        }
        public IChart Parent { get { return null; } }
        public string PlainText { get { return string.Empty; } }
        public string[] Lines { get { return new string[0]; } }
        /// <summary>
        /// Compares the text type only, so Auto equals any other text whose type is Auto, including
        /// AxisTitleAutoText.
        /// </summary>
        public bool Equals(IChartText value) {
            if (value == null)
                return false;
            return TextType == value.TextType;
        }
        /// <summary>
        /// Returns a shared instance instead of making a copy; any type other than Auto maps to
        /// Empty.
        /// </summary>
        public IChartText CloneTo(IChart parent) {
            if (TextType == ChartTextType.Auto)
                return ChartText.Auto;
            return ChartText.Empty;
        }
        public void Visit(IChartTextVisitor visitor) {
            visitor.Visit(this);
        }
        public bool CheckUpdates(DataLabelNumberFormat dataLabelFormat) {
            return false;
        }
        public bool TryReplaceText(string text) {
            return false;
        }
        public void OnRangeInserting(InsertRangeNotificationContext context) {
        }
        public void OnRangeRemoving(RemoveRangeNotificationContext context) {
        }
        public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {
        }
    }
}
