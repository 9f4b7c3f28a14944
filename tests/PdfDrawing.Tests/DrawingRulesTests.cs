/*
 * Tests of DevExpress.Pdf.Drawing's renderers, page tile cache, annotation controllers, font
 * registration and saving. Each test builds its own bitmaps, document state from the Example
 * helpers, or controllers, and asserts a single rule or branch. Parallel runs are turned off for
 * the whole assembly because some tests count files in the temp and font folders, and another test
 * running at the same time could change those counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using DevExpress.Pdf;
using DevExpress.Pdf.Drawing;
using DevExpress.Pdf.Drawing.DirectX;
using DevExpress.Pdf.Native;
using PdfDrawingExample;
using Xunit;

// Temp files and folders are counted: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfDrawing.Tests {
	/// <summary>
	/// Rules and branches of DevExpress.Pdf.Drawing's own code.
	/// </summary>
	public class DrawingRulesTests {
		/// <summary>
		/// Shorthand for a vertex with a position and a colour.
		/// </summary>
		static PdfRenderingVertex V(float x, float y, Color color) {
			return new PdfRenderingVertex(new PointF(x, y), color);
		}

		[Fact]
		public void FlatTriangleWhoseFirstAndThirdPointsMeetIsALineFromTheSecond() {
			using(Bitmap bitmap = new Bitmap(100, 100))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				graphics.Clear(Color.White);
				new GdiPlusNativeRenderer(graphics).FillTriangles(new[] { new PdfRenderingTriangle(V(10, 50, Color.Red), V(90, 50, Color.Lime), V(10, 50, Color.Blue)) });
				// Pixels are sampled two units in from each end. x=88 is beside the lime second
				// point, and x=12 is beside the shared point, which is expected to take the third
				// vertex's blue, not the first's red.
				Color nearSecond = bitmap.GetPixel(88, 50), nearThird = bitmap.GetPixel(12, 50);
				Assert.True(nearSecond.G > 200 && nearSecond.R < 50, Example.Rgb(nearSecond));
				Assert.True(nearThird.B > 200 && nearThird.R < 50, Example.Rgb(nearThird));
			}
		}

		[Fact]
		public void TriangleWithThreeEqualPointsDrawsNothing() {
			using(Bitmap bitmap = new Bitmap(20, 20))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				graphics.Clear(Color.White);
				// All three vertices coincide, so the fill must leave the white background
				// untouched.
				new GdiPlusNativeRenderer(graphics).FillTriangles(new[] { new PdfRenderingTriangle(V(5, 5, Color.Red), V(5, 5, Color.Red), V(5, 5, Color.Red)) });
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
			}
		}

		[Fact]
		public void IsolatedOperationRestoresTheTransformWhenItThrows() {
			using(Bitmap bitmap = new Bitmap(10, 10))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				GdiPlusNativeRenderer renderer = new GdiPlusNativeRenderer(graphics);
				// The translation is set inside the isolated operation. Afterwards the transform
				// must be back to identity even though the action threw.
				Assert.Throws<InvalidOperationException>(() => renderer.PerformIsolatedOperation(() => {
					renderer.TranslateTransform(5, 5);
					throw new InvalidOperationException();
				}));
				Assert.True(graphics.Transform.IsIdentity);
			}
		}

		[Fact]
		public void ShadingCoordinatesFlipIntoTheBitmap() {
			PdfShading shading = new PdfGouraudShadedTriangleMesh { BoundingBox = new PdfRectangle(0, 0, 200, 100) };
			// Box 200×100 into a 100×100 bitmap: x scales by 0.5, so 50 becomes 25. y=100 is the
			// box's top, which flips to bitmap row 0.
			IShadingCoordsConverter converter = new PdfBitmapShadingCoordsConverter(shading, 100, 100);
			Assert.Equal(new PointF(25, 0), converter.Convert(new PdfPoint(50, 100)));
			// With no bounding box, every point converts to PointF.Empty.
			IShadingCoordsConverter withoutBox = new PdfBitmapShadingCoordsConverter(new PdfGouraudShadedTriangleMesh(), 100, 100);
			Assert.Equal(PointF.Empty, withoutBox.Convert(new PdfPoint(50, 100)));
		}

		[Fact]
		public void RotatedPageSwapsTheDeviceBoxAndPutsTheCropTopLeftAtItsCorner() {
			PdfDocumentState state = Example.CreateDocumentState();
			state.RotationAngle = 90;
			PdfPagePrintingInfo info = new PdfPagePrintingInfo(2f, PdfRenderMode.View, state, 0, PointF.Empty);
			// A 90° rotation swaps width and height, giving 792×612.
			Assert.Equal("[0 0 792 612]", info.UnscaledRotatedDeviceBBox.ToString());
			// At scale 2 the crop's top-left lands at x = 792 × 2 = 1584 on row 0, the device
			// box's top-right corner.
			Assert.Equal("(1584, 0)", info.UserToDeviceMatrix.Transform(Example.CropBox.TopLeft).ToString());
		}

		[Fact]
		public void TileGridIsKeptPerPageUntilClear() {
			PdfPageState pageState = Example.CreateDocumentState().GetPageState(0);
			using(PdfPageTextureCache<ExampleBitmap> cache = new PdfPageTextureCache<ExampleBitmap>()) {
				PdfPoint size = pageState.Page.GetSize(0);
				Assert.Equal(9, cache.GetTiles(pageState, size, 0, 2f, Example.CropBox).Count());
				// Another scale still gets the grid built at scale 2.
				Assert.Equal(9, cache.GetTiles(pageState, size, 0, 1f, Example.CropBox).Count());
				// Clear drops the kept grid, so the next call builds a new one at scale 1, with 4
				// tiles instead of 9.
				cache.Clear();
				Assert.Equal(4, cache.GetTiles(pageState, size, 0, 1f, Example.CropBox).Count());
			}
		}

		[Fact]
		public void DrawingPassKeepsOnlyTheTilesItUsed() {
			PdfPageState pageState = Example.CreateDocumentState().GetPageState(0);
			using(PdfPageTextureCache<ExampleBitmap> cache = new PdfPageTextureCache<ExampleBitmap>()) {
				List<PdfPageTile> tiles = cache.GetTiles(pageState, pageState.Page.GetSize(0), 0, 2f, Example.CropBox).ToList();
				ExampleBitmap used = new ExampleBitmap(), unused = new ExampleBitmap();
				cache.AddBitmap(tiles[0], used);
				cache.AddBitmap(tiles[1], unused);
				// Inside a drawing pass, GetBitmap marks a tile as used. Tile 2 never had a
				// bitmap, so it yields null.
				cache.BeginDrawing();
				Assert.Null(cache.GetBitmap(tiles[2]));
				Assert.Same(used, cache.GetBitmap(tiles[0]));
				// EndDrawing disposes and forgets every bitmap not fetched during the pass: tile
				// 1's bitmap goes even though it was added, and tile 0's stays.
				cache.EndDrawing();
				Assert.True(unused.IsDisposed);
				Assert.False(used.IsDisposed);
				Assert.Null(cache.GetBitmap(tiles[1]));
			}
		}

		[Fact]
		public void RemovedAnnotationDropsTheImagesOfTheTilesThatHeldIt() {
			PdfPageState pageState = Example.CreateDocumentState().GetPageState(0);
			// The note's rectangle lies in the first tile.
			PdfMarkupAnnotationState note = new PdfMarkupAnnotationState(1, new PdfRectangle(100, 100, 200, 150));
			pageState.AnnotationStates.Add(note);
			using(PdfPageTextureCache<ExampleBitmap> cache = new PdfPageTextureCache<ExampleBitmap>()) {
				List<PdfPageTile> tiles = cache.GetTiles(pageState, pageState.Page.GetSize(0), 0, 2f, Example.CropBox).ToList();
				foreach(PdfPageTile tile in tiles)
					cache.AddBitmap(tile, new ExampleBitmap());
				// The rect moved away: the tile is still found through its recorded annotations.
				note.Rect = new PdfRectangle(600, 700, 610, 710);
				// Removing the note clears the bitmap and the annotation list of exactly the tiles
				// that recorded it. The count shows that only tile 0 did.
				cache.RemoveAnnotation(note);
				Assert.Null(cache.GetBitmap(tiles[0]));
				Assert.Empty(tiles[0].Annotations);
				Assert.Equal(tiles.Count - 1, tiles.Count(t => cache.GetBitmap(t) != null));
			}
		}

		[Fact]
		public void TileListGrowsToTheUnionAndCountsSharedAnnotationsOnce() {
			PdfLinkAnnotationState link = new PdfLinkAnnotationState(1, new PdfRectangle(0, 0, 1, 1));
			// The same link appears three times across two tiles.
			PdfPageTileInfoList list = new PdfPageTileInfoList {
				new PdfPageTileInfo(new PdfPageTile(1, new PdfRectangle(0, 0, 10, 10), new[] { link }), null),
				new PdfPageTileInfo(new PdfPageTile(1, new PdfRectangle(5, 20, 30, 40), new[] { link, link }), null)
			};
			// The union of [0 0 10 10] and [5 20 30 40] is [0 0 30 40].
			Assert.Equal("[0 0 30 40]", list.RequestedRectangle.ToString());
			// Shared annotations are counted once.
			Assert.Single(list.Annotations);
		}

		[Fact]
		public void DirectRenderingWithAnEmptyTargetSkipsTheWhiteBackground() {
			PdfDocumentState state = Example.CreateDocumentState();
			using(PdfGDIDocumentRenderer renderer = new PdfGDIDocumentRenderer(1024))
			using(Bitmap bitmap = new Bitmap(10, 10))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				graphics.Clear(Color.Blue);
				PdfPagePrintingInfo info = new PdfPagePrintingInfo(0.01f, PdfRenderMode.View, state, 0, PointF.Empty);
				// With an empty target rectangle, nothing is painted and the blue stays.
				renderer.RenderPageContentDirect(info, PointF.Empty, graphics, Rectangle.Empty);
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
				// With a real target rectangle, the white page background is painted first.
				renderer.RenderPageContentDirect(info, PointF.Empty, graphics, new Rectangle(0, 0, 10, 10));
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
			}
		}

		[Fact]
		public void ViewerRotationIsAppliedToADocumentStateSetLater() {
			PdfDocumentState state = Example.CreateDocumentState();
			PdfViewerBackend backend = new PdfViewerBackend(new ExampleViewerController());
			// The rotation is set before any document state exists.
			backend.RotationAngle = 270;
			backend.SetDocumentState(state);
			// The state set later picks up the backend's 270°.
			Assert.Equal(270, state.RotationAngle);
		}

		[Fact]
		public void ButtonFieldControllerFollowsItsFlags() {
			PdfDocumentStateController controller = new PdfDocumentStateController(new ExampleViewerController(), Example.CreateDocumentState());
			PdfAnnotationStateControllerFactory factory = new PdfAnnotationStateControllerFactory(controller);
			Func<PdfInteractiveFormFieldFlags, PdfAnnotationStateController> create = flags =>
				factory.Create(new PdfButtonFormFieldWidgetAnnotationState(1, new PdfRectangle(0, 0, 1, 1), new PdfButtonFormField { Flags = flags }));
			// Radio wins over Pushbutton when both flags are set. Pushbutton alone gives a plain
			// button. No flags give a check box.
			Assert.IsType<PdfRadioButtonAnnotationStateController>(create(PdfInteractiveFormFieldFlags.Radio | PdfInteractiveFormFieldFlags.Pushbutton));
			Assert.IsType<PdfButtonAnnotationStateController>(create(PdfInteractiveFormFieldFlags.Pushbutton));
			Assert.IsType<PdfCheckBoxAnnotationStateController>(create(PdfInteractiveFormFieldFlags.None));
		}

		[Fact]
		public void MarkupWithoutTooltipTextShowsNoTooltip() {
			ExampleViewerController viewer = new ExampleViewerController();
			PdfDocumentStateController controller = new PdfDocumentStateController(viewer, Example.CreateDocumentState());
			PdfMarkupAnnotationStateController markup = new PdfMarkupAnnotationStateController(controller, new PdfMarkupAnnotationState(1, new PdfRectangle(0, 0, 100, 100)));
			// The mouse moves over the markup and then away from it. With no tooltip text, the
			// viewer must receive no calls at all.
			markup.MouseMove(new PdfMouseAction(0, new PdfPoint(50, 50)));
			markup.MouseMove(new PdfMouseAction(0, new PdfPoint(500, 500)));
			Assert.Empty(viewer.Calls);
		}

		[Fact]
		public void TextMarkupIsSelectableOnlyWhenTheViewerIsNotReadOnly() {
			ExampleViewerController viewer = new ExampleViewerController { ReadOnly = true };
			PdfDocumentStateController controller = new PdfDocumentStateController(viewer, Example.CreateDocumentState());
			PdfTextMarkupAnnotationStateController markup = new PdfTextMarkupAnnotationStateController(controller,
				new PdfTextMarkupAnnotationState(2, new PdfRectangle(0, 0, 1, 1), new PdfTextMarkupAnnotation()));
			// SupportsSelection follows the viewer's ReadOnly flag each time it is read, not once
			// at construction.
			Assert.False(markup.SupportsSelection);
			viewer.ReadOnly = false;
			Assert.True(markup.SupportsSelection);
			// The annotation info carries the page number the state was built with.
			Assert.Equal(2, markup.CreateAnnotationInfo().PageNumber);
		}

		[Fact]
		public void PropertiesFormStampsOnlyRealChangesAndDropsAlpha() {
			ExampleViewerController viewer = new ExampleViewerController();
			PdfTextMarkupAnnotationData data = new PdfTextMarkupAnnotationData { Color = new PdfRGBColor(0, 0, 1), Opacity = 1, Subject = "s" };
			PdfAnnotationPropertiesFormViewModel model = new PdfAnnotationPropertiesFormViewModel(data, viewer, Example.CreateDocumentState());
			// The same subject, and an opaque blue equal to the data's PdfRGBColor(0, 0, 1), count
			// as no change. So no modification date is stamped and the viewer is not called.
			model.Subject = "s";
			model.Color = Color.FromArgb(255, 0, 0, 255);
			Assert.Null(data.ModificationDate);
			Assert.Empty(viewer.Calls);
			// Alpha 10 is dropped and the colour is stored as opaque red. The real change stamps
			// the data's modification date but not the model's own.
			model.Color = Color.FromArgb(10, 255, 0, 0);
			Assert.Equal(Color.FromArgb(255, 255, 0, 0).ToArgb(), model.Color.ToArgb());
			Assert.NotNull(data.ModificationDate);
			Assert.Null(model.ModificationDate);
		}

		[Fact]
		public void Type3KeyIgnoresPositionAndTruncatesTheMatrix() {
			PdfFont font = new PdfFont("T3");
			PdfCommandList glyph = new PdfCommandList();
			// Only the matrix's scale a and the translation e, f vary between keys.
			Func<double, double, PdfType3FontGlyphsCacheKey> key = (a, e) => new PdfType3FontGlyphsCacheKey(font, glyph, 0, new PdfTransformationMatrix(a, 0, 0, 1, e, e));
			// Translation 300 against 0 is ignored. Cutting a to three decimals makes 0.5004 and
			// 0.5009 both 0.500, while 0.5014 becomes 0.501 and differs.
			Assert.Equal(key(0.5004, 0), key(0.5009, 300));
			// Equal keys must also hash alike, or cache lookups would miss.
			Assert.Equal(key(0.5004, 0).GetHashCode(), key(0.5009, 300).GetHashCode());
			Assert.NotEqual(key(0.5004, 0), key(0.5014, 0));
		}

		[Fact]
		public void LucidaConsoleSubstituteIsFixedPitchAndSymbolIsRefused() {
			PdfFontRegistrationData lucida = new PdfTrueTypeFontRegistrator(new PdfFont("Lucida Console"), null).CreateSubstituteFontData();
			// The substitute for Lucida Console must be fixed pitch and not variable pitch.
			Assert.True(lucida.PitchAndFamily.HasFlag(FontPitchAndFamily.FixedPitch));
			Assert.False(lucida.PitchAndFamily.HasFlag(FontPitchAndFamily.VariablePitch));
			// Symbol is not substituted by a font of the same name.
			Assert.NotEqual("Symbol", new PdfTrueTypeFontRegistrator(new PdfFont("Symbol"), null).CreateSubstituteFontData().Name);
		}

		[Fact]
		public void Type1FontFilesAreDeletedOnDispose() {
			using(PdfFontStorage storage = new PdfFontStorage()) {
				PdfType1FontRegistrator registrator = new PdfType1FontRegistrator(storage, new PdfFont("Times-Roman"), new PdfType1FontProgramFacade());
				try {
					registrator.Register();
				} catch(EntryPointNotFoundException) {
					// gdi32's AddFontResourceEx exists only on Windows.
				} catch(DllNotFoundException) {
				}
				// Registration leaves two files in the storage's font folder, whether or not the
				// Windows font call was available.
				Assert.Equal(2, Directory.GetFiles(storage.FontFolderName).Length);
				// Disposing the registrator deletes its files but leaves the folder.
				registrator.Dispose();
				Assert.Empty(Directory.GetFiles(storage.FontFolderName));
			}
		}

		[Fact]
		public void SavingToTheDocumentsOwnStreamIsRefused() {
			PdfDocument document = Example.CreateDocumentState().Document;
			using(MemoryStream stream = new MemoryStream()) {
				// After this first write, the stream counts as the document's own.
				PdfDocumentWritingHelper.Write(stream, document, new PdfSaveOptions(), false);
				// A second write to the same stream is refused with ArgumentException.
				Assert.Throws<ArgumentException>(() => PdfDocumentWritingHelper.Write(stream, document, new PdfSaveOptions(), false));
			}
		}

		[Fact]
		public void OverwriteLeavesNoTempFileBehind() {
			string folder = Path.Combine(Path.GetTempPath(), "pdfdrawing-tests");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "overwrite.pdf");
			File.WriteAllText(path, "old");
			// Counts tmp*.tmp files in the temp folder before the overwrite, so any file the write
			// leaves there shows up as a difference.
			int tempFiles = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Length;
			// Overwrite is true, and null means no error. The old text is replaced by a file
			// starting with %PDF.
			Assert.Null(PdfDocumentWritingHelper.Write(path, Example.CreateDocumentState().Document, new PdfSaveOptions(), true, null));
			Assert.StartsWith("%PDF", File.ReadAllText(path));
			Assert.Equal(tempFiles, Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Length);
		}

		[Fact]
		public void LargeHighlightGlyphGetsTheWideBar() {
			using(Bitmap glyph = new Bitmap(32, 32))
			using(Bitmap painted = (Bitmap)PdfTextHighlightColorRectanglePainter.DrawLargeImageColorRectangle(glyph, Color.Red)) {
				// On a 32×32 glyph the red bar covers (30, 30) but neither (30, 25) above it nor
				// (0, 30) at the left edge. Both of those stay fully transparent.
				Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(30, 30).ToArgb());
				Assert.Equal(0, painted.GetPixel(0, 30).A);
				Assert.Equal(0, painted.GetPixel(30, 25).A);
			}
		}

		[Fact]
		public void RectangularClipPathStaysAxisAlignedAndNoClipGivesNoBounds() {
			using(PdfDirectXGraphicsState state = new PdfDirectXGraphicsState(new PdfDirectXAxisAlignedClipBuilder(null, new PdfRectangle(0, 0, 100, 100)))) {
				// The path 50–200, scaled by 2, spans 100–400 and meets the 0–100 view only at its
				// corner.
				state.IntersectClip(new[] { new PdfGraphicsPath(new PdfRectangle(50, 50, 200, 200)) }, true, new PdfTransformationMatrix(2, 0, 0, 2, 0, 0));
				Assert.IsType<PdfDirectXAxisAlignedClipBuilder>(state.ClipState);
				// The clip stays axis-aligned, and its bounds shrink to the zero-size rectangle at
				// (100, 100).
				Assert.Equal("[100 100 100 100]", state.ClipState.ClipBounds.ToString());
			}
			using(PdfDirectXGraphicsState state = new PdfDirectXGraphicsState(new PdfDirectXAxisAlignedClipBuilder(null, null)))
				Assert.Null(state.GetClippedBounds(new PdfRectangle(0, 0, 1, 1)));
		}

		[Fact]
		public void ContentWhollyOutsideTheViewportIsNotDrawn() {
			// The device arguments are null, so the test passes only if neither call below reaches
			// them.
			using(PdfDirectXRenderingDeviceContext context = new PdfDirectXRenderingDeviceContext(null, PdfTransformationMatrix.Identity, new PdfRectangle(0, 0, 100, 100), null, null)) {
				// The rectangle at 200–300 lies wholly outside the 0–100 viewport.
				context.DrawImage(dc => { }, new PdfRectangle(200, 200, 300, 300));
				context.Blend(dc => { }, new PdfRectangle(200, 200, 300, 300), default(DevExpress.DirectX.D2D1_BLEND_MODE));
			}
		}

		[Fact]
		public void OnlyNegativeHResultsThrow() {
			// Zero and positive HRESULTs return quietly.
			PdfUnmanagedCodeHelpers.CheckHResult(0);
			PdfUnmanagedCodeHelpers.CheckHResult(1);
			// Setting the sign bit makes this value negative as an int. It is expected to surface
			// as OutOfMemoryException.
			Assert.Throws<OutOfMemoryException>(() => PdfUnmanagedCodeHelpers.CheckHResult(unchecked((int)0x8007000E)));
		}

		[Fact]
		public void TempFolderIsNewAndExists() {
			// Each call gives a new folder that already exists.
			string first = PdfTempFolder.Create(), second = PdfTempFolder.Create();
			Assert.NotEqual(first, second);
			Assert.True(Directory.Exists(first));
			// Both folders are removed so the temp folder is left as it was.
			Directory.Delete(first);
			Directory.Delete(second);
		}
	}
}
