/*
 * Implements a custom Direct2D effect that draws triangles from vertices carrying position and
 * color, using compiled vertex and pixel shaders. Register describes the effect in XML with one
 * blob property, Triangles, and binds it to native callbacks. Direct2D then calls CreateEffect,
 * Initialize to load the shaders and attach this object as the single transform, SetDrawInfo, and
 * PrepareForRender. The Triangles setter stores the Vertex array behind a GCHandle. The vertex
 * buffer is built lazily from that array on first render, and DPI scaling reaches the vertex
 * shader through a constant buffer.
 */
using System;
using System.Collections.Generic;
using DevExpress.DirectX;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using DevExpress.Utils;

namespace DevExpress.Pdf.Drawing.DirectX {
	public class PdfDirectXGouraudShadedTrianglesEffect : ComWrapperBase, ID2D1EffectImpl, IComObject<ID2D1EffectImpl>, ID2D1DrawTransform, IComObject<ID2D1DrawTransform> {
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		delegate int GetDelegate(IntPtr thisPtr, IntPtr dataPtr, int dataSize, out int actualSize);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		delegate int SetDelegate(IntPtr thisPtr, IntPtr dataPtr, int dataSize);

		/// <summary>
		/// These static fields keep the factory delegate and every bound callback delegate
		/// reachable. Native code holds only function pointers to them, which do not keep the
		/// delegates alive.
		/// </summary>
		static D2D1Factory1.EventFactoryDelegate deletageRoot = new D2D1Factory1.EventFactoryDelegate(PdfDirectXGouraudShadedTrianglesEffect.CreateEffect);
		static List<Delegate> delegateList = new List<Delegate>();

		public static Guid EffectId = new Guid("46bfd1b6-9739-435d-a30d-a653beff6a6f");
		static Guid pixelShaderGuid = new Guid("46bfd1b6-9739-435d-a300-a653beff6a67");
		static Guid vertextShaderGuid = new Guid("46bfd1b6-9739-435d-a300-a653beff6a68");

		[SecuritySafeCritical]
		static int SetTriangles(IntPtr thisPtr, IntPtr dataPtr, int dataSize) {
			// The blob is not copied: dataPtr is read as a GCHandle, so the caller must pass a
			// handle to a Vertex[] and keep it alive. Any other target leaves vertices null.
			GCHandle handle = GCHandle.FromIntPtr(dataPtr);
			PdfDirectXGouraudShadedTrianglesEffect effect = DevExpress.DirectX.ComWrapperHelper.FromIntPtr<PdfDirectXGouraudShadedTrianglesEffect>(thisPtr);
			effect.vertices = handle.Target as Vertex[];
			return 0;
		}

		[SecuritySafeCritical]
		static int GetTriangles(IntPtr thisPtr, IntPtr dataPtr, int dataSize, out int actualSize) {
			// Reports a fixed size and writes nothing into dataPtr.
			actualSize = 8;
			return 0;
		}

		[SecuritySafeCritical]
		static int CreateEffect(IntPtr result) {
			// The extra reference is handed to the caller through the pointer written to result.
			// The using block then drops this method's own reference.
			using(PdfDirectXGouraudShadedTrianglesEffect manySouresEffect = new PdfDirectXGouraudShadedTrianglesEffect()) {
				manySouresEffect.AddRef();
				Marshal.WriteIntPtr(result, ((IComObject<ID2D1EffectImpl>)manySouresEffect).NativeObject);
			}
			return 0;
		}
		[SecuritySafeCritical]
		static D2D1_PROPERTY_BINDING CreateBinding(IntPtr propertyName, Delegate setDelegate, Delegate getDelegate) {
			IntPtr setPointer = Marshal.GetFunctionPointerForDelegate(setDelegate);
			IntPtr getPointer = Marshal.GetFunctionPointerForDelegate(getDelegate);
			delegateList.Add(setDelegate);
			delegateList.Add(getDelegate);
			return new D2D1_PROPERTY_BINDING(propertyName, setPointer, getPointer);
		}
		static byte[] GetCompiledShader(string shaderResourceName, string shaderTarget) {
			return PdfDirectXShaderCache.GetCompliedShader("DevExpress.Pdf.Drawing.DirectX.Effects.Shaders." + shaderResourceName, shaderTarget);
		}
		public static void Register(D2D1Factory1 factory) {
			// Registration happens once per factory; later calls return early.
			if(factory.IsEffectRegistered(EffectId))
				return;
			string xml = @"<?xml version='1.0'?>
				<Effect><Property name = 'DisplayName' type = 'string' value = 'GouraudShadedTrianglesEffect' />
					<Property name = 'Author' type = 'string' value = 'DevExpress' />
					<Property name = 'Category' type = 'string' value = 'Shading' />
					<Property name = 'Description' type = 'string' value = '' />
					<Inputs></Inputs>
					<Property name='Triangles' type='blob'>
						<Property name='DisplayName' type='string' value='Triangles'/>
					</Property>
				</Effect>";
			// The property name is marshaled only for the registration call and freed when the
			// block ends.
			using (StringMarshaler namePointer = new StringMarshaler("Triangles")) {
				D2D1_PROPERTY_BINDING[] bindings = new D2D1_PROPERTY_BINDING[] {
				CreateBinding(namePointer.Pointer, new SetDelegate(SetTriangles), new GetDelegate(GetTriangles)) };
				factory.RegisterEffectFromString(EffectId, xml, bindings, deletageRoot);
			}
		}

