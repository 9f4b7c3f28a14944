/*
 * Choice-field widget controller that adds one step to the text-based widget behavior: it applies
 * the list's top index from an edited value.
 */
using DevExpress.Pdf.Native;
using DevExpress.Pdf.ViewModel;

namespace DevExpress.Pdf.Drawing {
    public class PdfChoiceFormFieldWidgetAnnotationStateController : PdfTextBasedWidgetAnnotationStateController<PdfChoiceFormField> {
        public PdfChoiceFormFieldWidgetAnnotationStateController(PdfDocumentStateController documentStateController, PdfChoiceFormFieldWidgetAnnotationState state) : base(documentStateController, state) { }

        protected override void SetValueProperties(PdfListBoxEditValue value) {
            // A null value leaves the top index unchanged; the document's font search is passed
            // along with the new index.
            if (value != null)
                WidgetState.FormField.SetTopIndex(value.TopIndex, DocumentStateController.DocumentState.FontSearch);
        }
    }
}
