/*
 * Turns a sparkline's value cells and argument cells into an ordered list of points. First the
 * values are grouped by numeric argument in a dictionary, while the smallest and largest arguments
 * are tracked. Then the arguments are sorted and each group is emitted through three strategies
 * picked from the group settings: how points are added, how an argument is transformed, and how
 * one group becomes points. For lines that is every value; for columns and stacked it is up to
 * four extreme values. The grouping must run first, because the right-to-left transform reads
 * minArg and maxArg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
	public class SparklineExtendedDataCalculator : SparklineDataCalculatorBase {
		/// <summary>
		/// Maps each numeric argument to its values in reading order; a repeated argument collects
		/// several values.
		/// </summary>
		readonly Dictionary<double, List<double>> uniqueArgValues;
		/// <summary>
		/// minArg and maxArg stay NaN until the first numeric argument is seen; they are read only
		/// by the right-to-left mirror.
		/// </summary>
		double minArg;
		double maxArg;
		delegate void PopulateData(double argument, List<double> values, Action<SparklinePoint> add, bool isFirstOrLast);
		public SparklineExtendedDataCalculator(SparklineGroup sparklineGroup, CellRangeBase sourceDataRange)
			: base(sparklineGroup, sourceDataRange) {
			uniqueArgValues = new Dictionary<double, List<double>>();
			minArg = Double.NaN;
			maxArg = Double.NaN;
		}
		protected override SparklineExtendedData CreateExtendedData() {
			PopulateUniqueArgValues();
			var data = new List<SparklinePoint>();
			Action<SparklinePoint> add = GetAddStategy(data);
			Func<double, double> convert = GetConvertStrategy();
			PopulateData populateData = GetPopulateDataStratgy();
			List<double> argumentKeys = new List<double>(uniqueArgValues.Keys);
			argumentKeys.Sort();
			int argumentCount = argumentKeys.Count;
			for (int i = 0; i < argumentCount; i++) {
				double argument = argumentKeys[i];
				List<double> values = uniqueArgValues[argument];
				bool isFirstOrLast = i == 0 || i == argumentCount - 1;
				// When blanks are shown as a span, argument groups holding only NaN values are
				// dropped, except the first and last, which keep one NaN point. Arguments are
				// floored before conversion, so fractional arguments are plotted at their integer
				// part.
				if (!DisplayBlanksAsSpan || HasNonBlankValues(values, isFirstOrLast))
					populateData(convert(Math.Floor(argument)), values, add, isFirstOrLast);
      }
			return new SparklineExtendedData(data);
    }
		void PopulateUniqueArgValues() {
			bool showHidden = Group.ShowHidden;
			int hidingSkipIndex = 0;
			double lastUniqueArg = Double.NaN;
			IEnumerator<ICellBase> valueCells = GetValueCellsEnumerator(true, false);
			IEnumerator<ICellBase> argumentCells = GetArgumentCellsEnumerator();
			while (valueCells.MoveNext()) {
				ICellBase valueCell = valueCells.Current;
				double valueNumeric = GetCellValue(valueCell);
				// UpdateMinMax runs before the visibility check, so hidden values are passed to it
				// too.
				UpdateMinMax(valueNumeric);
				// A skipped hidden value still advances the argument enumerator so both ranges
				// stay aligned, and it is counted in hidingSkipIndex.
				if (!showHidden && !CurrentCellIsVisible) {
					argumentCells.MoveNext();
					hidingSkipIndex++;
					continue;
				}
				if (argumentCells.MoveNext()) {
					lastUniqueArg = GetArgumentCellValue(argumentCells.Current);
					// A missing or non-numeric argument drops this value.
					if (Double.IsNaN(lastUniqueArg) || (!showHidden && !CurrentCellIsVisible))
						continue;
					minArg = Double.IsNaN(minArg) ? lastUniqueArg : Math.Min(minArg, lastUniqueArg);
					maxArg = Double.IsNaN(maxArg) ? lastUniqueArg : Math.Max(maxArg, lastUniqueArg);
					if (uniqueArgValues.ContainsKey(lastUniqueArg))
						uniqueArgValues[lastUniqueArg].Add(valueNumeric);
					else
						uniqueArgValues.Add(lastUniqueArg, new List<double> { valueNumeric });
				}
				else {
					// Once the argument cells run out, a value is attached to the last argument
					// only while earlier hidden skips remain, one value per skip.
					if (hidingSkipIndex <= 0 || Double.IsNaN(lastUniqueArg))
						continue;
					uniqueArgValues[lastUniqueArg].Add(valueNumeric);
					hidingSkipIndex--;
				}
			}
		}
		/// <summary>
		/// Right-to-left inserts each point at the front, so the sorted arguments come out in
		/// reverse.
		/// </summary>
		Action<SparklinePoint> GetAddStategy(List<SparklinePoint> data) {
			if(Group.RightToLeft)
				return (point) => data.Insert(0, point);
			return (point) => data.Add(point);
    }
		double GetArgumentCellValue(ICellBase cell) {
			if(cell == null || !cell.Value.IsNumeric) return Double.NaN;
			return cell.Value.NumericValue;
		}
		bool HasNonBlankValues(List<double> argumentValues, bool isFirstOrLastArg) {
			// NaN values are removed from the list in place, so populateData later sees only the
			// remaining values.
			argumentValues.RemoveAll(val => Double.IsNaN(val));
			bool res = argumentValues.Count > 0;
			if(!res && isFirstOrLastArg) {
				argumentValues.Add(Double.NaN);
				return true;
			}
			return res;
		}
		Func<double, double> GetConvertStrategy()
		{
			if (Group.RightToLeft)
			{
				// Mirrors arguments around middlePoint: with min 1 and max 9, middlePoint is 5, so
				// 1 maps to 9, 9 maps to 1 and 5 stays.
				double middlePoint = (maxArg - minArg) / 2 + 1;
				return (arg) => arg == middlePoint
					? middlePoint
					: 2 * middlePoint - arg;
			}
			return (arg) => arg;
		}
		PopulateData GetPopulateDataStratgy() {
			SparklineGroupType groupType = Group.Type;
			switch(groupType) {
				case SparklineGroupType.Line:
					return PopulateDataForLineSparkline;
				case SparklineGroupType.Column:
				case SparklineGroupType.Stacked:
					return PopulateDataForBarSparkline;
				default:
					throw new ArgumentException("Unknown sparkline type" + groupType.ToString());
			}
		}
		void PopulateDataForLineSparkline(double argument, List<double> values, Action<SparklinePoint> add, bool isFirstOrLast)
		{
			foreach (var value in values)
				add(new SparklinePoint(argument, value));
		}
		/// <summary>
		/// Each argument yields at most four points: the smallest negative and the next one, plus
		/// the largest positive and, for the first or last argument only, the previous positive. If
		/// the values are all zero or blank, a single zero point is added.
		/// </summary>
		void PopulateDataForBarSparkline(double argument, List<double> values, Action<SparklinePoint> add, bool isFirstOrLast) {
			var dataPoints = new DataBarPoints(values, isFirstOrLast);
			if (!dataPoints.HasNonZeroValues) {
				add(new SparklinePoint(argument, 0));
				return;
			}
			// Because right-to-left prepends, this order keeps each pair in the same order as
			// left-to-right but puts the positive pair ahead of the negative pair.
			if(Group.RightToLeft) {
				AddDataBarPoint(argument, dataPoints.NextToMinNegative, add);
				AddDataBarPoint(argument, dataPoints.MinNegative, add);
				AddDataBarPoint(argument, dataPoints.PrevToMaxPositive, add);
				AddDataBarPoint(argument, dataPoints.MaxPositive, add);
			}
			else {
				AddDataBarPoint(argument, dataPoints.MinNegative, add);
				AddDataBarPoint(argument, dataPoints.NextToMinNegative, add);
				AddDataBarPoint(argument, dataPoints.MaxPositive, add);
				AddDataBarPoint(argument, dataPoints.PrevToMaxPositive, add);
			}
		}
		void AddDataBarPoint(double argument, double? value, Action<SparklinePoint> add) {
			if(value.HasValue)
				add(new SparklinePoint(argument, value.Value));
		}
		struct DataBarPoints {
			public DataBarPoints(List<double> values, bool isFirstOrLast)
				: this() {
				Calculate(values, isFirstOrLast);
			}
			public double? MaxPositive { get; private set; }
			public double? PrevToMaxPositive { get; private set; }
			public double? NextToMinNegative { get; private set; }
			public double? MinNegative { get; private set; }
			public bool HasNonZeroValues { get { return MaxPositive.HasValue || PrevToMaxPositive.HasValue || NextToMinNegative.HasValue || MinNegative.HasValue; } }
			void Calculate(List<double> values, bool isFirstOrLast) {
				foreach (var value in values)
					if (value > 0) ProcessPositiveValue(value, isFirstOrLast);
					else if (value < 0)
						ProcessNegativeValue(value);
			}
			/// <summary>
			/// Example for a first or last argument with values 3, 7, 5: Max becomes 3, then 7 with
			/// Prev 3, then Prev becomes 5. A value equal to the current max changes nothing.
			/// </summary>
			void ProcessPositiveValue(double value, bool isFirstOrLast) {
				if (!MaxPositive.HasValue) {
					MaxPositive = value;
					return;
				}
				double maxPositive = MaxPositive.Value;
				if (value > maxPositive) {
					MaxPositive = value;
					if (isFirstOrLast)
						PrevToMaxPositive = maxPositive;
					return;
				}
				if (value < maxPositive && isFirstOrLast)
					PrevToMaxPositive = PrevToMaxPositive.HasValue
						? Math.Max(PrevToMaxPositive.Value, value)
						: value;
			}
			void ProcessNegativeValue(double value) {
				if(!MinNegative.HasValue) {
					MinNegative = value;
					return;
				}
				double minNegative = MinNegative.Value;
				// A new minimum demotes the old minimum to NextToMinNegative; a larger value keeps
				// the smallest such one, so -5, -2, -3 give Min -5 and Next -3.
				if(value < minNegative) {
					MinNegative = value;
					NextToMinNegative = minNegative;
					return;
				}
				if (value > minNegative)
					NextToMinNegative = NextToMinNegative.HasValue
						? Math.Min(NextToMinNegative.Value, value)
						: value;
			}
		}
	}
}
