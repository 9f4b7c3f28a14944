// Stand-in for namespace DevExpress.DataAccess.Native.ObjectBinding (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.DataAccess.Native.ObjectBinding {
	public partial class NativeCollectionBase<T1, T2, T3> {
		public NativeCollectionBase() { }
		public NativeCollectionBase(object p0) { }
		public static implicit operator DevExpress.SyvoRia.API.Native.Implementation.NativeWorksheetDataBinding(DevExpress.DataAccess.Native.ObjectBinding.NativeCollectionBase<T1, T2, T3> p0) { return default; }
		protected virtual void ClearModelObjects() { }
		protected virtual DevExpress.SyvoRia.API.Native.Implementation.NativeWorksheetDataBinding CreateNativeObject(DevExpress.SyvoRia.Model.IBoundedRange p0) { return default; }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.Model.IBoundedRange> GetModelItemEnumerable() { return default; }
		protected virtual void InvalidateItem(DevExpress.SyvoRia.API.Native.Implementation.NativeWorksheetDataBinding p0) { }
		protected virtual void RemoveModelObjectAt(int p0) { }
		public virtual int Count { get; set; }
		public virtual dynamic InnerList { get; set; }
		public virtual int ModelCollectionCount { get; set; }
		public virtual dynamic ModelWorksheet { get; set; }
		public virtual dynamic ObjectDataSourceFillHelper { get; set; }
		public virtual dynamic Worksheet { get; set; }
	}
}
