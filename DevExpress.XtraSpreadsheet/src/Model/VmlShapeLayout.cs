/*
 * Holds VML shape layout settings: a layout owns an id map, and the layout and the map each keep
 * their own extension-handling behavior. Reset on the layout resets the map too, restoring Edit
 * behavior on both and the map data to "1".
 */
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlShapeLayout {
		#region Fields
		VmlShapeIdMap idmap;
		VmlExtensionHandlingBehavior extensionHandlingBehavior;
		#endregion
		public VmlShapeLayout() {
			this.idmap = new VmlShapeIdMap();
			this.extensionHandlingBehavior = VmlExtensionHandlingBehavior.Edit;
		}
		#region Properties
		/// <summary>
		/// Replacing the map means later Reset calls act on the new instance; a null map makes
		/// Reset throw.
		/// </summary>
		public VmlShapeIdMap Idmap { get { return idmap; } set { idmap = value; } }
		public VmlExtensionHandlingBehavior ExtensionHandlingBehavior { get { return extensionHandlingBehavior; } set { extensionHandlingBehavior = value; } }
		#endregion
		public void Reset() {
			idmap.Reset();
			extensionHandlingBehavior = VmlExtensionHandlingBehavior.Edit;
		}
	}
	public class VmlShapeIdMap {
		#region Fields
		string data;
		VmlExtensionHandlingBehavior extensionHandlingBehavior;
		#endregion
		/// <summary>
		/// Delegates to Reset, so construction and Reset always produce the same defaults.
		/// </summary>
		public VmlShapeIdMap() {
			Reset();
		}
		#region Properties
		public string Data { get { return data; } set { data = value; } }
		public VmlExtensionHandlingBehavior ExtensionHandlingBehavior { get { return extensionHandlingBehavior; } set { extensionHandlingBehavior = value; } }
		#endregion
		public void Reset() {
			this.data = "1";
			this.extensionHandlingBehavior = VmlExtensionHandlingBehavior.Edit;
		}
	}
}
