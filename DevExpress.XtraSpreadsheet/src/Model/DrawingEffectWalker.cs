/*
 * Builds a 5×5 color matrix from the effects attached to a picture's blip fill. The constructor
 * takes the image and effect collection only when the drawing object is a Picture, and it starts
 * the matrix as the identity. Walk then passes this walker to each effect through effect.Visit,
 * and the effect calls back into its matching visit method. Effects are handled in collection
 * order, and each one writes straight into the shared matrix, so a later effect overwrites entries
 * set by an earlier one. Only the grayscale and luminance callbacks change the matrix. The other
 * callbacks are virtual and empty, so a derived walker can supply them.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region DrawingEffectWalker
    public class DrawingEffectWalker : DevExpress.Office.Drawing.IDrawingEffectVisitor {
        #region Fields
        System.Drawing.Image image;
        DevExpress.Office.Drawing.DrawingEffectCollection effects;      
        /// <summary>
        /// Jagged 5×5 matrix shared by all visit methods; the constructor fills it before any
        /// effect runs.
        /// </summary>
        float[][] colorMatrixElements = new float[5][];
        #endregion
        /// <summary>
        /// For anything other than a Picture, both image and effects stay null, so Walk leaves the
        /// identity matrix untouched.
        /// </summary>
        public DrawingEffectWalker(IDrawingObject drawingObject) {
            Picture picture = drawingObject as Picture;
            if (picture != null) {
                this.image = picture.Image.NativeImage;
                this.effects = picture.PictureFill.Blip.Effects;
            }
            else {
                this.image = null;
                this.effects = null;
            }
            // Identity rows: with no effects, the matrix passes colors through unchanged.
            this.colorMatrixElements[0] = new float[] { 1, 0, 0, 0, 0 };
            this.colorMatrixElements[1] = new float[] { 0, 1, 0, 0, 0 };
            this.colorMatrixElements[2] = new float[] { 0, 0, 1, 0, 0 };
            this.colorMatrixElements[3] = new float[] { 0, 0, 0, 1, 0 };
            this.colorMatrixElements[4] = new float[] { 0, 0, 0, 0, 1 };
        }
        #region Properties
        /// <summary>
        /// Returns the live array rather than a copy, so callers see the changes made by Walk and
        /// can also modify the walker's matrix.
        /// </summary>
        public float[][] ColorMatrixElements { get { return colorMatrixElements; } }
        #endregion
        /// <summary>
        /// Does nothing when the drawing object was not a Picture.
        /// </summary>
        public void Walk() {
            if (effects != null)
                effects.ForEach(this.ApplyEffect);
        }
        void ApplyEffect(DevExpress.Office.Drawing.IDrawingEffect effect) {
            effect.Visit(this);
        }
        #region IDrawingEffectVisitor Members
        public virtual void AlphaCeilingEffectVisit() {
        }
        public virtual void AlphaFloorEffectVisit() {
        }
        /// <summary>
        /// Sets every entry of the top-left 3×3 block to 0.2, so the red, green and blue outputs
        /// each become 0.2 × (R + G + B). For example, channels 100, 50 and 30 all turn into 36.
        /// </summary>
        public virtual void GrayScaleEffectVisit() {
            float a = 0.2F;
            this.colorMatrixElements[0][0] = a;
            this.colorMatrixElements[0][1] = a;
            this.colorMatrixElements[0][2] = a;
            this.colorMatrixElements[1][0] = a;
            this.colorMatrixElements[1][1] = a;
            this.colorMatrixElements[1][2] = a;
            this.colorMatrixElements[2][0] = a;
            this.colorMatrixElements[2][1] = a;
            this.colorMatrixElements[2][2] = a;
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaBiLevelEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaInverseEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaModulateEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaModulateFixedEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaOutsetEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.AlphaReplaceEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.BiLevelEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.BlendEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.BlurEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.ColorChangeEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.ContainerEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.DuotoneEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.Effect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.FillEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.FillOverlayEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.GlowEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.HSLEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.InnerShadowEffect drawingEffect) {
        }
        /// <summary>
        /// Each part runs only when its value is non-zero. Brightness is divided by 100000 and
        /// written to the first three entries of row 3. Contrast sets the red, green and blue
        /// diagonal entries to Contrast / 50000, then writes -Contrast / 100000 into the same row-3
        /// entries, so when both values are non-zero the contrast step replaces the brightness
        /// values.
        /// </summary>
        public virtual void Visit(DevExpress.Office.Drawing.LuminanceEffect drawingEffect) {
            if (drawingEffect.Bright != 0) {
                float bright = drawingEffect.Bright / 100000;
                this.colorMatrixElements[3][0] = bright;
                this.colorMatrixElements[3][1] = bright;
                this.colorMatrixElements[3][2] = bright;

            }
            if (drawingEffect.Contrast != 0) {
                int contrastCoeff = 50000;
                float constrast = drawingEffect.Contrast / contrastCoeff;
                this.colorMatrixElements[0][0] = constrast;
                this.colorMatrixElements[1][1] = constrast;
                this.colorMatrixElements[2][2] = constrast;
                float additionalBright = -drawingEffect.Contrast / 100000;
                this.colorMatrixElements[3][0] = additionalBright;
                this.colorMatrixElements[3][1] = additionalBright;
                this.colorMatrixElements[3][2] = additionalBright;
            }
        }
        public virtual void Visit(DevExpress.Office.Drawing.OuterShadowEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.PresetShadowEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.ReflectionEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.RelativeOffsetEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.SoftEdgeEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.SolidColorReplacementEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.TintEffect drawingEffect) {
        }
        public virtual void Visit(DevExpress.Office.Drawing.TransformEffect drawingEffect) {
        }
        #endregion
    }
    #endregion
}
