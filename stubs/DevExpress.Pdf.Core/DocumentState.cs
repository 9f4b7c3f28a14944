// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): the viewer's document state, the controller
// interface the drawing layer calls back, and the page state whose annotations DevExpress.Pdf.Drawing's page cache tiles.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Pdf.Native {
	[Flags]
	public enum PdfDocumentStateChangedFlags { None = 0, Rotate = 1, Annotations = 2, Selection = 4 }
	public class PdfInvalidatePageEventArgs : EventArgs {
		public int PageIndex { get; }
		public PdfInvalidatePageEventArgs(int pageIndex) {
			PageIndex = pageIndex;
		}
	}
	public interface IPdfViewerController {
		bool ReadOnly { get; }
		string DocumentFilePath { get; }
		void ShowTooltip(PdfToolTipSettings settings);
		void HideTooltip();
		void Invalidate(PdfDocumentStateChangedFlags flags);
		void InvalidateAnnotation(PdfInvalidatePageEventArgs e);
		Bitmap GetEditorBitmap(PdfEditorSettings settings);
	}
	/// <summary>
	/// Finds fonts for form field appearances.
	/// </summary>
	public class PdfFontSearch {
	}
	public class PdfPageState {
		public PdfPage Page { get; }
		/// <summary>
		/// 0-based.
		/// </summary>
		public int PageIndex { get; }
		public PdfObservableCollection<PdfAnnotationState> AnnotationStates { get; } = new PdfObservableCollection<PdfAnnotationState>();
		public PdfPageState(PdfPage page, int pageIndex) {
			Page = page;
			PageIndex = pageIndex;
		}
	}
	public class PdfDocumentState {
		readonly IList<PdfPageState> pageStates = new List<PdfPageState>();
		public PdfDocument Document { get; }
		public int RotationAngle { get; set; }
		public bool IsDocumentModified { get; set; }
		public PdfFontSearch FontSearch { get; } = new PdfFontSearch();
		public PdfDocumentState(PdfDocument document) {
			Document = document;
			for(int i = 0; i < document.Pages.Count; i++)
				pageStates.Add(new PdfPageState(document.Pages[i], i));
		}
		public PdfPageState GetPageState(int pageIndex) {
			return pageStates[pageIndex];
		}
	}
	public class PdfDocumentStateController {
		public IPdfViewerController ViewerController { get; }
		public PdfDocumentState DocumentState { get; }
		public PdfDocumentStateController(IPdfViewerController viewerController, PdfDocumentState documentState) {
			ViewerController = viewerController;
			DocumentState = documentState;
		}
	}
}
