/*
 * Holds the settings of one chart sheet: print setup, protection and view, all created in the
 * constructor. The properties object registers itself as the parent of Margins and PrintSetup. An
 * index change in the print setup then reaches Invalidate, which marks the chart sheet's size
 * invalid and refreshes its scroll info. Chart sheet print setup defaults to landscape and resets
 * all layout when orientation or paper kind changes. Protection options start unlocked.
 */
#region Using Directives

using System;
using System.Diagnostics;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region ChartsheetProperties
	public class ChartsheetProperties : SheetPropertiesBase, ICloneable<ChartsheetProperties>, ISupportsCopyFrom<ChartsheetProperties>, ISupportsInvalidate {
		readonly Chartsheet chartsheet;
		readonly ChartsheetView chartsheetView;
		public ChartsheetProperties(Chartsheet chartsheet)
			: base(chartsheet) {
			this.chartsheet = chartsheet;
			SetPrintSetup(new ChartsheetPrintSetup(chartsheet));
			SetProtectionOptions(new ChartsheetProtectionOptions(chartsheet));
			chartsheetView = new ChartsheetView(chartsheet);
			// These parent links are the route by which margin and print setup changes reach
			// ISupportsInvalidate.Invalidate below.
			Margins.Parent = this;
			PrintSetup.Parent = this;
		}
		#region Properties
		public Chartsheet Chartsheet { [DebuggerStepThrough] get { return chartsheet; } }
		public new ChartsheetPrintSetup PrintSetup { [DebuggerStepThrough] get { return (ChartsheetPrintSetup)base.PrintSetup; } }
		public new ChartsheetProtectionOptions Protection { [DebuggerStepThrough] get { return (ChartsheetProtectionOptions)base.Protection; } }
		public ChartsheetView ChartsheetView { [DebuggerStepThrough] get { return chartsheetView; } }
		#endregion
		public ChartsheetProperties Clone() {
			// The clone is built for the same chart sheet, so it belongs to that sheet rather than
			// being detached from it.
			ChartsheetProperties result = new ChartsheetProperties(chartsheet);
			result.CopyFrom(this);
			return result;
		}
		public void CopyFrom(ChartsheetProperties value) {
			// All four copies happen inside one workbook update, and EndUpdate runs even if a copy
			// throws.
			chartsheet.Workbook.BeginUpdate();
			try {
				base.CopyFrom(value);
				PrintSetup.CopyFrom(value.PrintSetup);
				Protection.CopyFrom(value.Protection);
				ChartsheetView.CopyFrom(value.ChartsheetView);
			}
			finally {
				chartsheet.Workbook.EndUpdate();
			}
		}
		#region ISupportsInvalidate
		void ISupportsInvalidate.Invalidate() {
			Chartsheet.InvalidSize = true;
			Chartsheet.InvalidateScrollInfo();
		}
		#endregion
	}
	#endregion
	#region ChartsheetPrintSetup
	public class ChartsheetPrintSetup : PrintSetupBase {
		readonly InvalidateProxy innerParent;
		public ChartsheetPrintSetup(Chartsheet chartsheet)
			: base(chartsheet) {
			innerParent = new InvalidateProxy();
			Initialize();
		}
		void Initialize() {
			// Landscape is the chart sheet default, and IsDefault compares orientation against
			// Landscape to match.
			Orientation = ModelPageOrientation.Landscape;
		}
		protected internal ISupportsInvalidate Parent { get { return innerParent.Target; } set { innerParent.Target = value; } }
		public override ModelPageOrientation Orientation {
			get { return base.Orientation; }
			set {
				// An unchanged value returns early, so neither SetPropertyValue nor the layout
				// reset runs. PaperKind below follows the same pattern.
				if (Orientation == value)
					return;
				this.SetPropertyValue(SetOrientationCore, value);
				ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
			}
		}
		public override System.Drawing.Printing.PaperKind PaperKind {
			get { return base.PaperKind; }
			set {
				if (PaperKind == value)
					return;
				this.SetPropertyValue(SetPaperKindCore, value);
				ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
			}
		}
		/// <summary>
		/// Every field except orientation is compared with the cached default print setup.
		/// Orientation is compared with Landscape, not with the cached default.
		/// </summary>
		public override bool IsDefault() {
			PrintSetupInfo prototype = DocumentModel.Cache.PrintSetupInfoCache.DefaultItem;
			return (BlackAndWhite == prototype.BlackAndWhite &&
				Copies == prototype.Copies &&
				Draft == prototype.Draft &&
				FirstPageNumber == prototype.FirstPageNumber &&
				HorizontalDpi == prototype.HorizontalDpi &&
				PaperKind == prototype.PaperKind &&
				UseFirstPageNumber == prototype.UseFirstPageNumber &&
				UsePrinterDefaults == prototype.UsePrinterDefaults &&
				VerticalDpi == prototype.VerticalDpi &&
				Orientation == ModelPageOrientation.Landscape);
		}		
		protected override void ApplyChanges(DocumentModelChangeActions changeActions) {
			DocumentModel.BeginUpdate();
			try {
				DocumentModel.ApplyChanges(changeActions);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Forwards the index change through the proxy to whatever parent ChartsheetProperties
		/// assigned.
		/// </summary>
		protected override void OnIndexChanged() {
			base.OnIndexChanged();
			innerParent.Invalidate();
		}
	}
	#endregion
	#region ChartsheetProtectionOptions
	public class ChartsheetProtectionOptions : SheetProtectionOptionsBase {
		public ChartsheetProtectionOptions(Chartsheet chartsheet)
			: base(chartsheet) {
			ContentLocked = false;
			ObjectsLocked = false;
		}
		public bool ContentLocked { 
			get { return Info.ContentLocked; }
			set{
				if(ContentLocked == value)
					return;
				this.SetPropertyValue(SetContentLocked, value);
			} 
		}
		/// <summary>
		/// Changing the content lock asks the document for no change actions.
		/// </summary>
		DocumentModelChangeActions SetContentLocked(WorksheetProtectionInfo info, bool value) {
			info.ContentLocked = value;
			return DocumentModelChangeActions.None;
		}
		/// <summary>
		/// True only when both lock flags are off and no credentials are set.
		/// </summary>
		protected internal bool IsEmpty() {
			return !ContentLocked && !ObjectsLocked && Credentials.IsEmpty;
		}
		/// <summary>
		/// Clears both lock flags. Credentials are not touched here.
		/// </summary>
		protected internal override void UnprotectCore() {
			ContentLocked = false;
			ObjectsLocked = false;
		}
	}
	#endregion
}
