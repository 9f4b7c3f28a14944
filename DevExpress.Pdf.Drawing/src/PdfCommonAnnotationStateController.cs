/*
 * Fallback annotation controller that only holds its annotation state and adds nothing to the base
 * controller.
 */
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfCommonAnnotationStateController : PdfAnnotationStateController {
        readonly PdfAnnotationState state;
        public override PdfAnnotationState State { get { return state; } }

        public PdfCommonAnnotationStateController(PdfDocumentStateController documentStateController, PdfAnnotationState state) : base(documentStateController) {
            this.state = state;
        }
    }
}
