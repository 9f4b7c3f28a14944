/*
 * Wraps a COM object and releases it with Marshal.ReleaseComObject, either through Dispose or from
 * the finalizer when Dispose was never called; subclasses can override Dispose(bool) to release
 * more.
 */
namespace DevExpress.Pdf.Drawing.DirectX {
	#region type declarations
	public abstract class ComObject<T> : System.IDisposable where T : class {
		readonly T comObject;
		public T WrappedObject { get { return comObject; } }
		protected ComObject(T comObject) {
			this.comObject = comObject;
		}
		~ComObject() {
			Dispose(false);
		}
		public void Dispose() {
			System.GC.SuppressFinalize(this);
			Dispose(true);
		}
		[System.Security.SecuritySafeCritical]
		protected virtual void Dispose(bool dispose) {
			System.Runtime.InteropServices.Marshal.ReleaseComObject(comObject);
		}
	}
	#endregion
}
