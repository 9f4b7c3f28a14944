/*
 * A vertex holding a 2D position followed by a 4-component color, in declaration order.
 */
using DevExpress.DirectX;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public struct Vertex {
		FLOAT2 Pos;
		FLOAT4 Color;
		public Vertex(FLOAT2 pos, FLOAT4 color) {
			this.Pos = pos;
			this.Color = color;
		}
	}
	#endregion
}
