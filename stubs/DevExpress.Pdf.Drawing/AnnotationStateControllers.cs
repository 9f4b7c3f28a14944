// Stand-in for DevExpress.Pdf.Drawing (outside code that can't be had): the annotation state controller base classes
// DevExpress.Pdf.Drawing's controllers derive from, and the button/link controllers its factory creates. Plain stand-ins: hit testing
// and value posting only; no editors are shown.
using DevExpress.Pdf.Native;
using DevExpress.Pdf.ViewModel;

namespace DevExpress.Pdf.Drawing {
	public abstract class PdfAnnotationStateController {
		readonly PdfDocumentStateController documentStateController;
		public PdfDocumentStateController DocumentStateController { get { return documentStateController; } }
		public abstract PdfAnnotationState State { get; }
		public virtual bool SupportsSelection { get { return false; } }
		protected PdfAnnotationStateController(PdfDocumentStateController documentStateController) {
			this.documentStateController = documentStateController;
		}
		public virtual void MouseMove(PdfMouseAction action) {
		}
		/// <summary>
		/// True when the action is on the annotation's page and inside its rectangle.
		/// </summary>
		protected bool ContainsActionPoint(PdfMouseAction action) {
			PdfAnnotationState state = State;
			return action.PageIndex == state.PageNumber - 1 && state.Rect != null && state.Rect.Contains(action.Point);
		}
		public virtual PdfMarkupAnnotationInfo CreateAnnotationInfo() {
			return null;
		}
	}
	/// <summary>
	/// A form field widget edited through a text-like editor; a posted value reaches SetValueProperties.
	/// </summary>
	public class PdfTextBasedWidgetAnnotationStateController<TField> : PdfAnnotationStateController, IPdfViewerValueEditingCallBack where TField : PdfInteractiveFormField {
		readonly PdfFormFieldWidgetAnnotationState<TField> widgetState;
		public override PdfAnnotationState State { get { return widgetState; } }
		protected PdfFormFieldWidgetAnnotationState<TField> WidgetState { get { return widgetState; } }
		public PdfTextBasedWidgetAnnotationStateController(PdfDocumentStateController documentStateController, PdfFormFieldWidgetAnnotationState<TField> widgetState)
			: base(documentStateController) {
			this.widgetState = widgetState;
		}
		protected virtual void SetValueProperties(PdfListBoxEditValue value) {
		}
		public void PostEditor(object value) {
			SetValueProperties(value as PdfListBoxEditValue);
		}
		public string ValidateEditor(object value) {
			return null;
		}
		public void HideEditor() {
		}
	}
	public class PdfButtonAnnotationStateController : PdfAnnotationStateController {
		readonly PdfButtonFormFieldWidgetAnnotationState state;
		public override PdfAnnotationState State { get { return state; } }
		public PdfButtonAnnotationStateController(PdfDocumentStateController documentStateController, PdfButtonFormFieldWidgetAnnotationState state) : base(documentStateController) {
			this.state = state;
		}
	}
	public class PdfCheckBoxAnnotationStateController : PdfButtonAnnotationStateController {
		public PdfCheckBoxAnnotationStateController(PdfDocumentStateController documentStateController, PdfButtonFormFieldWidgetAnnotationState state) : base(documentStateController, state) {
		}
	}
	public class PdfRadioButtonAnnotationStateController : PdfButtonAnnotationStateController {
		public PdfRadioButtonAnnotationStateController(PdfDocumentStateController documentStateController, PdfButtonFormFieldWidgetAnnotationState state) : base(documentStateController, state) {
		}
	}
	public class PdfLinkAnnotationStateController : PdfAnnotationStateController {
		readonly PdfLinkAnnotationState state;
		public override PdfAnnotationState State { get { return state; } }
		public PdfLinkAnnotationStateController(PdfDocumentStateController documentStateController, PdfLinkAnnotationState state) : base(documentStateController) {
			this.state = state;
		}
	}
}
