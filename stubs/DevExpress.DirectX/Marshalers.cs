// Stand-in for DevExpress.Utils marshaling helpers (outside code that can't be had): unmanaged copies of arrays and
// strings that live until Dispose. Called by DevExpress.Pdf.Drawing's PdfDirectXGouraudShadedTrianglesEffect.
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Utils {
	public sealed class ArrayMarshaler : IDisposable {
		GCHandle handle;
		public IntPtr Pointer { get { return handle.AddrOfPinnedObject(); } }
		public ArrayMarshaler(Array array) {
			handle = GCHandle.Alloc(array, GCHandleType.Pinned);
		}
		public void Dispose() {
			if(handle.IsAllocated)
				handle.Free();
		}
	}
	public sealed class StringMarshaler : IDisposable {
		public IntPtr Pointer { get; private set; }
		public StringMarshaler(string value) {
			Pointer = Marshal.StringToHGlobalUni(value);
		}
		public void Dispose() {
			if(Pointer != IntPtr.Zero)
				Marshal.FreeHGlobal(Pointer);
			Pointer = IntPtr.Zero;
		}
	}
	public sealed class StringMarshalerA : IDisposable {
		public IntPtr Pointer { get; private set; }
		public StringMarshalerA(string value) {
			Pointer = Marshal.StringToHGlobalAnsi(value);
		}
		public void Dispose() {
			if(Pointer != IntPtr.Zero)
				Marshal.FreeHGlobal(Pointer);
			Pointer = IntPtr.Zero;
		}
	}
}
