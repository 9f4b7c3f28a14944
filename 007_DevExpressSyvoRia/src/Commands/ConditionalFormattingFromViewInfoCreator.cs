namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingFromViewInfoCreator
	/// <summary>
	/// Builds one model rule from a dialog view info by double dispatch: the view info calls back
	/// the matching Visit overload, which stores the rule in result.
	/// </summary>
	public class ConditionalFormattingFromViewInfoCreator : DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfoVisitor {
		readonly DevExpress.SyvoRia.Model.Worksheet sheet;
		DevExpress.SyvoRia.Model.ConditionalFormatting result;
		public ConditionalFormattingFromViewInfoCreator(DevExpress.SyvoRia.Model.Worksheet sheet) {
			this.sheet = sheet;
		}
		/// <summary>
		/// Each Visit overload assigns result, so after Visit returns it holds the rule for this
		/// view info; the priority is applied afterwards, on the finished rule.
		/// </summary>
		public DevExpress.SyvoRia.Model.ConditionalFormatting Create(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo viewInfo, int priority) {
			viewInfo.Visit(this);
			result.SetPriorityCore(priority);
			return result;
		}
		#region Properties
		DevExpress.SyvoRia.Model.DocumentCache Cache { get { return sheet.Workbook.Cache; } }
		#endregion
		DevExpress.SyvoRia.Model.CellRangeBase GetRange(DevExpress.SyvoRia.Forms.IConditionalFormattingViewInfo viewInfo) {
			return viewInfo.GetRange(sheet);
		}
		#region CFObjects
		DevExpress.SyvoRia.Model.ConditionalFormattingValueObject CreateValue(DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue infoValue) {
			// Converts the typed value to invariant-culture text before it reaches the model, so
			// the stored rule does not depend on the user's locale.
			string text = CFValueToInvartiantCultureConverter.Convert(infoValue.Value, infoValue.ValueType, sheet);
			return new DevExpress.SyvoRia.Model.ConditionalFormattingValueObject(sheet, infoValue.ValueType, text, infoValue.IsGreaterOrEqual);
		}
		#endregion		
		#region CFInfo
		int GetColorIndex(System.Drawing.Color color) {
			// Returns the index of the color in the workbook color cache, adding it if absent;
			// rules store this index, not the color.
			return Cache.ColorModelInfoCache.GetItemIndex(DevExpress.Office.Model.ColorModelInfo.Create(color));
		}
		int GetConditionalFormattingInfoIndex(DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase viewInfo) {
			DevExpress.SyvoRia.Model.ConditionalFormattingInfo info = new DevExpress.SyvoRia.Model.ConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			// The info is interned: equal settings share one cache index instead of each rule
			// owning its own instance.
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		void SetupConditionalFormattingInfo(DevExpress.SyvoRia.Model.ConditionalFormattingInfo info, DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoBase viewInfo) {
			info.StopIfTrue = viewInfo.StopIfTrue;
			info.IsPivot = viewInfo.IsPivot;
		}
		#endregion
		#region IConditionalFormattingViewInfoVisitor members
		public void Visit(DevExpress.SyvoRia.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			result = CreateIconSetCF(viewInfo);
		}
		#region IconsetCF
		DevExpress.SyvoRia.Model.IconSetConditionalFormatting CreateIconSetCF(DevExpress.SyvoRia.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			// The icon set decides how many threshold points and custom icons are read, so
			// viewInfo.Values and CustomIcons must hold at least that many entries.
			int iconCount = DevExpress.SyvoRia.Model.IconSetConditionalFormatting.expectedPointsNumberTable[viewInfo.IconSet];
			DevExpress.SyvoRia.Model.ConditionalFormattingValueObject[] points = PrepareIconSetPoints(viewInfo, iconCount);
			DevExpress.SyvoRia.Model.IconSetConditionalFormatting cf = new DevExpress.SyvoRia.Model.IconSetConditionalFormatting(sheet, GetRange(viewInfo), viewInfo.IconSet, points);
			cf.ConditionalFormattingIndex = GetIconSetInfoIndex(viewInfo, iconCount);
			return cf;
		}
		int GetIconSetInfoIndex(DevExpress.SyvoRia.Forms.IconSetConditionalFormattingViewInfo viewInfo, int iconCount) {
			DevExpress.SyvoRia.Model.IconSetConditionalFormattingInfo info = new DevExpress.SyvoRia.Model.IconSetConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			info.ShowValue = !viewInfo.ShowIconOnly;
			info.CustomIconSet = viewInfo.IsCustom;
			info.IconSet = viewInfo.IconSet;
			// A custom icon set takes its icons one by one, so the reverse-order flag is applied
			// only to a built-in set.
			if (viewInfo.IsCustom)
				info.SetCustomIcons(PrepareCustomIcons(iconCount, viewInfo));
			else {
				info.Reversed = viewInfo.ReverseIconOrder;
			}
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		DevExpress.SyvoRia.Model.ConditionalFormattingValueObject[] PrepareIconSetPoints(DevExpress.SyvoRia.Forms.IconSetConditionalFormattingViewInfo viewInfo, int iconCount) {
			DevExpress.SyvoRia.Model.ConditionalFormattingValueObject[] result = new DevExpress.SyvoRia.Model.ConditionalFormattingValueObject[iconCount];
			// One value object per icon, in the order given by the view info; the index of a point
			// pairs it with the icon at that index.
			for (int i = 0; i < iconCount; i++)
				result[i] = CreateValue(viewInfo.Values[i]);
			return result;
		}
		DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon[] PrepareCustomIcons(int iconCount, DevExpress.SyvoRia.Forms.IconSetConditionalFormattingViewInfo viewInfo) {
			DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon[] result = new DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon[iconCount];
			for (int i = 0; i < iconCount; i++) {
				DevExpress.SyvoRia.Forms.CustomIconViewInfo info = viewInfo.CustomIcons[i];
				result[i] = new DevExpress.SyvoRia.Model.ConditionalFormattingCustomIcon(info.IconSet, info.IconIndex);
			}
			return result;
		}
		#endregion
		public void Visit(DevExpress.SyvoRia.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			result = CreateDataBarCF(viewInfo);
		}
		#region DatabarCF
		DevExpress.SyvoRia.Model.DataBarConditionalFormatting CreateDataBarCF(DevExpress.SyvoRia.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			// The low and high bounds and the fill color go to the constructor; the remaining
			// colors are stored as cache indices afterwards.
			DevExpress.SyvoRia.Model.DataBarConditionalFormatting cf = new DevExpress.SyvoRia.Model.DataBarConditionalFormatting(sheet, GetRange(viewInfo), CreateValue(viewInfo.LowBound), CreateValue(viewInfo.HighBound), viewInfo.FillColor);
			cf.AxisColorIndex = GetColorIndex(viewInfo.AxisColor);
			cf.BorderColorIndex = GetColorIndex(viewInfo.BorderColor);
			cf.NegativeValueBorderColorIndex = GetColorIndex(viewInfo.NegativeValueBorderColor);
			cf.NegativeValueColorIndex = GetColorIndex(viewInfo.NegativeValueFillColor);
			cf.ConditionalFormattingIndex = GetDataBarInfoIndex(viewInfo);
			return cf;
		}
		int GetDataBarInfoIndex(DevExpress.SyvoRia.Forms.DataBarConditionalFormattingViewInfo viewInfo) {
			DevExpress.SyvoRia.Model.DataBarConditionalFormattingInfo info = new DevExpress.SyvoRia.Model.DataBarConditionalFormattingInfo();
			SetupConditionalFormattingInfo(info, viewInfo);
			info.AxisPosition = viewInfo.AxisPosition;
			info.Direction = viewInfo.DataBarDirection;
			info.ShowValue = !viewInfo.ShowBarOnly;
			info.GradientFill = viewInfo.GradientFill;
			// Bar length limits are fixed at 0 and 100 here; the dialog offers no setting for
			// them.
			info.MinWidth = 0;
			info.MaxWidth = 100;
			return Cache.ConditionalFormattingInfoCache.GetItemIndex(info);
		}
		#endregion
		public void Visit(DevExpress.SyvoRia.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			result = CreateColorScaleCF(viewInfo);
		}
		#region ColorScaleCF
		DevExpress.SyvoRia.Model.ColorScaleConditionalFormatting CreateColorScaleCF(DevExpress.SyvoRia.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			DevExpress.SyvoRia.Model.ColorScalePointData[] points = CreatePointsData(viewInfo);
			DevExpress.SyvoRia.Model.ColorScaleConditionalFormatting cf = new DevExpress.SyvoRia.Model.ColorScaleConditionalFormatting(sheet, GetRange(viewInfo), points);
			cf.ConditionalFormattingIndex = GetConditionalFormattingInfoIndex(viewInfo);
			return cf;
		}
		DevExpress.SyvoRia.Model.ColorScalePointData[] CreatePointsData(DevExpress.SyvoRia.Forms.ColorScaleConditionalFormattingViewInfo viewInfo) {
			DevExpress.SyvoRia.Model.ColorScalePointData low = CreatePointData(viewInfo.LowPoint, viewInfo.LowPointColor);
			DevExpress.SyvoRia.Model.ColorScalePointData high = CreatePointData(viewInfo.HighPoint, viewInfo.HighPointColor);
			// A two-color scale returns {low, high} and a three-color scale returns {low, middle,
			// high}; the middle point is read only in the second case.
			if (!viewInfo.Is3ColorScale)
				return new DevExpress.SyvoRia.Model.ColorScalePointData[] { low, high };
			else {
				DevExpress.SyvoRia.Model.ColorScalePointData middle = CreatePointData(viewInfo.MiddlePoint, viewInfo.MiddlePointColor);
				return new DevExpress.SyvoRia.Model.ColorScalePointData[] { low, middle, high };
			}
		}
		DevExpress.SyvoRia.Model.ColorScalePointData CreatePointData(DevExpress.SyvoRia.Forms.ConditionalFormattingViewInfoValue value, System.Drawing.Color color) {
			return new DevExpress.SyvoRia.Model.ColorScalePointData(CreateValue(value), color);
		}
		#endregion
		#region FormulaCF
		public void Visit(DevExpress.SyvoRia.Forms.RankFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetRank(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Rank);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.SpecialFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetSpecial(sheet, GetRange(viewInfo), viewInfo.Condition);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.AverageFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetAverage(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.StdDev);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.TimePeriodFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetTime(sheet, GetRange(viewInfo), viewInfo.TimePeriod);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.TextFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetText(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.ExpressionFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetExpression(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value);
			SetupFormulaCF(viewInfo);
		}
		public void Visit(DevExpress.SyvoRia.Forms.RangeFormulaConditionalFormattingViewInfo viewInfo) {
			result = DevExpress.SyvoRia.Model.FormulaConditionalFormattingFactory.GetRange(sheet, GetRange(viewInfo), viewInfo.Condition, viewInfo.Value1, viewInfo.Value2);
			SetupFormulaCF(viewInfo);
		}
		/// <summary>
		/// Shared tail of every formula-based Visit: it must run after result is assigned, because
		/// it writes into result.
		/// </summary>
		void SetupFormulaCF(DevExpress.SyvoRia.Forms.FormulaConditionalFormattingViewInfoBase viewInfo) {
			DevExpress.SyvoRia.Model.MergedDifferentialFormat df = viewInfo.Format;
			// A null format becomes index 0; otherwise the format is registered with the workbook
			// and its index is used.
			int dfIndex = df == null ? 0 : DevExpress.SyvoRia.Model.DifferentialFormatBuilder.CreateFormat(sheet.Workbook, df);
			result.DifferentialFormatIndex = dfIndex;
			result.ConditionalFormattingIndex = GetConditionalFormattingInfoIndex(viewInfo);
		}
		#endregion
		#endregion
	}
	#endregion
}
