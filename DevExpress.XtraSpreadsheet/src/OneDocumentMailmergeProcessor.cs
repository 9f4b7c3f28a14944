/*
 * Builds one workbook and fills it from the template one worksheet per loop pass, stopping when
 * the data adapter reports that its last row has been processed. Process runs the base preparation
 * steps once before the loop. For each sheet it then calls GenerateContent, which reaches the
 * overridden ProcessDetailRange. The unlockFinishList flag joins RootInfo in deciding
 * NeedFinishList. Once an unsorted detail range clears the flag, it stays cleared for the rest of
 * the processor's life.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet;

namespace DevExpress.XtraSpreadsheet {
	public class OneDocumentMailmergeProcessor : MailMergeProcessor {
		bool unlockFinishList;
		public OneDocumentMailmergeProcessor(Worksheet templateSheet, MailMergeOptions options, IErrorHandler errorHandler)
			: base(templateSheet, options, errorHandler) {
				this.unlockFinishList = true;
		}
		protected override bool NeedFinishList {
			// The list is finished only when there is no root info and no unsorted detail range
			// has cleared the flag.
			get { return RootInfo == null && unlockFinishList; }
		}
		public override List<DevExpress.XtraSpreadsheet.Model.DocumentModel> Process() {
			DocumentModel container = new DevExpress.XtraSpreadsheet.Model.DocumentModel();
			container.LayoutUnit = TemplateSheet.Workbook.LayoutUnit;
			container.History.DisableHistory();
			container.MailMergeProcessor = this;
			DetectFunctionRangePositions();
			CreateProtectedRangesTree();
			int counter = 1;
			while (!DataAdapter.LastRowProcessed) {
				Worksheet resultSheet = new Worksheet(container);
				if (Options.UseTemplateSheetNames) {
					// With a template named "Data", the sheets are named "Data1", "Data2" and so
					// on, in creation order.
					resultSheet.Name = String.Format("{0}{1}", TemplateSheet.Name, counter.ToString());
					counter++;
				}
				container.Sheets.Add(resultSheet);
				GenerateContent(resultSheet);
				ApplyTemplateWorkbookProtection(container);
			}
			container.History.EnableHistory();
			container.MailMergeProcessor = null;
			return new List<DevExpress.XtraSpreadsheet.Model.DocumentModel>() { container };
		}
		protected override void ProcessDetailRange(Worksheet targetSheet, CellRange sourceRange) {
			if (DataAdapter.IsSorted) {
				// With sorted data, base processing repeats until it leaves RootInfo null.
				while (RootInfo != null) {
					base.ProcessDetailRange(targetSheet, sourceRange);
				}
			} else {
				this.unlockFinishList = false;
				base.ProcessDetailRange(targetSheet, sourceRange);
			}
		}
	}
}
