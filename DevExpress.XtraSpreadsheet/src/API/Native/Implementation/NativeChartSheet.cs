/*
 * Wraps a model chartsheet as the public ChartSheet object and forwards code name, visibility,
 * protection, tag and ordering calls to that model sheet. The constructor stores the model sheet,
 * marks the wrapper valid and builds the view, print-option, header/footer and chart wrappers over
 * parts of it. Invalidate marks the view, print-option and header/footer wrappers invalid and
 * drops them. CopyFrom does the same for the chart wrapper and then rebuilds it. Index and Move
 * translate between positions among chartsheets only and positions in the workbook's combined
 * sheet order.
 */
using System;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Spreadsheet.Charts;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeChartSheet
	class NativeChartSheet : NativeSheetBase, DevExpress.Spreadsheet.ChartSheet {
		#region Fields
		/// <summary>
		/// The model sheet behind this wrapper, fixed at construction; ModelChartsheet and
		/// SheetBase both return it.
		/// </summary>
		readonly DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartsheet;
		NativeChartSheetView activeView;
		NativeChartSheetPrintOptions printOptions;
		NativeWorksheetHeaderFooterOptions headerFooterOptions;
		/// <summary>
		/// Stays null when the model sheet has no inner chart at construction or after CopyFrom, so
		/// Chart can return null.
		/// </summary>
		NativeChartObject chart;
		#endregion
		public NativeChartSheet(NativeWorkbook workbook, DevExpress.XtraSpreadsheet.Model.Chartsheet innerChartSheet)
			: base(workbook) {
			Guard.ArgumentNotNull(innerChartSheet, "innerChartSheet");
			modelChartsheet = innerChartSheet;
			this.IsValid = true;
			// Must run after modelChartsheet is assigned, because each companion wrapper is built
			// over a part of the model sheet.
			CreateApiObjects();
		}
		#region Api Objects
		void CreateApiObjects() {
			this.activeView = new NativeChartSheetView(NativeWorkbook, ModelChartsheet);
			this.printOptions = new NativeChartSheetPrintOptions(ModelChartsheet.Properties.PrintSetup);
			this.headerFooterOptions = new NativeWorksheetHeaderFooterOptions(ModelChartsheet.Properties.HeaderFooter, NativeWorkbook, modelChartsheet);
			// The chart wrapper is created only when the model sheet already holds an inner chart.
			if (this.ModelChartsheet.InnerChart != null)
				this.chart = new NativeChartObject(this.ModelChartsheet.InnerChart, NativeWorkbook);
		}
		#endregion
		#region Properties
		#region SheetType 
		public override SheetType SheetType { get { return SheetType.ChartSheet; } }
		#endregion
		#region InvalidatedSheetError
		protected override XtraSpreadsheetStringId InvalidatedSheetError { get { return XtraSpreadsheetStringId.Msg_ErrorUseDeletedChartsheet; } }
		#endregion
		#region ActiveView
		public ChartSheetView ActiveView { get { return this.activeView; } }
		#endregion
		#region PrintOptions
		public ChartSheetPrintOptions PrintOptions { get { return this.printOptions; } }
		#endregion
		#region HeaderFooterOptions
		public WorksheetHeaderFooterOptions HeaderFooterOptions { get { return this.headerFooterOptions; } }
		#endregion
		#region CodeName
		public string CodeName {
			get {
				CheckValid();
				return ModelChartsheet.Properties.CodeName;
			}
			set {
				CheckValid();
				// Null or empty values skip validation and are stored as given; any other value
				// must pass IsValidCodeName or an ArgumentException is thrown.
				if (!string.IsNullOrEmpty(value) && !XtraSpreadsheet.Import.CodeNameHelper.IsValidCodeName(value))
					throw new ArgumentException("CodeName");
				ModelChartsheet.Properties.CodeName = value;
			}
		}
		#endregion
		#region Index
		/// <summary>
		/// Position among the workbook's chartsheets only, not among all sheets.
		/// </summary>
		public int Index { get { CheckValid(); return NativeWorkbook.ModelWorkbook.Chartsheets.IndexOf(ModelChartsheet); } }
		#endregion
		#region Visible
		public bool Visible {
			// Any state other than Visible reads as false; setting false always writes Hidden.
			get { return modelChartsheet.VisibleState == SheetVisibleState.Visible; }
			set {
				SheetVisibleState state = value ? SheetVisibleState.Visible : SheetVisibleState.Hidden;
				modelChartsheet.SetVisibleStateAndValidateActiveSheet(state);
			}
		}
		#endregion
		#region VisibilityType
		public WorksheetVisibilityType VisibilityType {
			// Direct enum casts in both directions, so the two enums must share numeric values.
			get { return (WorksheetVisibilityType)modelChartsheet.VisibleState; }
			set { modelChartsheet.SetVisibleStateAndValidateActiveSheet((SheetVisibleState)value); }
		}
		#endregion
		#region ModelChartsheet
		public DevExpress.XtraSpreadsheet.Model.Chartsheet ModelChartsheet { get { return modelChartsheet; } }
		#endregion
		#region Chart
		public DevExpress.Spreadsheet.Charts.ChartObject Chart { get { return chart; } }
		#endregion
		#region SheetBase
		protected override InternalSheetBase SheetBase { get { return modelChartsheet; } }
		#endregion
		protected internal override void Invalidate() {
			if (this.printOptions != null) {
				this.printOptions.IsValid = false;
				this.printOptions = null;
			}
			if (this.headerFooterOptions != null) {
				this.headerFooterOptions.IsValid = false;
				this.headerFooterOptions = null;
			}
			if (this.activeView != null) {
				this.activeView.IsValid = false;
				this.activeView = null;
			}
		}
		#endregion
		#region Visual Manipulation
		/// <summary>
		/// Position is a chartsheet index from 0 to Count-1, turned into the combined-order index
		/// of the chartsheet now at that position. Example: order [Sheet1, Chart1, Sheet2, Chart2],
		/// Move(1) called on Chart1 finds Chartsheets[1] = Chart2 at order index 3 and calls
		/// MoveSheet(Chart1, 3).
		/// </summary>
		public void Move(int position) {
			CheckValid();
			if (position < 0 || position >= NativeWorkbook.ModelWorkbook.Chartsheets.Count)
				throw new IndexOutOfRangeException();
			position = NativeWorkbook.ModelWorkbook.SheetOrderCollection.IndexOf(NativeWorkbook.ModelWorkbook.Chartsheets[position]);	
			NativeWorkbook.ModelWorkbook.MoveSheet(ModelChartsheet, position);
		}
		public void CopyFrom(ChartSheet source) {
			// The source must be a NativeChartSheet, or the cast throws InvalidCastException. The
			// old chart wrapper is invalidated before copying, and a new one is built over the
			// inner chart the model holds afterwards.
			NativeChartSheet sheet = (NativeChartSheet)source;
			if (chart != null) {
				chart.IsValid = false;
				chart = null;
			}
			ModelChartsheet.CopyFrom(sheet.ModelChartsheet);
			if (this.ModelChartsheet.InnerChart != null)
				this.chart = new NativeChartObject(this.ModelChartsheet.InnerChart, NativeWorkbook);
		}
		#endregion
		#region Protect/Unprotect
		#region IsProtected
		public bool IsProtected { get { return modelChartsheet.IsProtected; } }
		#endregion
		/// <summary>
		/// Both lock flags are set inside one BeginUpdate/EndUpdate batch; finally ensures
		/// EndUpdate runs even if a setter throws, and only then is the password applied. Example:
		/// options = Content gives ContentLocked true and ObjectsLocked false.
		/// </summary>
		public void Protect(string password, ChartSheetProtection options) {
			ChartsheetProtectionOptions modelOptions = modelChartsheet.Properties.Protection;
			modelOptions.BeginUpdate();
			try {
				modelOptions.ContentLocked = ((options & ChartSheetProtection.Content) != 0);
				modelOptions.ObjectsLocked = ((options & ChartSheetProtection.Objects) != 0);
			}
			finally {
				modelOptions.EndUpdate();
			}
			modelChartsheet.Protect(password);
		}
		public bool Unprotect(string password) {
			// True only when the model returns no error object (null); any returned object means
			// false.
			return (this.modelChartsheet.UnProtect(password) == null);
		}
		public ChartSheetProtection GetProtectionOptions() {
			// Reverses Protect, starting from no flags and adding one per lock set in the model;
			// zero means neither lock is on.
			ChartSheetProtection result = (ChartSheetProtection)0;
			ChartsheetProtectionOptions modelOptions = modelChartsheet.Properties.Protection;
			if (modelOptions.ObjectsLocked) result |= ChartSheetProtection.Objects;
			if (modelOptions.ContentLocked) result |= ChartSheetProtection.Content;
			return result;
		}
		#endregion
		#region Tag
		public object Tag {
			get {
				CheckValid();
				return ModelChartsheet.Tag;
			}
			set {
				CheckValid();
				ModelChartsheet.Tag = value;
			}
		}
		#endregion
		/// <summary>
		/// Reads Index, which calls CheckValid first.
		/// </summary>
		public override string ToString() {
			return string.Format("ChartSheet: \"{0}\" Index:\"{1}\"", Name, Index);
		}
	}
	#endregion
}
