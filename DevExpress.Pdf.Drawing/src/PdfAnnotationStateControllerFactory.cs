/*
 * Builds the controller for an annotation state by double dispatch. Visit calls Accept on the
 * state, which calls back the matching IPdfAnnotationStateVisitor overload. That overload passes
 * the new controller to SetResult. Every controller gets the document state controller that was
 * passed to this factory's constructor.
 */
using DevExpress.Pdf.Localization;
using DevExpress.Pdf.Native;
using DevExpress.Pdf.ViewModel;

namespace DevExpress.Pdf.Drawing {
    public class PdfAnnotationStateControllerFactory : PdfVisitorBasedFactory<PdfAnnotationState, PdfAnnotationStateController>, IPdfAnnotationStateVisitor {
        readonly PdfDocumentStateController controller;

        public PdfAnnotationStateControllerFactory(PdfDocumentStateController controller) {
            this.controller = controller;
        }

        protected override void Visit(PdfAnnotationState input) {
            input.Accept(this);
        }

        /// <summary>
        /// Text fields use the generic text-based widget controller, closed over PdfTextFormField.
        /// </summary>
        void IPdfAnnotationStateVisitor.Visit(PdfTextFormFieldWidgetAnnotationState state) {
            SetResult(new PdfTextBasedWidgetAnnotationStateController<PdfTextFormField>(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfChoiceFormFieldWidgetAnnotationState state) {
            SetResult(new PdfChoiceFormFieldWidgetAnnotationStateController(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfMarkupAnnotationState state) {
            SetResult(new PdfMarkupAnnotationStateController(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfButtonFormFieldWidgetAnnotationState state) {
            // All button fields share one state type, so the field flags choose the controller.
            // Radio is checked first, then Pushbutton, and any other button becomes a check box. A
            // field with both Radio and Pushbutton set therefore gets a radio button controller.
            PdfInteractiveFormFieldFlags flags = state.FormField.Flags;
            if (flags.HasFlag(PdfInteractiveFormFieldFlags.Radio))
                SetResult(new PdfRadioButtonAnnotationStateController(controller, state));
            else
                if(flags.HasFlag(PdfInteractiveFormFieldFlags.Pushbutton))
                    SetResult(new PdfButtonAnnotationStateController(controller, state));
                else
                    SetResult(new PdfCheckBoxAnnotationStateController(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfTextMarkupAnnotationState state) {
            SetResult(new PdfTextMarkupAnnotationStateController(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfLinkAnnotationState state) {
            SetResult(new PdfLinkAnnotationStateController(controller, state));
        }
        void IPdfAnnotationStateVisitor.Visit(PdfCommonAnnotationState state) {
            SetResult(new PdfCommonAnnotationStateController(controller, state));
        }
    }
}
