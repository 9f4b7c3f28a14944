/*
 * Writes every data record onto the single worksheet of a new workbook. Process prepares the
 * template once and generates content onto the active sheet. ProcessDetailRange then repeats base
 * detail processing until the adapter runs out of rows. NeedFinishList is always false here.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet;

namespace DevExpress.XtraSpreadsheet {
	public class OneSheetMailmergeProcessor : MailMergeProcessor {
		public OneSheetMailmergeProcessor(Worksheet templateSheet, MailMergeOptions options, IErrorHandler errorHandler)
			: base(templateSheet, options, errorHandler) {
		}
		protected override bool NeedFinishList {
			get { return false; }
		}
		public override List<DevExpress.XtraSpreadsheet.Model.DocumentModel> Process() {
			DocumentModel container = new DevExpress.XtraSpreadsheet.Model.DocumentModel();
			container.LayoutUnit = TemplateSheet.Workbook.LayoutUnit;
			container.History.DisableHistory();
			// The sheet is added before generation so that ActiveSheet refers to it in the lines
			// below.
			container.Sheets.Add(new Worksheet(container));
			container.MailMergeProcessor = this;
			DetectFunctionRangePositions();
			CreateProtectedRangesTree();
			if (Options.UseTemplateSheetNames)
				container.ActiveSheet.Name = TemplateSheet.Name;
			GenerateContent(container.ActiveSheet);
			ApplyTemplateWorkbookProtection(container);
			container.History.EnableHistory();
			container.MailMergeProcessor = null;
			return new List<DevExpress.XtraSpreadsheet.Model.DocumentModel>() { container };
		}
		protected override void ProcessDetailRange(Worksheet targetSheet, CellRange sourceRange) {
			// If the adapter already reports its last row processed, the detail range adds
			// nothing.
			while (!DataAdapter.LastRowProcessed)
				base.ProcessDetailRange(targetSheet, sourceRange);
		}
	}
}
