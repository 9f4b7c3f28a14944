/*
 * Markup annotation controller for text markup annotations. It supports selection only when the
 * viewer is not read-only, and it builds annotation info from the markup annotation and its page
 * number.
 */
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfTextMarkupAnnotationStateController : PdfMarkupAnnotationStateController {
        readonly PdfTextMarkupAnnotationState state;

        public override bool SupportsSelection { get { return !DocumentStateController.ViewerController.ReadOnly; } }
        public PdfTextMarkupAnnotationState MarkupAnnotationState { get { return state; } }

        public PdfTextMarkupAnnotationStateController(PdfDocumentStateController documentStateController, PdfTextMarkupAnnotationState state) : base(documentStateController, state) {
            this.state = state;
        }
        public override PdfMarkupAnnotationInfo CreateAnnotationInfo() {
            return new PdfTextMarkupAnnotationInfo(state.MarkupAnnotation, state.PageNumber);
        }
    }
}