		D2D1VertexBuffer vertexBuffer;
		Vertex[] vertices;
		D2D1EffectContext effectContext;
		byte[] vertextShader;
		D2D1DrawInfo drawInfo;
		bool isPreparedForRender;

		D2D1VertexBuffer VertexBuffer {
			get {
				if(vertexBuffer == null)
					CreateVertextBuffer();
				return vertexBuffer;
			}
		}

		IntPtr IComObject<ID2D1EffectImpl>.NativeObject {
			get {
				return QueryInterface<ID2D1EffectImpl>();
			}
		}
		IntPtr IComObject<ID2D1DrawTransform>.NativeObject {
			get {
				return QueryInterface<ID2D1DrawTransform>();
			}
		}

		[SecuritySafeCritical]
		public int Initialize(D2D1EffectContext effectContext, D2D1TransformGraph transformGraph) {
			// The clone is kept for DPI queries and buffer creation after Initialize returns, and
			// is disposed in FreeResources.
			this.effectContext = effectContext.Clone();
			// Each shader is loaded into the context once per GUID. The vertex shader bytes are
			// fetched regardless, because CreateVertextBuffer needs them to describe the input
			// layout.
			if(!effectContext.IsShaderLoaded(pixelShaderGuid)) {
				byte[] bytes = GetCompiledShader("GouraudShadedTrianglesEffectPixelShader.hlsl", "ps_5_0");
				using(ArrayMarshaler guidPointer = new ArrayMarshaler(pixelShaderGuid.ToByteArray()))
				using(ArrayMarshaler shaderPointer = new ArrayMarshaler(bytes))
					effectContext.LoadPixelShader(guidPointer.Pointer, shaderPointer.Pointer, bytes.Length);
			}
			vertextShader = GetCompiledShader("GouraudShadedTrianglesEffectVertexShader.hlsl", "vs_5_0");
			if(!effectContext.IsShaderLoaded(vertextShaderGuid)) {
				using(ArrayMarshaler guidPointer = new ArrayMarshaler(vertextShaderGuid.ToByteArray()))
				using(ArrayMarshaler shaderPointer = new ArrayMarshaler(vertextShader))
					effectContext.LoadVertexShader(guidPointer.Pointer, shaderPointer.Pointer, vertextShader.Length);
			}
			transformGraph.SetSingleTransformNode(this);
			return 0;
		}

		/// <summary>
		/// A Context change refreshes the DPI constants every time, but the shader setup runs only
		/// on the first call. vertices must be set through the Triangles property before this,
		/// because its length defines the vertex range.
		/// </summary>
		public int PrepareForRender(D2D1_CHANGE_TYPE changeType) {
			if(effectContext != null && changeType == D2D1_CHANGE_TYPE.Context)
				SetDpiFactor();
			if(isPreparedForRender)
				return 0;
			isPreparedForRender = true;
			D2D1_VERTEX_RANGE vertexRange = new D2D1_VERTEX_RANGE(0, vertices.Length);
			using(ArrayMarshaler guidPointer = new ArrayMarshaler(vertextShaderGuid.ToByteArray()))
				drawInfo.SetVertexProcessing(VertexBuffer, D2D1_VERTEX_OPTIONS.None, IntPtr.Zero, ref vertexRange, guidPointer.Pointer);
			using(ArrayMarshaler guidPointer = new ArrayMarshaler(pixelShaderGuid.ToByteArray()))
				drawInfo.SetPixelShader(guidPointer.Pointer, D2D1_PIXEL_OPTIONS.None);
			return 0;
		}

