/*
 * Caches rendered bitmaps for page tiles along with each page's tile grid, and disposes the
 * bitmaps that are no longer needed. GetTiles builds a page's grid on first request and returns
 * the tiles that intersect the requested rectangle; callers then use GetBitmap or AddBitmap for
 * each tile. A frame is bracketed by BeginDrawing and EndDrawing. Tiles fetched or added in
 * between keep their bitmaps, and every other bitmap is disposed at EndDrawing. Adding, removing
 * or invalidating an annotation disposes the bitmaps of the tiles it touches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Pdf.Drawing {
    public class PdfPageTextureCache<TBitmap> : IDisposable where TBitmap : IDisposable {
        /// <summary>
        /// RebuildGrid steps by tileSize / scale, so at scale 1.5 each step is 600 / 1.5 = 400
        /// units.
        /// </summary>
        const int tileSize = 600;
        /// <summary>
        /// Each tile extends this many units past its step, so with a step of 400 a tile spans 410
        /// units, clipped at the page edge.
        /// </summary>
        const int overlapPixelCount = 10;
        readonly IDictionary<PdfPageTile, TBitmap> dictionary = new Dictionary<PdfPageTile, TBitmap>();
        readonly List<PdfPageTile> lastUsedTiles = new List<PdfPageTile>();
        /// <summary>
        /// Entries are removed only by Clear, so later GetTiles calls for a page reuse its grid
        /// even at a different scale or rotation.
        /// </summary>
        readonly IDictionary<int, IList<PdfPageTile>> tilesDictionary = new Dictionary<int, IList<PdfPageTile>>();

        public void BeginDrawing() {
            lastUsedTiles.Clear();
        }
        public void EndDrawing() {
            // Keys used in this frame are removed from a copy of all keys, and every bitmap left
            // in that copy is disposed.
            List<PdfPageTile> unusedTiles = new List<PdfPageTile>(dictionary.Keys);
            foreach (PdfPageTile tile in lastUsedTiles)
                unusedTiles.Remove(tile);
            RemoveImages(unusedTiles);
        }
        public TBitmap GetBitmap(PdfPageTile key) {
            TBitmap result;
            if (dictionary.TryGetValue(key, out result)) {
                lastUsedTiles.Add(key);
                return result;
            }
            return default(TBitmap);
        }
        public void InvalidateAnnotation(Native.PdfAnnotationState annotationState) {
            // Annotation page numbers are one-based, while grids are keyed by zero-based index; a
            // page with no grid is skipped.
            int pageIndex = annotationState.PageNumber - 1;
            IList<PdfPageTile> tiles;
            if (tilesDictionary.TryGetValue(pageIndex, out tiles))
                RemoveImages(GetAnnotationTiles(tiles, annotationState));
        }
        public IEnumerable<PdfPageTile> GetTiles(Native.PdfPageState state, PdfPoint pageSize, int rotationAngle, float scale, PdfRectangle requestedRectangle) {
            int pageIndex = state.PageIndex;
            Native.PdfObservableCollection<Native.PdfAnnotationState> annotations = state.AnnotationStates;
            IList<PdfPageTile> tiles;
            if (!tilesDictionary.TryGetValue(pageIndex, out tiles)) {
                tiles = RebuildGrid(pageSize, state.Page, rotationAngle, annotations, scale);
                tilesDictionary[pageIndex] = tiles;
            }
            return tiles.Where(tile => tile.UserSpaceBBox.Intersects(requestedRectangle));
        }
        public void AddBitmap(PdfPageTile key, TBitmap bitmap) {
            dictionary[key] = bitmap;
            lastUsedTiles.Add(key);
        }
        public void Clear() {
            foreach (TBitmap bitmap in dictionary.Values)
                bitmap.Dispose();
            dictionary.Clear();
            lastUsedTiles.Clear();
            tilesDictionary.Clear();
        }
        public void AddAnnotation(Native.PdfAnnotationState item) {
            IList<PdfPageTile> tiles;
            if (tilesDictionary.TryGetValue(item.PageNumber - 1, out tiles))
                foreach (PdfPageTile tile in tiles.Where(tile => tile.UserSpaceBBox.Intersects(item.Rect))) {
                    tile.Annotations.Add(item);
                    RemoveImage(tile);
                }
        }
        public void RemoveAnnotation(Native.PdfAnnotationState item) {
            IList<PdfPageTile> tiles;
            if (tilesDictionary.TryGetValue(item.PageNumber - 1, out tiles))
                foreach (PdfPageTile tile in GetAnnotationTiles(tiles, item)) {
                    tile.Annotations.Remove(item);
                    RemoveImage(tile);
                }
        }
        public void Dispose() {
            Clear();
        }

        IEnumerable<PdfPageTile> GetAnnotationTiles(IList<PdfPageTile> tiles, Native.PdfAnnotationState annotationState) {
            return tiles.Where(tile => tile.Annotations.Contains(annotationState));
        }
        IList<PdfPageTile> RebuildGrid(PdfPoint pageSize, PdfPage page, int rotationAngle, IList<Native.PdfAnnotationState> annotations, float scale) {
            IList<PdfPageTile> tiles = new List<PdfPageTile>();
            PdfRectangle cropBox = page.CropBox;
            // Inverts the combined crop box shift and page transformation, which maps grid
            // rectangles back to PDF user space for the intersection tests.
            PdfTransformationMatrix matrix = PdfTransformationMatrix.Invert(PdfTransformationMatrix.Multiply(new PdfTransformationMatrix(1, 0, 0, 1, -cropBox.Left, -cropBox.Bottom), PdfRenderingUtils.CreatePageTransformationMatrix(page, rotationAngle)));
            double tileSizeInPageSpace = tileSize / scale;
            double deviceHeight = pageSize.Y;
            double pageWidth = pageSize.X;
            double overlapInPageSpace = tileSizeInPageSpace + overlapPixelCount;
            for (double y = 0; y < deviceHeight; y += tileSizeInPageSpace) {
                // The last row and column are clipped to the page size. For example, a page 1000
                // high with a step of 400 gets rows starting at 0, 400 and 800, and the last row
                // ends at 1000.
                double newY = Math.Min(y + overlapInPageSpace, deviceHeight);
                for (double x = 0; x < pageWidth; x += tileSizeInPageSpace) {
                    PdfRectangle rect = new PdfRectangle(x, y, Math.Min(x + overlapInPageSpace, pageWidth), newY);
                    PdfRectangle userSpaceBBox = matrix.TransformBoundingBox(rect);
                    // Each tile records the annotations that overlap it; InvalidateAnnotation and
                    // RemoveAnnotation search these sets.
                    tiles.Add(new PdfPageTile(scale, userSpaceBBox, annotations.Where(annotation => annotation.Rect.Intersects(userSpaceBBox))));
                }
            }
            return tiles;
        }
        void RemoveImages(IEnumerable<PdfPageTile> tiles) {
            foreach (PdfPageTile tile in tiles)
                RemoveImage(tile);
        }
        void RemoveImage(PdfPageTile tile) {
            TBitmap bitmap;
            if (dictionary.TryGetValue(tile, out bitmap)) {
                bitmap.Dispose();
                dictionary.Remove(tile);
            }
        }
    }
}
