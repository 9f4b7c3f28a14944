/*
 * Creates Direct2D effects from three class GUIDs: a color matrix effect, a blend effect and a
 * table transfer effect. Each effect gets its input images, and property values are written from
 * pinned managed buffers through PdfUnmanagedCodeHelpers. The caller owns each returned effect and
 * reads the result from its output.
 */
using System;
using DevExpress.DirectX;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public static class PdfDirectXEffectFactory {
		static Guid colorMatrixEffectGuid = new Guid(0x921F03D6, 0x641C, 0x47DF, 0x85, 0x2D, 0xB4, 0xBB, 0x61, 0x53, 0xAE, 0x11);
		static Guid blendEffectGuid = new Guid(0x81C5B77B, 0x13F8, 0x4CDD, 0xAD, 0x20, 0xC8, 0x90, 0x54, 0x7A, 0xC6, 0x5D);
		static Guid tableTransferEffectGuid = new Guid(0x5BF818C3, 0x5E43, 0x48CB, 0xB6, 0x31, 0x86, 0x83, 0x96, 0xD6, 0xA1, 0xD4);
		/// <summary>
		/// A Matrix5x4 property has 5 rows of 4 floats. Every matrix passed to the private
		/// CreateColorMatrixEffect must hold at least 20 values.
		/// </summary>
		const int colorMatrixElementCount = 20;
	#region private helper methods
		/// <summary>
		/// Pins the array and writes it as raw bytes, sizeof(float) times its length. The table
		/// length is therefore taken from the array itself.
		/// </summary>
		static void SetValue(D2D1Effect effect, int index, float[] array) {
			PdfUnmanagedCodeHelpers.DoActionWithPinnedObject(array, (pointer) => effect.SetValue(index, D2D1_PROPERTY_TYPE.Unknown, pointer, sizeof(float)*array.Length));
		}
		static D2D1Effect CreateColorMatrixEffect(D2D1DeviceContext deviceContext, D2D1Image image, float[] colorMatrix) {
			D2D1Effect result = deviceContext.CreateEffect(colorMatrixEffectGuid);
			result.SetInput(0, image, false);
			PdfUnmanagedCodeHelpers.DoActionWithPinnedObject(colorMatrix, (pointer) => result.SetValue((int)D2D1_COLORMATRIX_PROP.ColorMatrix, D2D1_PROPERTY_TYPE.Matrix5x4, pointer, sizeof(float) * colorMatrixElementCount));
			return result;
		}
	#endregion
		/// <summary>
		/// In Direct2D's 5x4 matrix, rows are the input R, G, B, A and offset, and columns are the
		/// output R, G, B, A. Here the color outputs are all zero and output alpha is 0.3R + 0.59G
		/// + 0.11B. For example, white gives opaque black, and pure red gives alpha 0.3.
		/// </summary>
		public static D2D1Effect CreateColorMatrixEffect(D2D1DeviceContext deviceContext, D2D1Image image) {
			float[] colorMatrix = new float[] {
				0f, 0, 0, 0.3f,
				0, 0, 0, 0.59f,
				0, 0, 0, 0.11f,
				0, 0, 0, 0,
				0f, 0, 0, 0};
			return CreateColorMatrixEffect(deviceContext, image, colorMatrix);
		}
		/// <summary>
		/// Each output color channel is 0.2126R + 0.7152G + 0.0722B, and alpha passes through
		/// unchanged. For example, pure green becomes a gray of 0.7152.
		/// </summary>
		public static D2D1Effect CreateRGBToGrayscaleEffect(D2D1DeviceContext deviceContext, D2D1Image image) {
			float[] colorMatrix = new float[] {
				0.2126f, 0.2126f, 0.2126f, 0f,
				0.7152f, 0.7152f, 0.7152f, 0f,
				0.0722f, 0.0722f, 0.0722f, 0f,
				0f, 0f               , 0f              , 1f,
				0f, 0f               , 0f              , 0f};
			return CreateColorMatrixEffect(deviceContext, image, colorMatrix);
		}
		/// <summary>
		/// Input 0 is the backdrop and input 1 is the image blended over it. The mode is written as
		/// a pinned 4-byte integer.
		/// </summary>
		public static D2D1Effect CreateBlendEffect(D2D1DeviceContext deviceContext, D2D1Image backdropImage, D2D1Image image, D2D1_BLEND_MODE blendMode) {
			D2D1Effect result = deviceContext.CreateEffect(blendEffectGuid);
			result.SetInput(0, backdropImage, false);
			result.SetInput(1, image, false);
			PdfUnmanagedCodeHelpers.DoActionWithPinnedObject((int) blendMode, (pointer) => result.SetValue((int)D2D1_BLEND_PROP.Mode, D2D1_PROPERTY_TYPE.Unknown, pointer, 0x4));
			return result;
		}
		public static D2D1Effect CreateTableTransferEffect(D2D1DeviceContext deviceContext, D2D1Image image,
			float[] redMappingTable, float[] greenMappingTable, float[] blueMappingTable) {
			D2D1Effect result = deviceContext.CreateEffect(tableTransferEffectGuid);
			result.SetInput(0, image, false);
			SetValue(result, (int)D2D1_TABLETRANSFER_PROP.RedTable, redMappingTable);
			SetValue(result, (int)D2D1_TABLETRANSFER_PROP.GreenTable, greenMappingTable);
			SetValue(result, (int)D2D1_TABLETRANSFER_PROP.BlueTable, blueMappingTable);
			// Writes 0 as a 4-byte value into AlphaDisable. No alpha table is supplied by this
			// method.
			PdfUnmanagedCodeHelpers.DoActionWithPinnedObject((int)0, (pointer) => result.SetValue((int)D2D1_TABLETRANSFER_PROP.AlphaDisable, D2D1_PROPERTY_TYPE.Unknown, pointer, 0x4));
			return result;
		}
	}
	#endregion
}
