/*
 * Picks the form field provider for an annotation state by visitor double dispatch. Text, choice
 * and button widget states are themselves providers and are returned as they are.
 */
using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfInteractiveOperationProviderFactory : PdfVisitorBasedFactory<PdfAnnotationState, IPdfFormFieldProvider>, IPdfAnnotationStateVisitor {
        protected override void Visit(PdfAnnotationState input) {
            input.Accept(this);
        }
        void IPdfAnnotationStateVisitor.Visit(PdfTextFormFieldWidgetAnnotationState state) {
            SetResult(state);
        }
        void IPdfAnnotationStateVisitor.Visit(PdfChoiceFormFieldWidgetAnnotationState state) {
            SetResult(state);
        }
        void IPdfAnnotationStateVisitor.Visit(PdfButtonFormFieldWidgetAnnotationState state) {
            SetResult(state);
        }
        /// <summary>
        /// Markup, text markup, link and common annotation states call no SetResult, so they get no
        /// provider.
        /// </summary>
        void IPdfAnnotationStateVisitor.Visit(PdfMarkupAnnotationState state) {
        }
        void IPdfAnnotationStateVisitor.Visit(PdfTextMarkupAnnotationState state) {
        }
        void IPdfAnnotationStateVisitor.Visit(PdfLinkAnnotationState state) {
        }
        void IPdfAnnotationStateVisitor.Visit(PdfCommonAnnotationState state) {
        }
    }
}
