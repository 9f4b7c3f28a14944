/*
 * Adds a data series to a chart view, or switches whether series run along rows or columns.
 * InsertSeriesCommandBase holds the chart and supplies ValidateRange, which both commands use to
 * accept only a single row or column range that is not a union. InsertSeriesCommand runs
 * ChangeAllSeriesOrdersCommand before appending a new series built from the given arguments,
 * values and name, then refreshes the chart's data references. ChangeSeriesDirectionCommand
 * derives the direction from the width of a range.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.Commands;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region InsertSeriesCommandBase (abstract class)
	public abstract class InsertSeriesCommandBase : ErrorHandledWorksheetCommand {
		#region Fields
		readonly IChart chart;
		#endregion
		protected InsertSeriesCommandBase(IErrorHandler errorHandler, IChart chart) : base(chart.DocumentModel, errorHandler) {
			Guard.ArgumentNotNull(chart, "chart");
			this.chart = chart;
		}
		#region Properties
		protected IChart Chart { get { return chart; } }
		protected ChartViewCollection Views { get { return chart.Views; } }
		#endregion		
		/// <summary>
		/// Returns null on success. A null range, or one wider and taller than one cell, fails as
		/// an invalid reference; for example, 5x1, 1x5 and 1x1 pass while 2x3 fails.
		/// </summary>
		protected IModelErrorInfo ValidateRange(CellRangeBase range) {
			if (range == null)
				return new ModelErrorInfo(ModelErrorType.InvalidReference);
			if (range.RangeType == CellRangeType.UnionRange)
				return new ModelErrorInfo(ModelErrorType.UnionRangeNotAllowed);
			if (range.Width != 1 && range.Height != 1)
				return new ModelErrorInfo(ModelErrorType.InvalidReference);
			return null;
		}
	}
	#endregion
	#region InsertSeriesCommand
	public class InsertSeriesCommand : InsertSeriesCommandBase {
		#region Fields
		readonly IChartView view;
		readonly IDataReference arguments;
		readonly IDataReference values;
		readonly IChartText seriesName;
		#endregion
		public InsertSeriesCommand(IErrorHandler errorHandler, IChartView view, IDataReference arguments, IDataReference values, IChartText seriesName)
			: base(errorHandler, view.Parent) {
			Guard.ArgumentNotNull(arguments, "arguments");
			Guard.ArgumentNotNull(arguments, "values");
			this.view = view;
			this.arguments = arguments;
			this.values = values;
			this.seriesName = seriesName;
		}
		#region Execution
		protected internal override void ExecuteCore() {
			// A parent that is not a concrete Chart still gets its series, only without the update
			// bracket and the data reference refresh.
			Chart chart = Chart as Chart;
			if (chart != null)
				chart.BeginUpdate();
			try {
				ChangeAllSeriesOrdersCommand.Execute(ErrorHandler, view.Parent);
				view.Series.Add(CreateSeries());
			}
			finally {
				if (chart != null) {
					chart.EndUpdate();
					// Data references are refreshed after EndUpdate, whether the insertion
					// succeeded or threw.
					chart.UpdateDataReferences();
				}
			}
		}
		#endregion
		protected internal override bool Validate() {
			if (!view.IsContained)
				return false;
			// Only a ChartDataReference whose cached value is a cell range gets the range check;
			// other values pass, and a view not contained in a chart fails without an error.
			ChartDataReference valuesDataReference = values as ChartDataReference;
			if (valuesDataReference == null)
				return true;
			VariantValue value = valuesDataReference.CachedValue;
			if (!value.IsCellRange)
				return true;
			return HandleError(ValidateRange(value.CellRangeValue));
		}
		ISeries CreateSeries() {
			// The count covers all views of the chart, not just this one. With two existing series
			// whose indexes are 0 and 4, the new series gets Index 5 and Order 2; the argument
			// axis is checked only for the first series.
			int seriesCount = Views.GetSeriesCount();
			if (seriesCount == 0)
				ChartAxisHelper.CheckArgumentAxis(view, arguments);
			ISeries series = view.CreateSeriesInstance();
			series.Index = Views.GetMaxSeriesIndex() + 1;
			series.Order = seriesCount;
			series.Arguments = arguments;
			series.Values = values;
			if (seriesName != null)
				series.Text = seriesName;
			return series;
		}
	}
	#endregion
	#region ChangeSeriesDirectionCommand
	public class ChangeSeriesDirectionCommand : InsertSeriesCommandBase {
		#region Fields
		readonly CellRangeBase cellRange;
		#endregion
		public ChangeSeriesDirectionCommand(IErrorHandler errorHandler, IChart chart, CellRangeBase cellRange)
			: base(errorHandler, chart) {
			Guard.ArgumentNotNull(cellRange, "cellRange");
			this.cellRange = cellRange;
		}
		protected internal override void ExecuteCore() {
			// A range one column wide, including a single cell, selects Columns; any other width
			// selects Rows.
			Chart.SeriesDirection = cellRange.Width == 1 ? ChartViewSeriesDirection.Columns : ChartViewSeriesDirection.Rows;
		}
		protected internal override void BeginExecute() {
		}
		protected internal override void EndExecute() {
		}
		protected internal override bool Validate() {
			// A chart without views is rejected without reporting an error.
			if (Views.Count == 0)
				return false;
			return HandleError(ValidateRange(cellRange));
		}
	}
	#endregion
}
