/*
 * Holds a list box's first visible item index together with its selected values;
 * PdfChoiceFormFieldWidgetAnnotationStateController reads TopIndex from it.
 */
using System.Collections.Generic;

namespace DevExpress.Pdf.Drawing {
    public class PdfListBoxEditValue {
        readonly int topIndex;
        readonly IList<string> selectedValues;

        public int TopIndex { get { return topIndex; } }
        public IList<string> SelectedValues { get { return selectedValues; } }

        public PdfListBoxEditValue(int topIndex, IList<string> selectedValues) {
            this.topIndex = topIndex;
            this.selectedValues = selectedValues;
        }
    }
}
