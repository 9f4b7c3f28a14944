/*
 * Describes one cell of a page grid: its user-space box, the scale it was built for, and the
 * annotations that overlap it. The constructor copies the annotations into a set that the cache
 * later updates. Equality is not overridden, so tiles act as dictionary keys by reference.
 */
using System.Collections.Generic;

using DevExpress.Pdf.Native;

namespace DevExpress.Pdf.Drawing {
    public class PdfPageTile {
        readonly float scale;
        readonly ISet<PdfAnnotationState> annotations;
        readonly PdfRectangle userSpaceBBox;

        public float Scale { get { return scale; } }
        public PdfRectangle UserSpaceBBox { get { return userSpaceBBox; } }
        public ISet<PdfAnnotationState> Annotations { get { return annotations; } }

        public PdfPageTile(float scale, PdfRectangle userSpaceBBox, IEnumerable<PdfAnnotationState> annotations) {
            this.scale = scale;
            this.annotations = new HashSet<PdfAnnotationState>(annotations);
            this.userSpaceBBox = userSpaceBBox;
        }
    }
}
