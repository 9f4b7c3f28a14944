// Stand-in for namespace DevExpress.DataAccess.Native.ObjectBinding (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.DataAccess.Native.ObjectBinding {
	public abstract partial class NativeCollectionBase<T1, T2, T3> {
		public NativeCollectionBase(DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet p0) { Worksheet = p0; }
		protected virtual void ClearModelObjects() { }
		protected virtual T2 CreateNativeObject(T3 p0) { return default; }
		public virtual System.Collections.Generic.IEnumerable<T3> GetModelItemEnumerable() { return default; }
		protected virtual void InvalidateItem(T2 p0) { }
		protected virtual void RemoveModelObjectAt(int p0) { }
		public virtual int Count { get { return InnerList.Count; } }
		public virtual System.Collections.Generic.List<T2> InnerList { get; } = new System.Collections.Generic.List<T2>();
		public virtual int ModelCollectionCount { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet ModelWorksheet { get; set; }
		public virtual dynamic ObjectDataSourceFillHelper { get; set; }
		public virtual DevExpress.XtraSpreadsheet.API.Native.Implementation.NativeWorksheet Worksheet { get; set; }
	}
}
