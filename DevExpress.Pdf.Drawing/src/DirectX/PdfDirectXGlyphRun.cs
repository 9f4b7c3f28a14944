/*
 * Turns a PDF text string into one or more DirectWrite glyph runs ready to draw.
 * PdfDirectXGlyphRunFactory.Create picks one of two factories. One stores the font face in each
 * run; the other stores the PdfFont and looks the face up in the rendering context's font cache
 * each time GlyphRun or FontFace is read. CreateGlyphRuns converts PDF advances into advances
 * relative to font size. When UpdateCodePoints returns false, it maps character codes to glyphs
 * through the face and splits the string wherever the horizontal stretch needed to match the PDF
 * widths changes.
 */
using System.Collections.Generic;
using DevExpress.DirectX;
using DevExpress.Pdf.Native;
using System;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXDirectFontFaceGlyphRun : PdfDirectXGlyphRun {
		readonly DWRITE_GLYPH_RUN glyphRun;

		public override DWRITE_GLYPH_RUN GlyphRun {
			get { return glyphRun; }
		}
		protected override DWriteFontFace FontFace {
			get { return glyphRun.FontFace; }
		}

		public PdfDirectXDirectFontFaceGlyphRun(PdfDirectXRenderingContext context, DWriteFontFace fontFace, short[] glyphIndices, float[] glyphAdvances, PdfTransformationMatrix matrix)
			: base(context, matrix) {
			glyphRun = new DWRITE_GLYPH_RUN(fontFace, 1, glyphIndices, glyphAdvances);
		}
	}

	public class PdfDirectXIndirectFontFaceGlyphRun : PdfDirectXGlyphRun {
		readonly PdfDirectXFontCache fontCache;
		readonly short[] glyphIndices;
		readonly float[] glyphAdvances;
		readonly PdfFont font;

		/// <summary>
		/// Builds a new run on every read, so the face comes from the cache at that moment instead
		/// of being held by this object.
		/// </summary>
		public override DWRITE_GLYPH_RUN GlyphRun { get { return new DWRITE_GLYPH_RUN(FontFace, 1, glyphIndices, glyphAdvances); } }

		protected override DWriteFontFace FontFace {
			get { return fontCache.GetFontFace(font).FontFace; }
		}

		public PdfDirectXIndirectFontFaceGlyphRun(PdfDirectXRenderingContext context, PdfFont font, short[] glyphIndices, float[] glyphAdvances, PdfTransformationMatrix matrix)
			: base(context, matrix) {
			fontCache = context.FontCache;
			this.glyphIndices = glyphIndices;
			this.glyphAdvances = glyphAdvances;
			this.font = font;
		}
	}

	public abstract class PdfDirectXGlyphRunFactory {
		public static PdfDirectXGlyphRunFactory Create(PdfDirectXRenderingContext context, bool useIndirectGlyphRuns) {
			return useIndirectGlyphRuns ? (PdfDirectXGlyphRunFactory)new IndirectFactory(context) : new DirectFactory(context);
		}

		readonly PdfDirectXRenderingContext context;

		protected PdfDirectXGlyphRunFactory(PdfDirectXRenderingContext context) {
			this.context = context;
		}

		/// <summary>
		/// Returns null when the cache yields no face. For scaleFactor, font size 12 and horizontal
		/// scaling 100 give 1/12/100*100 = 1/12, so a PDF advance of 6 becomes 0.5.
		/// </summary>
		public IList<PdfDirectXGlyphRun> CreateGlyphRuns(PdfTextState textState, PdfStringData stringData) {
			PdfDirectXFontCachingResult result = context.FontCache.GetFontFace(textState.Font);
			DWriteFontFace fontFace = result.FontFace;
			if (fontFace == null)
				return null;
			double[] srcAdvances = stringData.Advances;
			int glyphCount = srcAdvances.Length;
			float scaleFactor = (float)(1 / textState.FontSize / textState.HorizontalScaling * 100);
			float[] dstAdvances = new float[glyphCount];
			// Prepends the y-axis flip (1,0,0,-1) to the text space matrix. Every run's matrix is
			// built from this product.
			PdfTransformationMatrix preTransformationMatrix = PdfTransformationMatrix.Multiply(textSpaceInversionMatrix, textState.TextSpaceMatrix);
			PdfFont font = textState.Font;
			PdfFontProgramFacade facade = font.FontProgramFacade;
			short[] glyphIndices = stringData.Str;
			IList<PdfDirectXGlyphRun> result1 = new List<PdfDirectXGlyphRun>(1);
			// A false result selects the branch that maps codes to glyphs through the face and
			// splits runs by stretch.
			bool useDirectFontGlyphRun = !font.FontProgramFacade.UpdateCodePoints(glyphIndices, !result.IsSubstituted);
			if (useDirectFontGlyphRun) {
				int length = glyphIndices.Length;
				int[] codePoints = new int[length];
				short[] tempBuffer = new short[length];
				for (int i = 0; i < length; i++) {
					// A zero entry is rebuilt from its raw character code bytes, most significant
					// first: bytes 1 and 65 give 1*256+65 = 321. Other entries are read as
					// unsigned 16-bit values, so -1 becomes 65535.
					if (glyphIndices[i] == 0) {
						byte[] bytes = stringData.CharCodes[i];
						int code = 0;
						for (int j = 0; j < bytes.Length; j++) {
							code = code + (bytes[j] << (8 * (bytes.Length - j - 1)));
						}
						codePoints[i] = code;
					} else {
						codePoints[i] = (ushort)glyphIndices[i];
					}
				}
				// GetGlyphIndices writes into tempBuffer through a pinned pointer, so the array
				// cannot move while the call runs.
				PdfUnmanagedCodeHelpers.DoActionWithPinnedObject(tempBuffer, (pointer) => {
					fontFace.GetGlyphIndices(codePoints, codePoints.Length, pointer);
				});
				glyphIndices = tempBuffer;
			}
			if (useDirectFontGlyphRun) {
				DWRITE_FONT_METRICS fontMetrics = fontFace.GetMetrics();
				DWRITE_GLYPH_METRICS[] glyphMetrics = fontFace.GetDesignGlyphMetrics(glyphIndices);
				double designUnits = fontMetrics.DesignUnitsPerEm;
				double offsetX = 0;
				StringDataPointer? stringPointer = null;
				int fontGlyphCount = glyphIndices.Length;
				for (int i = 0; i < fontGlyphCount; i++) {
					// Natural advance in text units: advance width 500 in a 1000-unit em at size
					// 12 gives 6. If the PDF width is 7.2, scaleX is 1.2. Values above 1.25 are
					// clamped, and values within 0.001 of 1 snap to 1.
					double charAdvance = glyphMetrics[i].AdvanceWidth / designUnits * textState.FontSize;
					double expectedCharAdvance = stringData.Widths[i];
					double scaleX = Math.Min(expectedCharAdvance / charAdvance, 1.25);
					if (Math.Abs(scaleX - 1) < 0.001)
						scaleX = 1;
					// A zero PDF width falls back to the font's own advance, with no stretch.
					if (expectedCharAdvance == 0) {
						dstAdvances[i] += (float)charAdvance * scaleFactor;
						srcAdvances[i] = charAdvance;
						scaleX = 1;
					}
					// Dividing by scaleX offsets the stretch that the run's matrix applies, so pen
					// positions still follow the PDF advances.
					dstAdvances[i] = (float)(srcAdvances[i] * scaleFactor / scaleX);
					// A new run starts when scaleX differs from the current run's by more than
					// 0.01. The finished run covers indices from its Offset up to, but not
					// including, i. The new run's matrix is shifted by offsetX, the sum of all
					// earlier advances.
					if (!stringPointer.HasValue)
						stringPointer = new StringDataPointer(i, GetMatrix(preTransformationMatrix, textState, scaleX, offsetX), scaleX);
					else if (Math.Abs(scaleX - stringPointer.Value.ScaleX) > 0.01) {
						result1.Add(CreateGlyphRun(context, font, fontFace, GetArraySegment(glyphIndices, stringPointer.Value.Offset, i),
						  GetArraySegment(dstAdvances, stringPointer.Value.Offset, i), stringPointer.Value.Transform));
						stringPointer = new StringDataPointer(i, GetMatrix(preTransformationMatrix, textState, scaleX, offsetX), scaleX);
					}
					offsetX += srcAdvances[i];
				}
				// Closes the last run. stringPointer stays null only when there are no glyphs, so
				// an empty string yields an empty list.
				if (stringPointer.HasValue)
					result1.Add(CreateGlyphRun(context, font, fontFace, GetArraySegment(glyphIndices, stringPointer.Value.Offset, fontGlyphCount),
						GetArraySegment(dstAdvances, stringPointer.Value.Offset, fontGlyphCount), stringPointer.Value.Transform));
			} else {
				// Without remapping, the whole string becomes a single run with no stretch.
				for (int i = 0; i < glyphCount; i++)
					dstAdvances[i] = (float)srcAdvances[i] * scaleFactor;
				result1.Add(CreateGlyphRun(context, font, fontFace, glyphIndices, dstAdvances,
					PdfTransformationMatrix.Multiply(preTransformationMatrix, textState.TextMatrix)));
			}
			return result1;
		}

		/// <summary>
		/// Multiplies a horizontal scale by scaleX, the flipped text space matrix, a shift by the
		/// run's starting advance and the text matrix, in that order.
		/// </summary>
		static PdfTransformationMatrix GetMatrix(PdfTransformationMatrix textSpaceMatrix, PdfTextState textState, double scaleX, double advance) {
			PdfTransformationMatrix result = PdfTransformationMatrix.Multiply(new PdfTransformationMatrix(1, 0, 0, 1, advance, 0), textState.TextMatrix);
			result = PdfTransformationMatrix.Multiply(textSpaceMatrix, result);
			return PdfTransformationMatrix.Multiply(PdfTransformationMatrix.CreateScale(scaleX, 1), result);
		}

		/// <summary>
		/// Copies elements from fromIndex up to toIndex-1. Equal indices give an empty array.
		/// </summary>
		static T[] GetArraySegment<T>(T[] array, int fromIndex, int toIndex) {
			int newArrayLength = toIndex - fromIndex;
			T[] result = new T[newArrayLength];
			Array.Copy(array, fromIndex, result, 0, newArrayLength);
			return result;
		}

		static readonly PdfTransformationMatrix textSpaceInversionMatrix = new PdfTransformationMatrix(1, 0, 0, -1, 0, 0);

		protected abstract PdfDirectXGlyphRun CreateGlyphRun(PdfDirectXRenderingContext context, PdfFont font, DWriteFontFace fontFace,
			short[] glyphIndices, float[] glyphAdvances, PdfTransformationMatrix matrix);

		class DirectFactory : PdfDirectXGlyphRunFactory {
			public DirectFactory(PdfDirectXRenderingContext context) : base(context) {
			}

			protected override PdfDirectXGlyphRun CreateGlyphRun(PdfDirectXRenderingContext context, PdfFont font, DWriteFontFace fontFace,
				short[] glyphIndices, float[] glyphAdvances, PdfTransformationMatrix matrix) {
				return new PdfDirectXDirectFontFaceGlyphRun(context, fontFace, glyphIndices, glyphAdvances, matrix);
			}
		}

		class IndirectFactory : PdfDirectXGlyphRunFactory {
			public IndirectFactory(PdfDirectXRenderingContext context) : base(context) {
			}

			protected override PdfDirectXGlyphRun CreateGlyphRun(PdfDirectXRenderingContext context, PdfFont font, DWriteFontFace fontFace,
				short[] glyphIndices, float[] glyphAdvances, PdfTransformationMatrix matrix) {
				return new PdfDirectXIndirectFontFaceGlyphRun(context, font, glyphIndices, glyphAdvances, matrix);
			}
		}

		struct StringDataPointer {
			public int Offset { get; }
			public PdfTransformationMatrix Transform { get; }
			public double ScaleX { get; }

			public StringDataPointer(int offset, PdfTransformationMatrix transform, double xScale) { 
				Offset = offset;
				ScaleX = xScale;
				Transform = transform;
			}
		}
	}
}
