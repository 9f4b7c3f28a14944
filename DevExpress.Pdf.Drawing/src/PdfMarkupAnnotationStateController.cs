/*
 * Controller for markup annotations that shows the annotation's tooltip while the mouse is over
 * it. MouseMove records in the shown flag whether the tooltip is up. Entering the area shows the
 * tooltip if there is text for it, and leaving hides it once. The value-editing callbacks ignore
 * the posted value and report no validation error.
 */
using DevExpress.Pdf.Native;
using DevExpress.Pdf.ViewModel;

namespace DevExpress.Pdf.Drawing {
    public class PdfMarkupAnnotationStateController : PdfAnnotationStateController, IPdfViewerValueEditingCallBack {
        readonly PdfMarkupAnnotationState state;
        bool shown;

        public override PdfAnnotationState State { get { return state; } }

        public PdfMarkupAnnotationStateController(PdfDocumentStateController documentStateController, PdfMarkupAnnotationState state) : base(documentStateController) {
            this.state = state;
        }
        public void HideEditor() {
            DocumentStateController.ViewerController.HideTooltip();
        }
        public override void MouseMove(PdfMouseAction action) {
            base.MouseMove(action);
            bool contains = ContainsActionPoint(action);
            if (shown) {
                if(!contains) {
                    HideEditor();
                    shown = false;
                }
            }
            else
                if (contains && !string.IsNullOrEmpty(state.ToolTipSettings.Text)) {
                    shown = true;
                    DocumentStateController.ViewerController.ShowTooltip(state.ToolTipSettings);
                }
        }

        void IPdfViewerValueEditingCallBack.PostEditor(object value) {
        }
        string IPdfViewerValueEditingCallBack.ValidateEditor(object value) {
            return null;
        }
    }
}
