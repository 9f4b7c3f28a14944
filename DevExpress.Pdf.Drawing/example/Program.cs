// Example for DevExpress.Pdf.Drawing (DevExpress.Pdf.Drawing): runs the drawing back-end's own code as far as it runs on Mono - the GDI+
// renderer drawing a Gouraud-shaded mesh into a bitmap, page and tile geometry, the page texture cache, font registration,
// the temp folder, annotation controllers - and prints what it computed. The PDF engine around it is the stand-in under
// stubs/; Direct2D and gdi32 exist only on Windows and are reported as such.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using DevExpress.Pdf;
using DevExpress.Pdf.Drawing;
using DevExpress.Pdf.Drawing.DirectX;
using DevExpress.Pdf.Drawing.Printing;
using DevExpress.Pdf.Native;

namespace PdfDrawingExample {
	/// <summary>
	/// Named results in the order they were computed.
	/// </summary>
	public class ExampleReport {
		/// <summary>
		/// Pairs are kept in insertion order and duplicate keys are allowed, so Main prints the
		/// results in exactly the order the sections added them.
		/// </summary>
		readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
		public IList<KeyValuePair<string, string>> Items { get { return items; } }
		/// <summary>
		/// First throws InvalidOperationException for a key that was never added; with duplicate
		/// keys the earliest value wins.
		/// </summary>
		public string this[string key] { get { return items.First(i => i.Key == key).Value; } }
		public void Add(string key, object value) {
			// Converting with the invariant culture keeps decimals printed with '.' on any machine
			// culture; a null value becomes an empty string.
			items.Add(new KeyValuePair<string, string>(key, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>
	/// The viewer side DevExpress.Pdf.Drawing calls back: records what it was asked to do.
	/// </summary>
	public class ExampleViewerController : IPdfViewerController {
		/// <summary>
		/// Each callback is appended as a short text in arrival order; Annotations reads this list
		/// to show which tooltip calls the markup controller made, then clears it.
		/// </summary>
		public List<string> Calls { get; } = new List<string>();
		public bool ReadOnly { get; set; }
		/// <summary>
		/// A fixed path: nothing here opens or checks a file.
		/// </summary>
		public string DocumentFilePath { get { return "example.pdf"; } }
		public void ShowTooltip(PdfToolTipSettings settings) { Calls.Add("ShowTooltip:" + settings.Text); }
		public void HideTooltip() { Calls.Add("HideTooltip"); }
		public void Invalidate(PdfDocumentStateChangedFlags flags) { Calls.Add("Invalidate:" + flags); }
		public void InvalidateAnnotation(PdfInvalidatePageEventArgs e) { Calls.Add("InvalidateAnnotation:" + e.PageIndex); }
		/// <summary>
		/// Returns null, so no editor bitmap is ever supplied to callers.
		/// </summary>
		public Bitmap GetEditorBitmap(PdfEditorSettings settings) { return null; }
	}

	/// <summary>
	/// Opens the renderer's protected bitmap path (what the printing pipeline calls).
	/// </summary>
	public class ExampleGdiRenderer : PdfGDIDocumentRenderer {
		/// <summary>
		/// The capacity goes unchanged to the base constructor; GdiDocumentRenderer passes 30 *
		/// 1024 * 1024 = 31457280.
		/// </summary>
		public ExampleGdiRenderer(long cacheCapacity) : base(cacheCapacity) {
		}
		/// <summary>
		/// Makes the protected RenderToBitmap callable from the example's sections.
		/// </summary>
		public void Render(PdfPagePrintingInfo info, Bitmap bitmap) {
			RenderToBitmap(info, bitmap);
		}
		public void RenderTiles(PdfPageRenderingInfo info) {
			// Makes the protected RenderPageContent callable, always with null as its second
			// argument.
			RenderPageContent(info, null);
		}
	}

	/// <summary>
	/// A disposable that only records whether Dispose ran, so the texture and glyph cache sections
	/// can count which values their caches disposed.
	/// </summary>
	public class ExampleBitmap : IDisposable {
		public bool IsDisposed { get; private set; }
		/// <summary>
		/// Repeated calls just set the flag again.
		/// </summary>
		public void Dispose() { IsDisposed = true; }
	}

	public static class Example {
		/// <summary>
		/// Left, bottom, right, top: 648 - 36 = 612 wide and 810 - 18 = 792 high, the page size the
		/// other sections scale from.
		/// </summary>
		public static readonly PdfRectangle CropBox = new PdfRectangle(36, 18, 648, 810);

		/// <summary>
		/// Alpha is dropped, so a fully transparent pixel prints the same as an opaque one of the
		/// same channels.
		/// </summary>
		public static string Rgb(Color c) {
			return string.Format("{0},{1},{2}", c.R, c.G, c.B);
		}
		/// <summary>
		/// Scans column x from the top row down and returns the first pixel that is not white, or
		/// White when the whole column is blank.
		/// </summary>
		static Color FirstInk(Bitmap bitmap, int x) {
			for(int y = 0; y < bitmap.Height; y++) {
				Color color = bitmap.GetPixel(x, y);
				// ARGB values are compared because Color's == also compares names, and a pixel
				// read back is never the named Color.White.
				if(color.ToArgb() != Color.White.ToArgb())
					return color;
			}
			return Color.White;
		}
		/// <summary>
		/// Colour channels are in the 0..1 range PdfColor takes here, e.g. (1, 0, 0) for red.
		/// </summary>
		static PdfVertex Vertex(double x, double y, double r, double g, double b) {
			return new PdfVertex(new PdfPoint(x, y), new PdfColor(r, g, b));
		}
		/// <summary>
		/// Each call builds a new one-page document with CropBox, so a setting such as
		/// RotationAngle changed in one section never leaks into another.
		/// </summary>
		public static PdfDocumentState CreateDocumentState() {
			PdfDocument document = new PdfDocument();
			document.Pages.Add(new PdfPage(CropBox));
			return new PdfDocumentState(document);
		}

		/// <summary>
		/// GdiPlusNativeRenderer draws a type 4 (Gouraud) shading through the shading painter into a 100x100 bitmap, plus a
		/// palette-mapped area, raw BGRA pixels and a radial gradient.
		/// </summary>
		public static void GdiPlusRenderer(ExampleReport report) {
			// The 100x100 bitmap matches both the width and height passed to DrawShading and the
			// mesh's bounding box, so mesh units map one to one onto pixels.
			using(Bitmap bitmap = new Bitmap(100, 100))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				GdiPlusNativeRenderer renderer = new GdiPlusNativeRenderer(graphics);
				renderer.Clear(Color.White);
				PdfGouraudShadedTriangleMesh mesh = new PdfGouraudShadedTriangleMesh { BoundingBox = new PdfRectangle(0, 0, 100, 100) };
				// PDF y grows upward: (0,0) red is the bitmap's bottom-left, (0,100) blue its top-left.
				mesh.Triangles.Add(new PdfTriangle(Vertex(0, 0, 1, 0, 0), Vertex(100, 0, 0, 1, 0), Vertex(0, 100, 0, 0, 1)));
				// The identity matrix leaves mesh coordinates unchanged.
				PdfShadingPainter.DrawShading(100, 100, mesh, PdfTransformationMatrix.Identity, renderer, false);
				// Bitmap rows grow downward, so (3, 95) is PDF point (3, 5) near the red vertex,
				// (92, 97) is near the green one at (100, 0), (2, 6) is near the blue one at (0,
				// 100).
				report.Add("shading.redCorner", Rgb(bitmap.GetPixel(3, 95)));
				report.Add("shading.greenCorner", Rgb(bitmap.GetPixel(92, 97)));
				report.Add("shading.blueCorner", Rgb(bitmap.GetPixel(2, 6)));
				// (80, 20) is PDF point (80, 80); 80 + 80 = 160 > 100 puts it beyond the
				// hypotenuse x + y = 100, outside the triangle.
				report.Add("shading.outside", Rgb(bitmap.GetPixel(80, 20)));
				// A triangle with less than one unit of area is drawn as a gradient line from its first to its third vertex.
				renderer.Clear(Color.White);
				// Area = 0.5 * 100 * 0.01 = 0.5: a base of 100 along y = 50 and a height of 0.01
				// from the second vertex.
				PdfGouraudShadedTriangleMesh thin = new PdfGouraudShadedTriangleMesh { BoundingBox = new PdfRectangle(0, 0, 100, 100) };
				thin.Triangles.Add(new PdfTriangle(Vertex(0, 50, 1, 0, 0), Vertex(100, 50.01, 0, 1, 0), Vertex(100, 50, 0, 0, 1)));
				PdfShadingPainter.DrawShading(100, 100, thin, PdfTransformationMatrix.Identity, renderer, false);
				// Columns 3 and 96 lie near the red start at x = 0 and the blue end at x = 100.
				report.Add("shading.line.start", Rgb(FirstInk(bitmap, 3)));
				report.Add("shading.line.end", Rgb(FirstInk(bitmap, 96)));
				// Counts the non-white rows in column 50, i.e. how many pixels thick the line came
				// out.
				report.Add("shading.line.rows", Enumerable.Range(0, 100).Count(y => bitmap.GetPixel(50, y).ToArgb() != Color.White.ToArgb()));
			}
			// A separate 40x40 bitmap so the palette, image and gradient checks start from white.
			using(Bitmap bitmap = new Bitmap(40, 40))
			using(Graphics graphics = Graphics.FromImage(bitmap)) {
				GdiPlusNativeRenderer renderer = new GdiPlusNativeRenderer(graphics);
				renderer.Clear(Color.White);
				// Grey level i is replaced by palette[i].
				Color[] palette = Enumerable.Range(0, 256).Select(i => Color.FromArgb(i, i, i)).ToArray();
				// Every other palette entry maps a grey to itself, so only grey 128 changes
				// colour.
				palette[128] = Color.Orange;
				// The callback fills a 10x10 square with grey 128 inside a 20x20 area; pixel (5,
				// 5) lies in that square and shows what the palette turned it into.
				renderer.DrawWithPalette(20, 20, palette, r => r.FillRectangle(Color.FromArgb(128, 128, 128), new Rectangle(0, 0, 10, 10)));
				report.Add("palette.mapped", Rgb(bitmap.GetPixel(5, 5)));
				// Two BGRA pixels per row: blue then half-transparent red, drawn at (20, 20).
				byte[] data = { 255, 0, 0, 255, 0, 0, 255, 255, 255, 0, 0, 255, 0, 0, 255, 255 };
				// Two pixels of 4 bytes give a stride of 8, and 2 rows * 8 = 16 bytes, the whole
				// array.
				renderer.DrawImage(data, 2, 2, 8, new Point(20, 20));
				// (20, 20) and (21, 20) are the first row of the image at the drawing offset.
				report.Add("image.pixel00", Rgb(bitmap.GetPixel(20, 20)));
				report.Add("image.pixel10", Rgb(bitmap.GetPixel(21, 20)));
				// Colours and Positions must have the same length; positions 0 and 1 put red at
				// the start of the blend and yellow at the end.
				ColorBlend blend = new ColorBlend { Colors = new[] { Color.Red, Color.Yellow }, Positions = new[] { 0f, 1f } };
				renderer.DrawGradient(blend, new PointF(30, 30), 9);
				// Samples the exact centre point passed to DrawGradient.
				report.Add("gradient.centre", Rgb(bitmap.GetPixel(30, 30)));
			}
		}

		/// <summary>
		/// Page geometry of a 612x792 crop box at (36, 18): printing info at scale 2 with an offset, and rotated by 90.
		/// </summary>
		public static void PageGeometry(ExampleReport report) {
			PdfDocumentState state = CreateDocumentState();
			// Scale 2, print mode, page 0 and a device offset of (10, 20); the properties read
			// below show how those combine.
			PdfPagePrintingInfo info = new PdfPagePrintingInfo(2f, PdfRenderMode.Print, state, 0, new PointF(10, 20));
			report.Add("page.unscaledDeviceBBox", info.UnscaledDeviceBBox);
			report.Add("page.userToDevice", info.UserToDeviceMatrix);
			// Maps the crop box's bottom-left (36, 18) to device space, showing where the page
			// corner lands after scale and offset.
			report.Add("page.cropBottomLeftOnDevice", info.UserToDeviceMatrix.Transform(CropBox.BottomLeft));
			report.Add("page.pageToDevice", info.PageToDeviceMatrix);
			// Set only after the first info has been read, so the values above are for the
			// unrotated page; the second info is built at scale 1 with no offset.
			state.RotationAngle = 90;
			PdfPagePrintingInfo rotated = new PdfPagePrintingInfo(1f, PdfRenderMode.View, state, 0, PointF.Empty);
			report.Add("page.rotated90.bbox", rotated.UnscaledRotatedDeviceBBox);
			// TopLeft of the crop box is (36, 810).
			report.Add("page.rotated90.cropTopLeftOnDevice", rotated.UserToDeviceMatrix.Transform(CropBox.TopLeft));
		}

		/// <summary>
		/// The page texture cache: its tile grid, which tiles hold an annotation, eviction after a drawing pass, and the tile
		/// list a rendering pass is built from.
		/// </summary>
		public static void TextureCache(ExampleReport report) {
			PdfDocumentState state = CreateDocumentState();
			PdfPageState pageState = state.GetPageState(0);
			PdfMarkupAnnotationState note = new PdfMarkupAnnotationState(1, new PdfRectangle(100, 100, 200, 150));
			// Added before any tiles are requested, so the tile grid is built knowing about the
			// note at (100, 100)-(200, 150).
			pageState.AnnotationStates.Add(note);
			using(PdfPageTextureCache<ExampleBitmap> cache = new PdfPageTextureCache<ExampleBitmap>()) {
				// Page size at rotation 0, the size the tile grid is laid over.
				PdfPoint pageSize = pageState.Page.GetSize(0);
				// Materialised once, so the same tile instances serve as dictionary keys and
				// GetBitmap arguments below.
				List<PdfPageTile> tiles = cache.GetTiles(pageState, pageSize, 0, 2f, CropBox).ToList();
				report.Add("tiles.count", tiles.Count);
				report.Add("tiles.first", tiles[0].UserSpaceBBox);
				report.Add("tiles.last", tiles[tiles.Count - 1].UserSpaceBBox);
				report.Add("tiles.withNote", tiles.Count(t => t.Annotations.Contains(note)));
				// 40..60 by 700..800 is a small area in the crop box's top-left (crop box 36..648
				// by 18..810), so only tiles touching that corner are counted.
				report.Add("tiles.inTopLeftCorner", cache.GetTiles(pageState, pageSize, 0, 2f, new PdfRectangle(40, 700, 60, 800)).Count());
				// One marker per tile, so disposal can be checked per tile after the drawing pass.
				Dictionary<PdfPageTile, ExampleBitmap> bitmaps = tiles.ToDictionary(t => t, t => new ExampleBitmap());
				foreach(PdfPageTile tile in tiles)
					cache.AddBitmap(tile, bitmaps[tile]);
				// Only tiles 0 and 1 are asked for between BeginDrawing and EndDrawing; the next
				// two results show how many bitmaps survived that pass and how many were disposed.
				cache.BeginDrawing();
				cache.GetBitmap(tiles[0]);
				cache.GetBitmap(tiles[1]);
				cache.EndDrawing();
				// Counts tiles that still return a bitmap outside a drawing pass.
				report.Add("cache.keptAfterPass", tiles.Count(t => cache.GetBitmap(t) != null));
				report.Add("cache.disposedAfterPass", bitmaps.Values.Count(b => b.IsDisposed));
				// The link at (40, 20)-(50, 30) sits just inside the crop box's bottom-left corner
				// at (36, 18).
				PdfLinkAnnotationState link = new PdfLinkAnnotationState(1, new PdfRectangle(40, 20, 50, 30));
				cache.AddAnnotation(link);
				// Shows whether adding an annotation discarded tile 0's cached bitmap.
				report.Add("cache.tile0AfterNewAnnotation", cache.GetBitmap(tiles[0]) == null ? "dropped" : "kept");
				report.Add("cache.tile0Annotations", tiles[0].Annotations.Count);

				// The list holds only the first two tiles, with no bitmaps.
				PdfPageTileInfoList list = new PdfPageTileInfoList();
				list.Add(new PdfPageTileInfo(tiles[0], null));
				list.Add(new PdfPageTileInfo(tiles[1], null));
				// The rectangle the two tiles together ask for, and the annotations they carry.
				report.Add("tileList.requested", list.RequestedRectangle);
				report.Add("tileList.annotations", list.Annotations.Count);
				// Scale 2, rotation 0 and view mode, built on the same page the tiles came from.
				PdfPageRenderingInfo renderingInfo = new PdfPageRenderingInfo(pageState.Page, 2f, 0, PdfRenderMode.View, list, null);
				report.Add("tileList.deviceBBox", renderingInfo.UnscaledRotatedDeviceBBox);
				// Maps tile 1's user-space box to device space through the list's matrix.
				report.Add("tileList.tile1OnDevice", renderingInfo.UserToDeviceMatrix.TransformBoundingBox(tiles[1].UserSpaceBBox));
			}
		}

		/// <summary>
		/// The GDI+ document renderer drawing a page into a bitmap (the content interpreter is a stand-in that draws nothing,
		/// so the page comes out white), its cache size, printer choice, and the viewer backend's rotation.
		/// </summary>
		public static void GdiDocumentRenderer(ExampleReport report) {
			PdfDocumentState state = CreateDocumentState();
			using(ExampleGdiRenderer renderer = new ExampleGdiRenderer(30 * 1024 * 1024)) {
				report.Add("renderer.imageCacheSize", renderer.ImageCacheSize);
				// 10 * 1024 * 1024 = 10485760; the next line reads it back.
				renderer.ImageCacheSize = 10 * 1024 * 1024;
				report.Add("renderer.imageCacheSizeAfterSet", renderer.ImageCacheSize);
				// At scale 0.25 the 612x792 page comes to 153x198, the size of the bitmaps below.
				PdfPagePrintingInfo info = new PdfPagePrintingInfo(0.25f, PdfRenderMode.View, state, 0, PointF.Empty);
				using(Bitmap bitmap = new Bitmap(153, 198))
				using(Graphics graphics = Graphics.FromImage(bitmap)) {
					// Pre-filled with blue so any pixel the renderer did not touch stays blue.
					graphics.Clear(Color.Blue);
					// The rectangle (0, 0, 100, 100) contains (50, 50) but not (120, 150), so the
					// two samples compare inside and outside it.
					renderer.RenderPageContentDirect(info, PointF.Empty, graphics, new Rectangle(0, 0, 100, 100));
					report.Add("renderer.direct.inside", Rgb(bitmap.GetPixel(50, 50)));
					report.Add("renderer.direct.outside", Rgb(bitmap.GetPixel(120, 150)));
				}
				using(Bitmap bitmap = new Bitmap(153, 198)) {
					try {
						// Pixel (76, 99) is the centre of the 153x198 bitmap (153 / 2 = 76.5, 198
						// / 2 = 99).
						renderer.Render(info, bitmap);
						report.Add("renderer.buffered", Rgb(bitmap.GetPixel(76, 99)));
					} catch(NotSupportedException e) {
						// Graphics.FromHwnd(IntPtr.Zero) needs an X display under Mono.
						report.Add("renderer.buffered", "needs an X display (" + e.Message + ")");
					}
				}
				using(Bitmap tileBitmap = new Bitmap(20, 20)) {
					// The tile's user box is 80x80 (116 - 36, 98 - 18); at scale 0.25 that is
					// 20x20 pixels, the tile bitmap's size.
					PdfPageTileInfoList tiles = new PdfPageTileInfoList { new PdfPageTileInfo(new PdfPageTile(0.25f, new PdfRectangle(36, 18, 116, 98), new PdfAnnotationState[0]), tileBitmap) };
					try {
						renderer.RenderTiles(new PdfPageRenderingInfo(state.Document.Pages[0], 0.25f, 0, PdfRenderMode.View, tiles, null));
						// The tile is cleared to 13,11,12 first; white is what BitBlt copied from the page buffer.
						report.Add("renderer.tiles", Rgb(tileBitmap.GetPixel(10, 10)));
					} catch(NotSupportedException) {
						report.Add("renderer.tiles", "needs an X display");
					} catch(PdfRenderingOutOfMemoryException) {
						// The tiles are copied out of the page buffer with gdi32's BitBlt.
						report.Add("renderer.tiles", "tile copy needs gdi32 BitBlt");
					}
				}
				// A printer built over the same renderer and state, with default printer settings.
				PdfDocumentPrinter printer = new PdfDocumentPrinter(renderer, state, new PdfPrinterSettings(), new ExampleViewerController());
				// Only the type name of the native printer is reported.
				report.Add("renderer.nativePrinter", renderer.CreateNativePrinter(printer, "example", false).GetType().Name);
			}
			PdfViewerBackend backend = new PdfViewerBackend(new ExampleViewerController());
			// Set before SetDocumentState, so the state's angle read next shows whether the
			// backend passed its rotation on when the state was attached.
			backend.RotationAngle = 90;
			backend.SetDocumentState(state);
			report.Add("backend.documentRotation", state.RotationAngle);
			// Set again after the state is attached, to show whether later changes reach the state
			// too.
			backend.RotationAngle = 180;
			report.Add("backend.documentRotationAfterSet", state.RotationAngle);
		}

		/// <summary>
		/// Registers an embedded TrueType font program (DejaVu Sans from the system's fonts) and reads the substitutes the
		/// registrators describe.
		/// </summary>
		public static void Fonts(ExampleReport report, string trueTypeFile) {
			// Throws FileNotFoundException for a missing path, which stops Run before any later
			// section.
			byte[] data = File.ReadAllBytes(trueTypeFile);
			PdfTrueTypeFontProgramFacade program = new PdfTrueTypeFontProgramFacade(data);
			// The six uppercase letters and '+' form a PDF subset tag in front of the font name.
			using(PdfTrueTypeFontRegistrator registrator = new PdfTrueTypeFontRegistrator(new PdfFont("ABCDEF+DejaVuSans", program), program)) {
				// A null result prints as "(null)"; Unregister runs before the registrator is
				// disposed.
				report.Add("font.trueType.registered", registrator.Register() ?? "(null)");
				registrator.Unregister();
			}
			// No font program is given, so only the substitute description is read.
			PdfFontRegistrationData lucida = new PdfTrueTypeFontRegistrator(new PdfFont("Lucida Console"), null).CreateSubstituteFontData();
			report.Add("font.lucida.substitute", lucida.Name);
			report.Add("font.lucida.pitch", lucida.PitchAndFamily);
			report.Add("font.symbol.substitute", new PdfTrueTypeFontRegistrator(new PdfFont("Symbol"), null).CreateSubstituteFontData().Name);
			using(PdfOpenTypeFontRegistrator openType = new PdfOpenTypeFontRegistrator(new PdfFont("MinionPro-Bold", null, 700))) {
				report.Add("font.openType.registered", openType.Register() ?? "(null)");
				PdfFontRegistrationData substitute = openType.CreateSubstituteFontData();
				report.Add("font.openType.substitute", substitute.Name + " " + substitute.Weight);
			}
			using(PdfFontStorage storage = new PdfFontStorage()) {
				// The storage owns a font folder; the Type 1 registrator writes into it, which the
				// file counts below report.
				PdfType1FontRegistrator type1 = new PdfType1FontRegistrator(storage, new PdfFont("Times-Roman"), new PdfType1FontProgramFacade());
				try {
					report.Add("font.type1.registered", type1.Register() ?? "(null)");
				} catch(DllNotFoundException) {
					report.Add("font.type1.registered", "needs gdi32 AddFontResourceEx (Windows only)");
				} catch(EntryPointNotFoundException) {
					// Mono maps gdi32 to libgdiplus, which has BitBlt but no font resources.
					report.Add("font.type1.registered", "needs gdi32 AddFontResourceEx (Windows only)");
				}
				// Counted after the Register attempt, whether or not it threw.
				report.Add("font.type1.filesWritten", Directory.GetFiles(storage.FontFolderName).Length);
				// Disposed explicitly, while the storage is still alive, so the second count shows
				// whether disposal removed what was written.
				type1.Dispose();
				report.Add("font.type1.filesAfterDispose", Directory.GetFiles(storage.FontFolderName).Length);
			}
		}

		public static void TempFolder(ExampleReport report) {
			string folder = PdfTempFolder.Create();
			report.Add("temp.folder", folder);
			report.Add("temp.exists", Directory.Exists(folder));
			// Without recursion Directory.Delete removes only an empty folder, which a
			// just-created one is.
			Directory.Delete(folder);
		}

		/// <summary>
		/// Annotation controllers chosen by state, the properties form view model with rollback, and a markup tooltip.
		/// </summary>
		public static void Annotations(ExampleReport report) {
			ExampleViewerController viewer = new ExampleViewerController();
			PdfDocumentState state = CreateDocumentState();
			PdfDocumentStateController documentController = new PdfDocumentStateController(viewer, state);
			// Every controller the factory makes reports to the viewer through this document
			// controller, so their callbacks land in viewer.Calls.
			PdfAnnotationStateControllerFactory factory = new PdfAnnotationStateControllerFactory(documentController);
			PdfRectangle rect = new PdfRectangle(100, 100, 200, 150);
			PdfChoiceFormFieldWidgetAnnotationState choice = new PdfChoiceFormFieldWidgetAnnotationState(1, rect, new PdfChoiceFormField());
			PdfMarkupAnnotationState markup = new PdfMarkupAnnotationState(1, rect);
			// Shows up in viewer.Calls as "ShowTooltip:Reviewed" when the tooltip is shown.
			markup.ToolTipSettings.Text = "Reviewed";
			// Nine states; the three button states differ only in flags: radio with pushbutton,
			// pushbutton alone, and none.
			PdfAnnotationState[] states = {
				new PdfTextFormFieldWidgetAnnotationState(1, rect, new PdfTextFormField()), choice,
				new PdfButtonFormFieldWidgetAnnotationState(1, rect, new PdfButtonFormField { Flags = PdfInteractiveFormFieldFlags.Radio | PdfInteractiveFormFieldFlags.Pushbutton }),
				new PdfButtonFormFieldWidgetAnnotationState(1, rect, new PdfButtonFormField { Flags = PdfInteractiveFormFieldFlags.Pushbutton }),
				new PdfButtonFormFieldWidgetAnnotationState(1, rect, new PdfButtonFormField()), markup,
				new PdfTextMarkupAnnotationState(1, rect, new PdfTextMarkupAnnotation()), new PdfLinkAnnotationState(1, rect), new PdfCommonAnnotationState(1, rect)
			};
			// Strips the "AnnotationStateController" suffix and the generic "`1" marker, so e.g.
			// PdfMarkupAnnotationStateController prints as PdfMarkup.
			report.Add("controllers", string.Join(",", states.Select(s => factory.Create(s).GetType().Name.Replace("AnnotationStateController", "").Replace("`1", ""))));
			PdfInteractiveOperationProviderFactory providers = new PdfInteractiveOperationProviderFactory();
			// "-" marks states for which the provider factory returns null.
			report.Add("providers", string.Join(",", states.Select(s => providers.Create(s) == null ? "-" : "field")));

			// The cast throws InvalidCastException if the factory made another controller type for
			// the choice state.
			PdfChoiceFormFieldWidgetAnnotationStateController choiceController = (PdfChoiceFormFieldWidgetAnnotationStateController)factory.Create(choice);
			choiceController.PostEditor(new PdfListBoxEditValue(3, new[] { "c" }));
			report.Add("choice.topIndex", choice.FormField.TopIndex);

			PdfMarkupAnnotationStateController markupController = (PdfMarkupAnnotationStateController)factory.Create(markup);
			// The first two points lie inside the markup rectangle (100..200 by 100..150), the
			// third outside it, so Calls shows the show and hide sequence.
			markupController.MouseMove(new PdfMouseAction(0, new PdfPoint(150, 120)));
			markupController.MouseMove(new PdfMouseAction(0, new PdfPoint(160, 125)));
			markupController.MouseMove(new PdfMouseAction(0, new PdfPoint(300, 300)));
			report.Add("markup.tooltipCalls", string.Join(",", viewer.Calls));
			// Cleared so the view model's viewer calls are reported alone.
			viewer.Calls.Clear();

			PdfTextMarkupAnnotationData data = new PdfTextMarkupAnnotationData {
				Color = new PdfRGBColor(1, 0.5, 0), Opacity = 0.75, Author = "Ann", MarkupType = PdfTextMarkupAnnotationType.Highlight
			};
			PdfAnnotationPropertiesFormViewModel model = new PdfAnnotationPropertiesFormViewModel(data, viewer, state);
			List<string> changed = new List<string>();
			model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			report.Add("model.color", Rgb(model.Color));
			report.Add("model.opacity", model.Opacity);
			// The same value is set twice, so the PropertyChanged list shows whether an unchanged
			// value raises a second event.
			model.Opacity = 40;
			model.Opacity = 40;
			model.Author = "Bob";
			// Reads the data object itself, to show what the model wrote back for the value set
			// through it.
			report.Add("model.storedOpacity", data.Opacity);
			report.Add("model.stamped", data.ModificationDate.HasValue);
			report.Add("model.changed", string.Join(",", changed));
			report.Add("model.viewerCalls", string.Join(",", viewer.Calls));
			// Marked modified just before rollback, so the last result shows whether rollback also
			// resets this flag.
			state.IsDocumentModified = true;
			model.RollbackChanges();
			report.Add("model.afterRollback", string.Format("{0} {1} {2} {3}", data.Opacity, data.Author, data.ModificationDate.HasValue, state.IsDocumentModified));
		}

		/// <summary>
		/// Type 3 glyph cache keys (matrices within 0.001 share a key) and the cache's ownership of its values.
		/// </summary>
		public static void Type3Cache(ExampleReport report) {
			PdfFont font = new PdfFont("T3");
			PdfCommandList glyph = new PdfCommandList();
			// key1 and key2 differ by 0.0004 in scale (1.2349 - 1.2345) and in translation; key3
			// differs from key1 only in colour.
			PdfType3FontGlyphsCacheKey key1 = new PdfType3FontGlyphsCacheKey(font, glyph, 0xFF0000, new PdfTransformationMatrix(1.2345, 0, 0, 1.2345, 10, 10));
			PdfType3FontGlyphsCacheKey key2 = new PdfType3FontGlyphsCacheKey(font, glyph, 0xFF0000, new PdfTransformationMatrix(1.2349, 0, 0, 1.2349, 500, 700));
			PdfType3FontGlyphsCacheKey key3 = new PdfType3FontGlyphsCacheKey(font, glyph, 0x00FF00, new PdfTransformationMatrix(1.2345, 0, 0, 1.2345, 10, 10));
			report.Add("type3.sameKeyWithin0.001", key1.Equals(key2));
			report.Add("type3.otherColourOtherKey", key1.Equals(key3));
			ExampleBitmap first = new ExampleBitmap(), second = new ExampleBitmap();
			using(PdfType3FontGlyphsCache<PdfType3FontGlyphsCacheKey, ExampleBitmap> cache = new PdfType3FontGlyphsCache<PdfType3FontGlyphsCacheKey, ExampleBitmap>()) {
				// Both values go in under keys compared with Equals; the results show whether the
				// second replaced and disposed the first.
				cache.UpdateValue(key1, first);
				cache.UpdateValue(key2, second);
				report.Add("type3.replacedDisposed", first.IsDisposed);
				// A reference comparison: true only when key1 finds the very object stored under
				// key2.
				report.Add("type3.hit", cache.GetItem(key1) == second);
			}
			// Read after the cache is disposed, to show whether it disposed the value it still
			// held.
			report.Add("type3.disposedWithCache", second.IsDisposed);
		}

		/// <summary>
		/// Saving through the writing helper: a new file, an overwrite through a temp file, and a refused stream.
		/// </summary>
		public static void Writing(ExampleReport report, string folder) {
			string path = Path.Combine(folder, "saved.pdf");
			PdfDocument document = CreateDocumentState().Document;
			// The using closes the returned stream before the file is overwritten below; attached
			// compares it by reference with the document's own stream.
			using(FileStream attached = PdfDocumentWritingHelper.Write(path, document, new PdfSaveOptions(), false, null))
				report.Add("write.new", attached.Length + " bytes, attached=" + (document.DocumentCatalog.Objects.DocumentStream.Stream == attached));
			// Known text, so the next result shows whether the save replaced it.
			File.WriteAllText(path, "old content");
			FileStream detached = PdfDocumentWritingHelper.Write(path, document, new PdfSaveOptions(), true, null);
			// The first 8 characters show whether the file now starts with the PDF header or still
			// with "old cont".
			report.Add("write.overwrite", (detached == null ? "detached" : "attached") + ", starts " + File.ReadAllText(path).Substring(0, 8));
			try {
				// A MemoryStream built with writable false refuses writes; only ArgumentException
				// is caught, so any other exception escapes Run.
				using(MemoryStream readOnly = new MemoryStream(new byte[10], false))
					PdfDocumentWritingHelper.Write(readOnly, document, new PdfSaveOptions(), true);
			} catch(ArgumentException e) {
				// On .NET Framework the parameter name follows the message on a new line; only the
				// first line is kept.
				report.Add("write.readOnlyStream", e.Message.Split('\n')[0].Trim());
			}
		}

		public static void HighlightGlyph(ExampleReport report) {
			// A new 16x16 ARGB bitmap starts fully transparent.
			using(Bitmap glyph = new Bitmap(16, 16)) {
				using(Image painted = PdfTextHighlightColorRectanglePainter.DrawSmallImageColorRectangle(glyph, Color.Yellow)) {
					// The cast assumes the returned Image is a Bitmap; (5, 14) lies in the lower
					// rows of the 16x16 glyph.
					report.Add("highlight.bar", Rgb(((Bitmap)painted).GetPixel(5, 14)));
					// Alpha 0 means the source glyph is still transparent, i.e. the painter drew
					// onto a copy.
					report.Add("highlight.baseUntouched", glyph.GetPixel(5, 14).A == 0);
				}
			}
		}

		/// <summary>
		/// The Direct2D back-end: its clip builders run without a device; the renderer itself needs Direct2D (Windows).
		/// </summary>
		public static void DirectX(ExampleReport report) {
			// The clip builder is given null in place of a device, with a starting clip of 0..100
			// on both axes.
			using(PdfDirectXGraphicsState graphicsState = new PdfDirectXGraphicsState(new PdfDirectXAxisAlignedClipBuilder(null, new PdfRectangle(0, 0, 100, 100)))) {
				// Intersecting (0, 0, 100, 100) with (50, 50, 200, 200) leaves (50, 50, 100, 100),
				// the box the equality check below compares with.
				graphicsState.IntersectClip(new[] { new PdfGraphicsPath(new PdfRectangle(50, 50, 200, 200)) }, true, PdfTransformationMatrix.Identity);
				report.Add("dx.clipBounds", graphicsState.ClipState.ClipBounds);
				// The object box (0, 0, 60, 60) overlaps the clip only in 50..60 on each axis.
				report.Add("dx.clippedObject", graphicsState.GetClippedBounds(new PdfRectangle(0, 0, 60, 60)));
				report.Add("dx.clipObjectsEqual", graphicsState.ClipState.CreateObjectClip(false).Equals(new PdfDirectXObjectAxisAlignedClip(new PdfRectangle(50, 50, 100, 100))));
			}
			try {
				// unchecked is needed because 0x80070057 is above int.MaxValue; with its high bit
				// set it becomes a negative int, a failure HRESULT. Nothing is reported if no
				// exception comes.
				PdfUnmanagedCodeHelpers.CheckHResult(unchecked((int)0x80070057));
			} catch(ArgumentException) {
				report.Add("dx.hresult.E_INVALIDARG", "ArgumentException");
			}
			try {
				// Only PlatformNotSupportedException is caught; any other failure stops Run.
				using(new PdfDirectXDocumentRenderer(30 * 1024 * 1024, true))
					report.Add("dx.renderer", "created");
			} catch(PlatformNotSupportedException e) {
				report.Add("dx.renderer", "Windows only: " + e.Message);
			}
		}

		/// <summary>
		/// All sections share one report and run in this order, so keys print in it; an exception a
		/// section does not catch stops every later one.
		/// </summary>
		public static ExampleReport Run(string trueTypeFile, string workFolder) {
			ExampleReport report = new ExampleReport();
			GdiPlusRenderer(report);
			PageGeometry(report);
			TextureCache(report);
			GdiDocumentRenderer(report);
			Fonts(report, trueTypeFile);
			TempFolder(report);
			Annotations(report);
			Type3Cache(report);
			Writing(report, workFolder);
			HighlightGlyph(report);
			DirectX(report);
			return report;
		}
	}

	static class Program {
		/// <summary>
		/// Used when no font path is given on the command line.
		/// </summary>
		const string defaultFont = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
		static int Main(string[] args) {
			string fontFile = args.Length > 0 ? args[0] : defaultFont;
			// CreateDirectory does nothing if the folder already exists, so repeated runs reuse
			// it.
			string workFolder = Path.Combine(Path.GetTempPath(), "pdfdrawing-example");
			Directory.CreateDirectory(workFolder);
			ExampleReport report = Example.Run(fontFile, workFolder);
			foreach(KeyValuePair<string, string> item in report.Items)
				Console.WriteLine("{0,-36} {1}", item.Key, item.Value);
			// Reached only when Run finished; an escaping exception ends the process without
			// returning.
			return 0;
		}
	}
}
