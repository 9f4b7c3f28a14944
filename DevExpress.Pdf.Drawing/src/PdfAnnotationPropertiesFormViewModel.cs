/*
 * Edits the properties of one text markup annotation for a properties form, and can undo every
 * edit. The constructor takes a snapshot of the annotation's color, opacity, markup type, author,
 * subject, comment and modification date, and of the document's modified flag. Each setter goes
 * through SetValue, which writes only a changed value, raises PropertyChanged and stamps the
 * modification date. The visual setters also ask the controller to repaint annotations.
 * RollbackChanges writes the snapshot back, so cancelling the form leaves the annotation and the
 * modified flag as they were at construction.
 */
using System;
using System.ComponentModel;
using DevExpress.Pdf.Native;
using DevExpress.Pdf.ViewModel;

namespace DevExpress.Pdf.Drawing {
    public class PdfAnnotationPropertiesFormViewModel : IPdfAnnotationPropertiesFormViewModel, INotifyPropertyChanged {
        readonly PdfTextMarkupAnnotationData annotationData;
        readonly IPdfViewerController controller;
        readonly PdfDocumentState documentState;
        /// <summary>
        /// Taken in the constructor so that RollbackChanges can restore the document's modified
        /// flag to its value from before the form opened.
        /// </summary>
        readonly bool previousIsDocumentModified;
        readonly PdfRGBColor previousColor;
        readonly double previousOpacity;
        readonly PdfTextMarkupAnnotationType previousMarkupType;
        readonly string previousAuthor;
        readonly string previousSubject;
        /// <summary>
        /// ModificationDate returns this snapshot, not the live value, so the form keeps showing
        /// the earlier date even though SetValue restamps it on every change.
        /// </summary>
        readonly DateTimeOffset? previousModificationDate;
        readonly string previousComment;

        public System.Drawing.Color Color {
            get {
                PdfRGBColor color = annotationData.Color;
                // PDF color components are fractions from 0 to 1, and scaling by 255 turns them
                // into byte channels: R 1.0 becomes 255 and R 0.0 becomes 0. Alpha is fixed at
                // opaque because opacity is a separate property.
                return System.Drawing.Color.FromArgb(PdfMathUtils.ToInt32(color.R * 255), PdfMathUtils.ToInt32(color.G * 255), PdfMathUtils.ToInt32(color.B * 255)); 
            }
            set {
                // The comparison uses ARGB integers instead of Color structs, because Color
                // equality also compares naming state; a named color and the same ARGB value
                // therefore count as equal.
                SetValue(Color.ToArgb(), value.ToArgb(), () => {
                    annotationData.Color = new PdfRGBColor(value.R / 255d, value.G / 255d, value.B / 255d);
                    RaisePropertyChanged("Color");
                    controller.Invalidate(PdfDocumentStateChangedFlags.Annotations);
                });
            }
        }
        public int Opacity {
            // Opacity is shown as a percentage: a stored 0.35 reads as 35, and setting 35 stores
            // 0.35.
            get { return PdfMathUtils.ToInt32(annotationData.Opacity * 100); } 
            set {
                SetValue(Opacity, value, () => {
                    annotationData.Opacity = value / 100.0;
                    RaisePropertyChanged("Opacity");
                    controller.Invalidate(PdfDocumentStateChangedFlags.Annotations);
                }); 
            }
        }
        public PdfTextMarkupAnnotationType MarkupType {
            get { return annotationData.MarkupType; }
            set {
                SetValue(MarkupType, value, () => {
                    annotationData.MarkupType = value;
                    RaisePropertyChanged("MarkupType");
                    controller.Invalidate(PdfDocumentStateChangedFlags.Annotations);
                });
            }
        }
        public string Author {
            get { return annotationData.Author; }
            set {
                // Author, Subject and Comment change only text, so unlike the visual properties
                // they raise PropertyChanged without invalidating the annotation rendering.
                SetValue(Author, value, () => {
                    annotationData.Author = value;
                    RaisePropertyChanged("Author");
                }); 
            }
        }
        public string Subject {
            get { return annotationData.Subject; }
            set {
                SetValue(Subject, value, () => {
                    annotationData.Subject = value;
                    RaisePropertyChanged("Subject");
                });
            }
        }
        public string Comment {
            get { return annotationData.Contents; }
            set {
                SetValue(Comment, value, () => {
                    annotationData.Contents = value;
                    RaisePropertyChanged("Comment");
                });
            }
        }
        public string Name { get { return annotationData.Name; } }
        public DateTimeOffset? ModificationDate { get { return previousModificationDate; } }
        public DateTimeOffset? CreationDate { get { return annotationData.CreationDate; } }

        public event PropertyChangedEventHandler PropertyChanged;

        public PdfAnnotationPropertiesFormViewModel(PdfTextMarkupAnnotationData annotationData, IPdfViewerController controller, PdfDocumentState documentState) {
            this.annotationData = annotationData;
            this.controller = controller;
            this.documentState = documentState;
            this.previousIsDocumentModified = documentState.IsDocumentModified;
            this.previousColor = annotationData.Color;
            this.previousOpacity = annotationData.Opacity;
            this.previousMarkupType = annotationData.MarkupType;
            this.previousAuthor = annotationData.Author;
            this.previousSubject = annotationData.Subject;
            this.previousModificationDate = annotationData.ModificationDate;
            this.previousComment = annotationData.Contents;
        }
        /// <summary>
        /// Restores every value in the snapshot, including ModificationDate, which SetValue
        /// overwrote on each change.
        /// </summary>
        public void RollbackChanges() {
            annotationData.Author = previousAuthor;
            annotationData.Color = previousColor;
            annotationData.Contents = previousComment;
            annotationData.MarkupType = previousMarkupType;
            annotationData.ModificationDate = previousModificationDate;
            annotationData.Opacity = previousOpacity;
            annotationData.Subject = previousSubject;
            documentState.IsDocumentModified = previousIsDocumentModified;
        }

        /// <summary>
        /// object.Equals handles null strings. Setting an equal value does nothing and leaves the
        /// date untouched. The date is stamped after setNewValue has already raised
        /// PropertyChanged.
        /// </summary>
        void SetValue<T>(T fieldValue, T value, Action setNewValue) {
            if (!object.Equals(fieldValue, value)) {
                setNewValue();
                annotationData.ModificationDate = DateTimeOffset.Now;
            }
        }
        void RaisePropertyChanged(string propertyName) {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
