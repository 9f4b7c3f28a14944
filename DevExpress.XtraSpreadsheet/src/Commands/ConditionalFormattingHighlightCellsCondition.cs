/*
 * EqualTo comes first, so it is 0 and the default value.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public enum ConditionalFormattingHighlightCellsCondition {
        EqualTo,
        LessThan,
        GreaterThan
    }
}
