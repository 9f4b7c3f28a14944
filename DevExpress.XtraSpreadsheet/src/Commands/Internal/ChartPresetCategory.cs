/*
 * None is first, so it is the default. Several chart kinds also have a stacked variant.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public enum ChartPresetCategory {
        None,
        Column,
        ColumnStacked,
        Bar,
        BarStacked,
        Line,
        LineStacked,
        Pie,
        Doughnut,
        Area,
        AreaStacked,
        Scatter,
        Bubble,
        Radar,
        Stock,
    }
}
