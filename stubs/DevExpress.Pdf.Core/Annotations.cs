// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): the viewer-side annotation states, the visitor
// DevExpress.Pdf.Drawing's factories implement, and the document/page state they hang off. Plain data holders with double dispatch.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Pdf.Native {
	public class PdfObservableCollection<T> : ObservableCollection<T> {
		public PdfObservableCollection() {
		}
		public PdfObservableCollection(IEnumerable<T> items) : base(items) {
		}
	}
	public interface IPdfAnnotationStateVisitor {
		void Visit(PdfTextFormFieldWidgetAnnotationState state);
		void Visit(PdfChoiceFormFieldWidgetAnnotationState state);
		void Visit(PdfButtonFormFieldWidgetAnnotationState state);
		void Visit(PdfMarkupAnnotationState state);
		void Visit(PdfTextMarkupAnnotationState state);
		void Visit(PdfLinkAnnotationState state);
		void Visit(PdfCommonAnnotationState state);
	}
	/// <summary>
	/// Runs Visit on the input and hands back what it set through SetResult (default when nothing was set).
	/// </summary>
	public abstract class PdfVisitorBasedFactory<TInput, TResult> {
		TResult result;
		protected abstract void Visit(TInput input);
		protected void SetResult(TResult result) {
			this.result = result;
		}
		public TResult Create(TInput input) {
			result = default(TResult);
			Visit(input);
			return result;
		}
	}
	public interface IPdfFormFieldProvider {
		PdfInteractiveFormField Field { get; }
	}
	public abstract class PdfAnnotationState {
		/// <summary>
		/// 1-based page number.
		/// </summary>
		public int PageNumber { get; }
		public PdfRectangle Rect { get; set; }
		protected PdfAnnotationState(int pageNumber, PdfRectangle rect) {
			PageNumber = pageNumber;
			Rect = rect;
		}
		public abstract void Accept(IPdfAnnotationStateVisitor visitor);
	}
	public class PdfCommonAnnotationState : PdfAnnotationState {
		public PdfCommonAnnotationState(int pageNumber, PdfRectangle rect) : base(pageNumber, rect) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public class PdfLinkAnnotationState : PdfAnnotationState {
		public PdfLinkAnnotationState(int pageNumber, PdfRectangle rect) : base(pageNumber, rect) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public class PdfToolTipSettings {
		public string Title { get; set; }
		public string Text { get; set; }
	}
	public class PdfMarkupAnnotationState : PdfAnnotationState {
		public PdfToolTipSettings ToolTipSettings { get; } = new PdfToolTipSettings();
		public PdfMarkupAnnotationState(int pageNumber, PdfRectangle rect) : base(pageNumber, rect) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public class PdfTextMarkupAnnotationState : PdfMarkupAnnotationState {
		public PdfTextMarkupAnnotation MarkupAnnotation { get; }
		public PdfTextMarkupAnnotationState(int pageNumber, PdfRectangle rect, PdfTextMarkupAnnotation markupAnnotation) : base(pageNumber, rect) {
			MarkupAnnotation = markupAnnotation;
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public abstract class PdfFormFieldWidgetAnnotationState<TField> : PdfAnnotationState, IPdfFormFieldProvider where TField : PdfInteractiveFormField {
		public TField FormField { get; }
		PdfInteractiveFormField IPdfFormFieldProvider.Field { get { return FormField; } }
		protected PdfFormFieldWidgetAnnotationState(int pageNumber, PdfRectangle rect, TField formField) : base(pageNumber, rect) {
			FormField = formField;
		}
	}
	public class PdfTextFormFieldWidgetAnnotationState : PdfFormFieldWidgetAnnotationState<PdfTextFormField> {
		public PdfTextFormFieldWidgetAnnotationState(int pageNumber, PdfRectangle rect, PdfTextFormField field) : base(pageNumber, rect, field) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public class PdfChoiceFormFieldWidgetAnnotationState : PdfFormFieldWidgetAnnotationState<PdfChoiceFormField> {
		public PdfChoiceFormFieldWidgetAnnotationState(int pageNumber, PdfRectangle rect, PdfChoiceFormField field) : base(pageNumber, rect, field) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	public class PdfButtonFormFieldWidgetAnnotationState : PdfFormFieldWidgetAnnotationState<PdfButtonFormField> {
		public PdfButtonFormFieldWidgetAnnotationState(int pageNumber, PdfRectangle rect, PdfButtonFormField field) : base(pageNumber, rect, field) {
		}
		public override void Accept(IPdfAnnotationStateVisitor visitor) { visitor.Visit(this); }
	}
	/// <summary>
	/// The editable data of a text markup annotation. Colour components are 0..1.
	/// </summary>
	public class PdfTextMarkupAnnotationData {
		public string Name { get; set; }
		public PdfRGBColor Color { get; set; }
		public double Opacity { get; set; }
		public PdfTextMarkupAnnotationType MarkupType { get; set; }
		public string Author { get; set; }
		public string Subject { get; set; }
		public string Contents { get; set; }
		public DateTimeOffset? CreationDate { get; set; }
		public DateTimeOffset? ModificationDate { get; set; }
	}
	public class PdfMarkupAnnotationInfo {
		public int PageNumber { get; }
		public PdfMarkupAnnotationInfo(int pageNumber) {
			PageNumber = pageNumber;
		}
	}
	public class PdfTextMarkupAnnotationInfo : PdfMarkupAnnotationInfo {
		public PdfTextMarkupAnnotation Annotation { get; }
		public PdfTextMarkupAnnotationInfo(PdfTextMarkupAnnotation annotation, int pageNumber) : base(pageNumber) {
			Annotation = annotation;
		}
	}
	public class PdfEditorSettings {
	}
	public class PdfMouseAction {
		/// <summary>
		/// 0-based page index and point in page user space.
		/// </summary>
		public int PageIndex { get; }
		public PdfPoint Point { get; }
		public PdfMouseAction(int pageIndex, PdfPoint point) {
			PageIndex = pageIndex;
			Point = point;
		}
	}
}
