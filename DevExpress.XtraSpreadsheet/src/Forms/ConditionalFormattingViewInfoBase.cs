/*
 * Base for view infos that each describe one conditional formatting rule in the editing forms.
 * Subclasses supply the rule Type, Caption, visitor dispatch and equality. The base keeps the
 * shared state: the applied range as a reference string, the stop-if-true, pivot and edited flags,
 * owner indexes, and a model index that stays -1 until set. CopyFrom loads that state from a model
 * rule, and GetRange turns the stored reference back into a range on a chosen sheet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Services.Implementation;

namespace DevExpress.XtraSpreadsheet.Forms {
	public abstract class ConditionalFormattingViewInfoBase : IConditionalFormattingViewInfo {
		List<int> ownerIndexes = new List<int>();
		string reference;
		bool stopIfTrue;
		bool isPivot;
		bool isEdited;
		int modelIndex = -1;
		public abstract ConditionalFormattingType Type { get; }
		public List<int> OwnerIndexes { get { return ownerIndexes; } }
		public string Reference { get { return reference; } set { reference = value; } }
		public bool IsPivot { get { return isPivot; } }
		public bool IsEdited { get { return isEdited; } set { isEdited = value; } }
		public bool StopIfTrue {
			get { return stopIfTrue; }
			set { stopIfTrue = value; }
		}
		public abstract string Caption { get;}
		/// <summary>
		/// Only Formula rules allow the stop-if-true option to be edited; every other type reports
		/// false.
		/// </summary>
		public bool StopIfTrueEnabled {
			get { return Type == ConditionalFormattingType.Formula; }
		}
		public int ModelIndex {
			get { return modelIndex; }
			set { modelIndex = value; }
		}
		public abstract void Visit(IConditionalFormattingViewInfoVisitor visitor);
		public abstract bool Equals(IConditionalFormattingViewInfo other);
		protected ConditionalFormattingViewInfoBase() {
		}
		/// <summary>
		/// Range, stop-if-true and pivot flag are the only model fields copied here; owner indexes,
		/// model index and the edited flag are left as they are.
		/// </summary>
		protected void CopyFrom(ConditionalFormatting cf) {
			SetReference(cf.CellRange);
			this.stopIfTrue = cf.StopIfTrue;
			this.isPivot = cf.IsPivot;
		}
		public void SetReference(CellRangeBase range) {
			WorkbookDataContext context = range.Worksheet.Workbook.DataContext;
			// Builds the reference with absolute rows and columns, in R1C1 or A1 style as the
			// workbook context dictates.
			this.reference = CellRangeToString.GetReferenceCommon(range, context.UseR1C1ReferenceStyle, CellPosition.InvalidValue, PositionType.Absolute, PositionType.Absolute, false);
		}
		public CellRangeBase GetRange(Worksheet sheet) {
			WorkbookDataContext context = sheet.DataContext;
			// Dollar signs are stripped before parsing, so "$A$1:$B$5" is parsed as "A1:B5".
			string reference = this.reference.Replace("$", String.Empty);
			// The sheet is pushed so the reference resolves against it; the finally block pops it
			// even when TryParse throws.
			context.PushCurrentWorksheet(sheet);
			try {
				return CellRangeBase.TryParse(reference, context);
			}
			finally {
				context.PopCurrentWorksheet();
			}
		}
		protected string GetLocalized(XtraSpreadsheetStringId id) {
			return XtraSpreadsheetLocalizer.GetString(id);
		}
		public override string ToString() { return Caption; }
	}
}
