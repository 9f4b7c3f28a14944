/*
 * Drives a Format Cells dialog for a differential format. It opens on the Font tab and tracks
 * which tab is current, so Clear and IsClearEnabled act only on that tab's settings. Each
 * overridden setter forwards to the base and then raises a change for IsClearEnabled, so bound
 * controls ask for it again; number format edits reach it through a handler watching
 * NumberSampleText. Border side toggles go through SetApplyBorder, which either writes the current
 * LineStyle and Color to a side or resets that side to None and an empty color. The temporary
 * IsNoBorder and IsOutline flags raised by SetNoBorders and SetOutlineBorders steer that choice.
 */
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Forms {
	#region ConditionalFormattingFormatCellsViewModel
	public class ConditionalFormattingFormatCellsViewModel : FormatCellsViewModelBase {
		/// <summary>
		/// Holds the selected tab as an int, which CurrentTabPage casts back to
		/// FormatCellsFormInitialTabPage; a value matching no handled tab makes Clear do nothing
		/// and IsClearEnabled false.
		/// </summary>
		int currentTabPageIndex;
		bool isUpdated;
		public ConditionalFormattingFormatCellsViewModel(ConditionalFormattingFormatCellsModel model)
			: base(model) {
			// Starts on the Font tab, matching InitialTabPage, so the first IsClearEnabled
			// reflects the font settings.
			this.currentTabPageIndex = (int)this.InitialTabPage;
			// Number format edits don't pass through this class's setters, so a change of the
			// sample text is the signal to re-evaluate IsClearEnabled.
			this.NumberFormatViewModel.PropertyChanged += OnNumberFormatViewModelPropertyChanged;
		}
		public DevExpress.XtraSpreadsheet.Model.MergedDifferentialFormat Format { get { return (DevExpress.XtraSpreadsheet.Model.MergedDifferentialFormat)this.SourceFormat; } }
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Font; } }
		public string FontDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.ConditionFormattingFormatCellsForm_FontDescription); } }
		public override DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview RangeType { get { return DevExpress.XtraSpreadsheet.Model.SelectedRangeTypeForBorderPreview.Cell; } }
		public int CurrentTabPageIndex {
			get { return currentTabPageIndex; }
			set {
				if (currentTabPageIndex == value)
					return;
				// A negative index such as -1 falls back to the Font tab. The equality check runs
				// before this mapping, so setting -1 while already on Font still raises both
				// notifications.
				currentTabPageIndex = value < 0 ? (int)this.InitialTabPage : value;
				this.OnPropertyChanged("CurrentTabPageIndex");
				// Whether Clear is available depends on the tab shown, so every tab switch must
				// refresh it.
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		FormatCellsFormInitialTabPage CurrentTabPage { get { return (FormatCellsFormInitialTabPage)currentTabPageIndex; } }
		public bool IsUpdated { get { return isUpdated; } set { isUpdated = value; } }
		public bool IsClearEnabled { get { return GetIsClearEnabled(); } }
		/// <summary>
		/// This and the following overrides keep the base behaviour and only add an IsClearEnabled
		/// notification, since each edit may change its answer.
		/// </summary>
		public override System.Nullable<System.Drawing.Color> FillBackColor {
			get {
				return base.FillBackColor;
			}
			set {
				base.FillBackColor = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Nullable<System.Drawing.Color> FillForeColor {
			get {
				return base.FillForeColor;
			}
			set {
				base.FillForeColor = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Nullable<DevExpress.Export.Xl.XlPatternType> PatternType {
			get {
				return base.PatternType;
			}
			set {
				base.PatternType = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Nullable<DevExpress.XtraSpreadsheet.Model.ModelFillType> FillType {
			get {
				return base.FillType;
			}
			set {
				base.FillType = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override string FontStyle {
			get {
				return base.FontStyle;
			}
			set {
				base.FontStyle = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Windows.Forms.CheckState StrikeThrough {
			get {
				return base.StrikeThrough;
			}
			set {
				base.StrikeThrough = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override string Underline {
			get {
				return base.Underline;
			}
			set {
				base.Underline = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Nullable<System.Drawing.Color> ColorFont {
			get {
				return base.ColorFont;
			}
			set {
				base.ColorFont = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override System.Drawing.Color Color {
			get {
				return base.Color;
			}
			set {
				base.Color = value; 
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle LineStyle {
			get {
				return base.LineStyle;
			}
			set {
				base.LineStyle = value;
				this.OnPropertyChanged("IsClearEnabled");
			}
		}
		/// <summary>
		/// A side counts as applied when its style is set and not None.
		/// </summary>
		public override bool ApplyLeftBorder {
			get {
				return BorderApplied(LeftLineStyle);
			}
			set {
				// The requested value only decides whether to run. With no style on the side the
				// core always runs; otherwise it runs only when the requested state differs, and
				// SetApplyBorder then picks set or reset from the current pen, not from the value.
				if (!LeftLineStyle.HasValue || this.ApplyLeftBorder != value)
					this.ApplyLeftBorderCore();
			}
		}
		void ApplyLeftBorderCore() {
			SetApplyBorder("ApplyLeftBorder", this.LeftLineStyle, this.LeftColor, SetBorderLeftLineStyle, SetBorderLeftColor);
		}
		public override bool ApplyRightBorder {
			get {
				return BorderApplied(RightLineStyle);
			}
			set {
				if (!RightLineStyle.HasValue || this.ApplyRightBorder != value)
					this.ApplyRightBorderCore();
				}
		}
		void ApplyRightBorderCore() {
			SetApplyBorder("ApplyRightBorder", this.RightLineStyle, this.RightColor, SetBorderRightLineStyle, SetBorderRightColor);
		}
		public override bool ApplyTopBorder {
			get {
				return BorderApplied(TopLineStyle);
			}
			set {
				if (!TopLineStyle.HasValue || this.ApplyTopBorder != value)
					this.ApplyTopBorderCore();
			}
		}
		void ApplyTopBorderCore() {
			SetApplyBorder("ApplyTopBorder", this.TopLineStyle, this.TopColor, SetBorderTopLineStyle, SetBorderTopColor);
		}
		public override bool ApplyBottomBorder {
			get {
				return BorderApplied(BottomLineStyle);
			}
			set {
				if (!BottomLineStyle.HasValue || this.ApplyBottomBorder != value)
					this.ApplyBottomBorderCore();
			}
		}
		void ApplyBottomBorderCore() {
			SetApplyBorder("ApplyBottomBorder", this.BottomLineStyle, this.BottomColor, SetBorderBottomLineStyle, SetBorderBottomColor);
		}
		void OnNumberFormatViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName == "NumberSampleText")
				this.OnPropertyChanged("IsClearEnabled");
		}
		/// <summary>
		/// On the Border tab, Clear is also enabled when the pen differs from Thin with
		/// SkinForeColor, the values ClearBorders restores. For example, choosing a dashed pen with
		/// no side applied still enables Clear.
		/// </summary>
		bool GetIsClearEnabled() {
			switch (CurrentTabPage) {
				case FormatCellsFormInitialTabPage.Number:
					return this.NumberFormatViewModel.NumberCategory != FormatNumberCategory.None;
				case FormatCellsFormInitialTabPage.Font:
					return !this.Format.IsFontDefault;
				case FormatCellsFormInitialTabPage.Border:
					return !this.Format.IsBorderDefault || LineStyle != XlBorderLineStyle.Thin || this.Color != this.SkinForeColor;
				case FormatCellsFormInitialTabPage.Fill:
					return !this.Format.IsFillDefault;
				default:
					return false;
			}
		}
		/// <summary>
		/// Null and None both mean the side is not drawn.
		/// </summary>
		bool BorderApplied(XlBorderLineStyle? style) { return style.HasValue && style.Value != XlBorderLineStyle.None; }
		/// <summary>
		/// Exactly one branch always runs, because every case failing CheckSetBorder satisfies
		/// CheckResetBorder. For example, with a side drawn Thin and black and the pen Thin and
		/// black, the side is reset; with the pen Dashed, the side is redrawn Dashed.
		/// </summary>
		void SetApplyBorder(string propertyApplyName, XlBorderLineStyle? style, System.Drawing.Color color, System.Action<XlBorderLineStyle?> setBorderLineStyle, System.Action<System.Drawing.Color> setBorderColor) {
			if (CheckSetBorder(style, color)) {
				setBorderLineStyle(LineStyle);
				setBorderColor(Color);
			}
			else if (CheckResetBorder(style, color)) {
				setBorderLineStyle(XlBorderLineStyle.None); 
				setBorderColor(DevExpress.Utils.DXColor.Empty);
			}
			this.OnPropertyChanged(propertyApplyName);
			this.OnPropertyChanged("IsClearEnabled");
		}
		bool CheckSetBorder(XlBorderLineStyle? style, System.Drawing.Color color) {
			// IsOutline forces a write even when the side already matches, so outlining draws
			// every side instead of toggling matching ones off.
			return !IsNoBorder && this.LineStyle != XlBorderLineStyle.None && (IsOutline || this.LineStyle != style || this.Color != color);
		}
		bool CheckResetBorder(XlBorderLineStyle? style, System.Drawing.Color color) {
			// IsNoBorder wins here and blocks CheckSetBorder, so SetNoBorders clears each side it
			// reaches regardless of the pen.
			return IsNoBorder || this.LineStyle == XlBorderLineStyle.None || (this.LineStyle == style && this.Color == color);
		}
		/// <summary>
		/// Picks the pen shown on open from the first applied side, in the order left, top, bottom,
		/// right, and otherwise uses Thin with SkinForeColor. The Value reads happen only when a
		/// style is present, because each Apply getter requires one.
		/// </summary>
		protected override void InitializeBorderStyle() {
			if (this.ApplyLeftBorder)
				SetActiveBorder(this.LeftLineStyle.Value, this.LeftColor);
			else if (this.ApplyTopBorder)
				SetActiveBorder(this.TopLineStyle.Value, this.TopColor);
			else if(this.ApplyBottomBorder)
				SetActiveBorder(this.BottomLineStyle.Value, this.BottomColor);
			else if (this.ApplyRightBorder)
				SetActiveBorder(this.RightLineStyle.Value, this.RightColor);
			else
				SetActiveBorder(XlBorderLineStyle.Thin , SkinForeColor);
		}
		/// <summary>
		/// Drawn sides have Apply true, so setting false always reaches the core, which resets them
		/// while IsNoBorder is raised. The flag is lowered afterwards so later single-side toggles
		/// behave normally.
		/// </summary>
		public void SetNoBorders() {
			IsNoBorder = true;
			this.ApplyLeftBorder = false;
			this.ApplyRightBorder = false;
			this.ApplyTopBorder = false;
			this.ApplyBottomBorder = false;
			IsNoBorder = false;
		}
		/// <summary>
		/// Calls the core methods directly, skipping the setters' check, so every side is written
		/// with the current pen, or reset when the pen is None.
		/// </summary>
		public void SetOutlineBorders() {
			IsOutline = true;
			this.ApplyLeftBorderCore();
			this.ApplyRightBorderCore();
			this.ApplyTopBorderCore();
			this.ApplyBottomBorderCore();
			IsOutline = false;
		}
		/// <summary>
		/// Changing the fill type alters the fill that IsClearEnabled tests on the Fill tab.
		/// </summary>
		protected override void ChangeFillTypeToPattern() {
			base.ChangeFillTypeToPattern();
			this.OnPropertyChanged("IsClearEnabled");
		}
		protected override void ChangeFillTypeToGradient() {
			base.ChangeFillTypeToGradient();
			this.OnPropertyChanged("IsClearEnabled");
		}
		/// <summary>
		/// Resets only the tab currently shown; edits on other tabs are kept.
		/// </summary>
		public void Clear() {
			switch (CurrentTabPage) {
				case FormatCellsFormInitialTabPage.Number:
					// A category of None is exactly what makes IsClearEnabled false on the Number
					// tab.
					this.NumberFormatViewModel.NumberCategory = FormatNumberCategory.None;
					break;
				case FormatCellsFormInitialTabPage.Font:
					ClearFont();
					break;
				case FormatCellsFormInitialTabPage.Border:
					ClearBorders();
					break;
				case FormatCellsFormInitialTabPage.Fill:
					ClearFill();
					break;
				default:
					break;
			}
		}
		void ClearFont() {
			// Each assignment goes through an override, so IsClearEnabled is notified once per
			// property.
			this.Underline = null;
			this.FontStyle = null;
			this.ColorFont = null;
			this.StrikeThrough = System.Windows.Forms.CheckState.Indeterminate;
		}
		void ClearBorders() {
			// Sides are cleared directly rather than through the Apply setters, so the Apply
			// notifications are raised by hand below; the pen returns to Thin with SkinForeColor.
			this.IsOutline = false;
			this.LeftLineStyle = null;
			this.RightLineStyle = null;
			this.TopLineStyle = null;
			this.BottomLineStyle = null;
			this.LeftColor = System.Drawing.Color.Empty;
			this.RightColor = System.Drawing.Color.Empty;
			this.TopColor = System.Drawing.Color.Empty;
			this.BottomColor = System.Drawing.Color.Empty;
			this.LineStyle = XlBorderLineStyle.Thin;
			this.Color = this.SkinForeColor;
			this.OnPropertyChanged("ApplyLeftBorder");
			this.OnPropertyChanged("ApplyRightBorder");
			this.OnPropertyChanged("ApplyTopBorder");
			this.OnPropertyChanged("ApplyBottomBorder"); 
			this.OnPropertyChanged("IsClearEnabled");
		}
		void ClearFill() {
			// Writes Fill members directly, bypassing the overridden setters, so the three change
			// notifications are raised explicitly; ChangeFillTypeToPattern adds the IsClearEnabled
			// one.
			this.Fill.ForeColor = DevExpress.Utils.DXColor.Empty;
			this.Fill.BackColor = DevExpress.Utils.DXColor.Empty;
			this.Fill.PatternType = XlPatternType.None;
			this.ChangeFillTypeToPattern();
			this.OnPropertyChanged("FillForeColor");
			this.OnPropertyChanged("FillBackColor");
			this.OnPropertyChanged("PatternType");
		}
	}
	#endregion
}
