// Stand-in for namespace DevExpress.SyvoRia.API.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.API.Internal {
	public partial interface CustomCellInplaceEditorCollection {
		event System.EventHandler Cleared;
		event System.Action<object, DevExpress.SyvoRia.Internal.CustomCellInplaceEditorAddEventArgs> ItemAdded;
		event System.Action<object, DevExpress.SyvoRia.Internal.CustomCellInplaceEditorRemoveEventArgs> ItemsRemoved;
		public static implicit operator DevExpress.SyvoRia.Internal.CustomCellInplaceEditorCollection(DevExpress.SyvoRia.API.Internal.CustomCellInplaceEditorCollection p0) { return default; }
		void Clear();
		void ForEach(System.Action<DevExpress.SyvoRia.Internal.CustomCellInplaceEditorInfo> p0);
		int Register(DevExpress.SyvoRia.Internal.CustomCellInplaceEditorInfo p0);
		void RemoveAt(int p0);
		void Unregister(object p0);
		void Unregister(DevExpress.SyvoRia.API.Internal.CustomCellInplaceEditorType p0);
		void Unregister(object p0, DevExpress.SyvoRia.API.Internal.CustomCellInplaceEditorType p1);
	}
	public enum CustomCellInplaceEditorType {
	}
}
