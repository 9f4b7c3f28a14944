/*
 * Bundles the state every partial builder reads during one PageSetBuilder.Build: the preliminary
 * layout, the page grids, their offsets and the PageSet being filled.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class PageSetBuilderContext {
		readonly PreliminaryDocumentLayout preliminaryLayout;
		readonly PageSetGrids grids;
		readonly PageSet pageSet;
		readonly PageSetGridOffsets offsets;

		public PageSetBuilderContext(PreliminaryDocumentLayout preliminaryLayout, PageSetGrids grids, PageSetGridOffsets offsets, PagePrintInfo printInfo) {
			Guard.ArgumentNotNull(preliminaryLayout, "preliminaryLayout");
			Guard.ArgumentNotNull(offsets, "offsets");
			Guard.ArgumentNotNull(grids, "grids");
			this.preliminaryLayout = preliminaryLayout;
			this.grids = grids;
			this.offsets = offsets;
			// The PageSet is created once per context from the preliminary layout's print range,
			// so every builder writes into the same instance.
			this.pageSet = new PageSet(preliminaryLayout.PrintRange, printInfo);
		}

		public PreliminaryDocumentLayout PreliminaryLayout { get { return preliminaryLayout; } }
		public PageSet PageSet { get { return pageSet; } }
		public PageSetGrids Grids { get { return grids; } }
		public PageSetGridOffsets Offsets { get { return offsets; } }
	};
}
