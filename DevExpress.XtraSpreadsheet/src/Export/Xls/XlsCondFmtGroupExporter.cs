/*
 * Writes a group of conditional formats as XLS records, allowing at most three rules that pass
 * XlsCFExportHelper.IsNotCF12 as plain CF records. The cfCount field is shared state:
 * WriteFormattingGroupCore resets it before the base writes rules, and WriteExtensionsCore resets
 * it again. GetRecordCount applies the same cap, so its count matches what WriteFormattingRule
 * writes.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region XlsCondFmtGroupExporter
	internal class XlsCondFmtGroupExporter : XlsCondFmtGroupExporterBase {
		#region Static members

		const int maxCFRecordCount = 3;
		#endregion

		int cfCount;

		public XlsCondFmtGroupExporter(XlsCondFmtExporter exporter) : base(exporter) {
		}

		protected override void WriteFormattingGroupCore(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> group) {
			this.cfCount = 0;
			base.WriteFormattingGroupCore(group);
		}
		protected override DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandConditionalFormat CreateRootCommand() {
			return new DevExpress.XtraSpreadsheet.Import.Xls.XlsCommandConditionalFormat();
		}
		protected override void WriteFormattingRule(DevExpress.XtraSpreadsheet.Model.ConditionalFormatting cf) {
			// Rules past the third qualifying one are dropped, and rules failing IsNotCF12 use no
			// slot.
			if(this.cfCount >= maxCFRecordCount)
				return;
			if(XlsCFExportHelper.IsNotCF12(cf)) {
				this.WriteCF(cf);
				this.cfCount++;
			}
		}
		protected override void WriteExtensionsCore(int id, System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> group) {
			this.cfCount = 0;
			for(int i = group.Count, j = 0; j < i; j++) {
				DevExpress.XtraSpreadsheet.Model.ConditionalFormatting cf = group[j];
				// The first three qualifying rules get extension indexes 0 to 2, matching their CF
				// records; a fourth such rule falls to the else branch as CF12.
				if(XlsCFExportHelper.IsNotCF12(cf) && this.cfCount < maxCFRecordCount) {
					WriteCFEx(id, cf, false, this.cfCount);
                    this.cfCount++;
				} else {
					WriteCFEx(id, cf, true, 0);
					WriteCF12(cf);
				}
			}

		}
		protected override int GetRecordCount(System.Collections.Generic.List<DevExpress.XtraSpreadsheet.Model.ConditionalFormatting> group) {
			int result = 0;
			for(int i = 0; i < group.Count; i++) {
				if(XlsCFExportHelper.IsNotCF12(group[i]))
				    result++;
			}
			// Example: five qualifying rules give 3.
			return System.Math.Min(maxCFRecordCount, result);
		}

	}
	#endregion
}
