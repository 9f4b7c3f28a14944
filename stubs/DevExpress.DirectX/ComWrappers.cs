// Stand-in for DevExpress.DirectX (outside code that can't be had): the managed-to-COM plumbing a custom Direct2D
// effect (DevExpress.Pdf.Drawing's PdfDirectXGouraudShadedTrianglesEffect) is built on. No COM vtable is built here: Direct2D exists only
// on Windows, so NativeObject pointers are never requested on another system.
using System;
using System.Runtime.InteropServices;

namespace DevExpress.DirectX {
	public interface IComObject<T> {
		IntPtr NativeObject { get; }
	}
	public interface ID2D1EffectImpl {
		int Initialize(D2D1EffectContext effectContext, D2D1TransformGraph transformGraph);
		int PrepareForRender(D2D1_CHANGE_TYPE changeType);
		int SetGraph(D2D1TransformGraph transformGraph);
	}
	public interface ID2D1DrawTransform {
		int SetDrawInfo(D2D1DrawInfo drawInfo);
		int GetInputCount();
		int MapOutputRectToInputRects(ref D2D1_RECT_L outputRect, IntPtr inputRects, int inputRectsCount);
		int MapInputRectsToOutputRect(IntPtr inputRects, IntPtr inputOpaqueSubRects, int inputRectCount, out D2D1_RECT_L outputRect, out D2D1_RECT_L outputOpaqueSubRect);
		int MapInvalidRect(int inputIndex, D2D1_RECT_L invalidInputRect, out D2D1_RECT_L invalidOutputRect);
	}
	/// <summary>
	/// Base of a managed object handed to native code: a reference count, released resources at zero.
	/// </summary>
	public abstract class ComWrapperBase : IDisposable {
		int refCount = 1;
		public int AddRef() {
			return ++refCount;
		}
		public int Release() {
			int count = --refCount;
			if(count == 0)
				FreeResources();
			return count;
		}
		protected IntPtr QueryInterface<T>() {
			throw new PlatformNotSupportedException("COM interfaces for Direct2D exist only on Windows (DevExpress.DirectX stand-in).");
		}
		protected virtual void FreeResources() {
		}
		public void Dispose() {
			Release();
		}
	}
	public static class ComWrapperHelper {
		/// <summary>
		/// The managed object behind a pointer native code handed back (a GCHandle of the object).
		/// </summary>
		public static T FromIntPtr<T>(IntPtr thisPtr) where T : class {
			return GCHandle.FromIntPtr(thisPtr).Target as T;
		}
	}
}