		public int SetGraph(D2D1TransformGraph transformGraph) {
			return 0;
		}

		/// <summary>
		/// Releases the vertex buffer, the cloned context and the cloned draw info, each only if it
		/// exists.
		/// </summary>
		protected override void FreeResources() {
			base.FreeResources();
			if(vertexBuffer != null)
				vertexBuffer.Dispose();
			if(effectContext != null)
				effectContext.Dispose();
			if(drawInfo != null)
				drawInfo.Dispose();
		}

		public int SetDrawInfo(D2D1DrawInfo drawInfo) {
			this.drawInfo = drawInfo.Clone();
			return 0;
		}

		/// <summary>
		/// There are no inputs: the image comes purely from the vertex data.
		/// </summary>
		public int GetInputCount() {
			return 0;
		}

		public int MapOutputRectToInputRects(ref D2D1_RECT_L outputRect, IntPtr inputRects, int inputRectsCount) {
			return 0;
		}

		public int MapInputRectsToOutputRect(IntPtr inputRects, IntPtr inputOpaqueSubRects, int inputRectCount, out D2D1_RECT_L outputRect, out D2D1_RECT_L outputOpaqueSubRect) {
			// With no inputs to derive bounds from, reports the largest possible output rectangle
			// and an empty opaque area.
			outputRect = new D2D1_RECT_L(int.MinValue, int.MinValue, int.MaxValue, int.MaxValue); ;
			outputOpaqueSubRect = new D2D1_RECT_L();
			return 0;
		}

		public int MapInvalidRect(int inputIndex, D2D1_RECT_L invalidInputRect, out D2D1_RECT_L invalidOutputRect) {
			invalidOutputRect = invalidInputRect;
			return 0;
		}

		void SetDpiFactor() {
			float dpiX, dpiY;
			effectContext.GetDpi(out dpiX, out dpiY);
			// Passes two floats, the x and y DPI each divided by 96, as the vertex shader constant
			// buffer; at 144 DPI both are 1.5.
			using(ArrayMarshaler array = new ArrayMarshaler(new float[] { dpiX / 96.0f, dpiY / 96.0f })) {
				drawInfo.SetVertexShaderConstantBuffer(array.Pointer, 2 * sizeof(float));
			}
		}
		void CreateVertextBuffer() {
			SetDpiFactor();
			using(ArrayMarshaler verticesMarshaler = new ArrayMarshaler(vertices)) {
				// Creates a static buffer with one pass, holding the whole array. Its size is
				// Marshal.SizeOf<Vertex>() times the vertex count.
				D2D1_VERTEX_BUFFER_PROPERTIES properties = new D2D1_VERTEX_BUFFER_PROPERTIES(1, D2D1_VERTEX_USAGE.Static, verticesMarshaler.Pointer, Marshal.SizeOf<Vertex>() * vertices.Length);
				using(StringMarshalerA namePosition = new StringMarshalerA("POSITION"))
				using(StringMarshalerA nameColor = new StringMarshalerA("COLOR"))
				{
					// The layout must match the shader inputs: POSITION is two floats at byte 0,
					// and COLOR is four floats starting at byte 8, right after the position.
					D2D1_INPUT_ELEMENT_DESC[] desc = new D2D1_INPUT_ELEMENT_DESC[] {
						new D2D1_INPUT_ELEMENT_DESC(namePosition.Pointer, 0, DXGI_FORMAT.R32G32_FLOAT, 0, 0),
						new D2D1_INPUT_ELEMENT_DESC(nameColor.Pointer, 0, DXGI_FORMAT.R32G32B32A32_FLOAT, 0, 8)
					};
					using(ArrayMarshaler vertextShaderMarshaler = new ArrayMarshaler(vertextShader))
					using(ArrayMarshaler layoutMarshaler = new ArrayMarshaler(desc)) {
						D2D1_CUSTOM_VERTEX_BUFFER_PROPERTIES customProperties = new D2D1_CUSTOM_VERTEX_BUFFER_PROPERTIES(vertextShaderMarshaler.Pointer, vertextShader.Length, layoutMarshaler.Pointer, desc.Length, Marshal.SizeOf<Vertex>());
						vertexBuffer = effectContext.CreateVertexBuffer(ref properties, IntPtr.Zero, ref customProperties);
					}
				}
			}
		}
	}
}
