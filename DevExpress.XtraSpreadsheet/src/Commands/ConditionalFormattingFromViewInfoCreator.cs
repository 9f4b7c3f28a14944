/*
 * Builds a model conditional-formatting object for a worksheet from a form's view-info object,
 * using double dispatch. Create calls viewInfo.Visit(this), the matching Visit overload stores the
 * new object in the result field, and Create then sets its priority. Icon set, data bar and color
 * scale rules turn their view values into value objects and store their settings as an index into
 * the workbook's ConditionalFormattingInfoCache. Formula-based rules are built by
 * FormulaConditionalFormattingFactory and also get a differential format index. Colors other than
 * the data-bar fill and color-scale points are stored as indexes into the color model cache.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingFromViewInfoCreator
	public class ConditionalFormattingFromViewInfoCreator : DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfoVisitor {
		readonly DevExpress.XtraSpreadsheet.Model.Worksheet sheet;
		/// <summary>
		/// Written by whichever Visit overload runs and read back by Create. Each call overwrites
		/// it, so an instance holds one result at a time.
		/// </summary>
		DevExpress.XtraSpreadsheet.Model.ConditionalFormatting result;
		public ConditionalFormattingFromViewInfoCreator(DevExpress.XtraSpreadsheet.Model.Worksheet sheet) {
			this.sheet = sheet;
		}
		/// <summary>
		/// Priority is set after visiting, because result is only assigned inside the Visit
		/// overload that viewInfo dispatches to.
		/// </summary>
		public DevExpress.XtraSpreadsheet.Model.ConditionalFormatting Create(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo viewInfo, int priority) {
			viewInfo.Visit(this);
			result.SetPriorityCore(priority);
			return result;
		}
		#region Properties
		DevExpress.XtraSpreadsheet.Model.DocumentCache Cache { get { return sheet.Workbook.Cache; } }
		#endregion
		DevExpress.XtraSpreadsheet.Model.CellRangeBase GetRange(DevExpress.XtraSpreadsheet.Forms.IConditionalFormattingViewInfo viewInfo) {
			return viewInfo.GetRange(sheet);
		}
		#region CFObjects
		DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject CreateValue(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue infoValue) {
			// The view value is turned into text by CFValueToInvartiantCultureConverter, using its
			// value type and the sheet. The value object is then built from that text with the
			// same type and the greater-or-equal flag.
			string text = CFValueToInvartiantCultureConverter.Convert(infoValue.Value, infoValue.ValueType, sheet);
			return new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject(sheet, infoValue.ValueType, text, infoValue.IsGreaterOrEqual);
		}
		#endregion		
		#region CFInfo
		int GetColorIndex(System.Drawing.Color color) {
			// Colors are kept on the model as indexes into the workbook's color model cache, not
			// as Color values.
			return Cache.ColorModelInfoCache.GetItemIndex(DevExpress.Office.Model.ColorModelInfo.Create(color));
		}
		/// <summary>
		/// Used by color scale and formula rules, whose info needs only the common StopIfTrue and
		/// IsPivot flags.
		/// </summary>
		int GetConditionalFormattingInfoIndex(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase viewInfo) {
			DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo info = new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		/// <summary>
		/// Copies the flags shared by every info kind. The icon set and data bar info objects are
		/// passed in here too before their own fields are set.
		/// </summary>
		void SetupConditionalFormattingInfo(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingInfo info, DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoBase viewInfo) {
			info.StopIfTrue = viewInfo.StopIfTrue;
			info.IsPivot = viewInfo.IsPivot;
		}
		#endregion
		#region IConditionalFormattingViewInfoVisitor members
		public void Visit(DevExpress.XtraSpreadsheet.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			result = CreateIconSetCF(viewInfo);
		}
		#region IconsetCF
		DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting CreateIconSetCF(DevExpress.XtraSpreadsheet.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			// The point count comes from expectedPointsNumberTable keyed by the icon set. The same
			// count sizes both the threshold points and any custom icons, so viewInfo.Values and
			// viewInfo.CustomIcons are read at indexes 0 to iconCount - 1.
			int iconCount = DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting.expectedPointsNumberTable[viewInfo.IconSet];
			DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject[] points = PrepareIconSetPoints(viewInfo, iconCount);
			DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting cf = new DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting(sheet, GetRange(viewInfo), viewInfo.IconSet, points);
			cf.ConditionalFormattingIndex = GetIconSetInfoIndex(viewInfo, iconCount);
			return cf;
		}
		int GetIconSetInfoIndex(DevExpress.XtraSpreadsheet.Forms.IconSetConditionalFormattingViewInfo viewInfo, int iconCount) {
			DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormattingInfo info = new DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			// The model stores whether to show the value, which is the inverse of the view's
			// ShowIconOnly option.
			info.ShowValue = !viewInfo.ShowIconOnly;
			info.CustomIconSet = viewInfo.IsCustom;
			info.IconSet = viewInfo.IconSet;
			// Custom sets receive one icon per position. Reversed is set only for built-in sets,
			// so a custom set leaves it at the info object's default.
			if (viewInfo.IsCustom)
				info.SetCustomIcons(PrepareCustomIcons(iconCount, viewInfo));
			else {
				info.Reversed = viewInfo.ReverseIconOrder;
			}
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject[] PrepareIconSetPoints(DevExpress.XtraSpreadsheet.Forms.IconSetConditionalFormattingViewInfo viewInfo, int iconCount) {
			DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject[] result = new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject[iconCount];
			// One value object per icon, in the same order as viewInfo.Values.
			for (int i = 0; i < iconCount; i++)
				result[i] = CreateValue(viewInfo.Values[i]);
			return result;
		}
		DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon[] PrepareCustomIcons(int iconCount, DevExpress.XtraSpreadsheet.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon[] result = new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon[iconCount];
			for (int i = 0; i < iconCount; i++) {
				DevExpress.XtraSpreadsheet.Forms.CustomIconViewInfo info = viewInfo.CustomIcons[i];
				// Each custom icon is kept as a pair of its source icon set and the index of the
				// icon within that set.
				result[i] = new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon(info.IconSet, info.IconIndex);
			}
			return result;
		}
		#endregion
		public void Visit(DevExpress.XtraSpreadsheet.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			result = CreateDataBarCF(viewInfo);
		}
		#region DatabarCF
		DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting CreateDataBarCF(DevExpress.XtraSpreadsheet.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			// The low and high bounds become value objects, and the fill color is passed to the
			// constructor as a Color. Axis, border and negative-value colors are converted to
			// cache indexes afterwards.
			DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting cf = new DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting(sheet, GetRange(viewInfo), CreateValue(viewInfo.LowBound), CreateValue(viewInfo.HighBound), viewInfo.FillColor);
			cf.AxisColorIndex = GetColorIndex(viewInfo.AxisColor);
			cf.BorderColorIndex = GetColorIndex(viewInfo.BorderColor);
			cf.NegativeValueBorderColorIndex = GetColorIndex(viewInfo.NegativeValueBorderColor);
			cf.NegativeValueColorIndex = GetColorIndex(viewInfo.NegativeValueFillColor);
			cf.ConditionalFormattingIndex = GetDataBarInfoIndex(viewInfo);
			return cf;
		}
		int GetDataBarInfoIndex(DevExpress.XtraSpreadsheet.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormattingInfo info = new DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			info.AxisPosition = viewInfo.AxisPosition;
			info.Direction = viewInfo.DataBarDirection;
			// ShowValue is the inverse of the view's ShowBarOnly option.
			info.ShowValue = !viewInfo.ShowBarOnly;
			info.GradientFill = viewInfo.GradientFill;
			// Bar width limits are fixed at 0 and 100 rather than taken from the view info.
			info.MinWidth = 0;
			info.MaxWidth = 100;
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		#endregion
		public void Visit(DevExpress.XtraSpreadsheet.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			result = CreateColorScaleCF(viewInfo);
		}
		#region ColorScaleCF
		DevExpress.XtraSpreadsheet.Model.ColorScaleConditionalFormatting CreateColorScaleCF(DevExpress.XtraSpreadsheet.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			DevExpress.XtraSpreadsheet.Model.ColorScalePointData[] points = CreatePointsData(viewInfo);
			DevExpress.XtraSpreadsheet.Model.ColorScaleConditionalFormatting cf = new DevExpress.XtraSpreadsheet.Model.ColorScaleConditionalFormatting(sheet, GetRange(viewInfo), points);
			cf.ConditionalFormattingIndex = GetConditionalFormattingInfoIndex(viewInfo);
			return cf;
		}
		DevExpress.XtraSpreadsheet.Model.ColorScalePointData[] CreatePointsData(DevExpress.XtraSpreadsheet.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			DevExpress.XtraSpreadsheet.Model.ColorScalePointData low = CreatePointData(viewInfo.LowPoint, viewInfo.LowPointColor);
			DevExpress.XtraSpreadsheet.Model.ColorScalePointData high = CreatePointData(viewInfo.HighPoint, viewInfo.HighPointColor);
			// The array is ordered from low to high. A two-color scale gives {low, high}, while a
			// three-color scale inserts the middle point to give {low, middle, high}.
			if (!viewInfo.Is3ColorScale)
				return new DevExpress.XtraSpreadsheet.Model.ColorScalePointData[] { low, high };
			else {
				DevExpress.XtraSpreadsheet.Model.ColorScalePointData middle = CreatePointData(viewInfo.MiddlePoint, viewInfo.MiddlePointColor);
				return new DevExpress.XtraSpreadsheet.Model.ColorScalePointData[] { low, middle, high };
			}
		}
		DevExpress.XtraSpreadsheet.Model.ColorScalePointData CreatePointData(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewInfoValue value, System.Drawing.Color color) {
			return new DevExpress.XtraSpreadsheet.Model.ColorScalePointData(CreateValue(value), color);
		}
		#endregion
		#region FormulaCF
		/// <summary>
		/// Each formula-based overload lets the factory build the rule from its condition and
		/// parameters, then calls SetupFormulaCF. That call must come second, because it writes
		/// into result.
		/// </summary>
		public void Visit(DevExpress.XtraSpreadsheet.Forms.RankFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetRank(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Rank);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.SpecialFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetSpecial(sheet, GetRange(viewInfo), viewInfo.Condition);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.AverageFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetAverage(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.StdDev);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.TimePeriodFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetTime(sheet, GetRange(viewInfo), viewInfo.TimePeriod);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.TextFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetText(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.ExpressionFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetExpression(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.XtraSpreadsheet.Forms.RangeFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormattingFactory.GetRange(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value1, viewInfo.Value2);
			SetupFormulaCF(viewInfo);
		}
		void SetupFormulaCF(DevExpress.XtraSpreadsheet.Forms.FormulaConditionalFormattingViewInfoBase viewInfo) {
			DevExpress.XtraSpreadsheet.Model.MergedDifferentialFormat df = viewInfo.Format;
			// A null format maps to differential format index 0. Otherwise
			// DifferentialFormatBuilder.CreateFormat supplies the index for this workbook.
			int dfIndex = df == null ? 0 : DevExpress.XtraSpreadsheet.Model.DifferentialFormatBuilder.CreateFormat(sheet.Workbook, df);
			result.DifferentialFormatIndex = dfIndex;
			result.ConditionalFormattingIndex = GetConditionalFormattingInfoIndex(viewInfo);
		}
		#endregion
		#endregion
	}
	#endregion
}
