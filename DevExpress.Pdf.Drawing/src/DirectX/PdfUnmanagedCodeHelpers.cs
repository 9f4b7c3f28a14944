/*
 * CheckHResult throws the exception mapped to a negative HRESULT and ignores other values.
 * DoActionWithPinnedObject pins an object so the callback receives a fixed address, and frees the
 * pin even if the callback throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public static class PdfUnmanagedCodeHelpers {
		[SecuritySafeCritical]
		public static void CheckHResult(int hResult) {
			if (hResult < 0)
				Marshal.ThrowExceptionForHR(hResult);
		}
		[SecuritySafeCritical]
		public static void DoActionWithPinnedObject(object o, Action<IntPtr> pinnedObjectPointerAction) {
			GCHandle handle = GCHandle.Alloc(o, GCHandleType.Pinned);
			try {
				pinnedObjectPointerAction(handle.AddrOfPinnedObject());
			}
			finally {
				handle.Free();
			}
		}
	}
	#endregion
}
