/*
 * Stores ribbon content for the 2007 and 2010 forms and quick access toolbar content as byte
 * arrays, alongside image id maps and images keyed by string. The arrays start empty, and Clear
 * returns them and all three dictionaries to that state, so the Has flags read false until content
 * is assigned.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CustomUIXmlContent {
		#region Fields
		readonly Dictionary<string, string> imageId2007Table;
		readonly Dictionary<string, string> imageId2010Table;
		readonly Dictionary<string, OfficeImage> images;
		byte[] ribbonContent2007;
		byte[] ribbonContent2010;
		byte[] quickAccessToolBarContent;
		#endregion
		public CustomUIXmlContent() {
			this.imageId2007Table = new Dictionary<string, string>();
			this.imageId2010Table = new Dictionary<string, string>();
			this.images = new Dictionary<string, OfficeImage>();
			ResetArrays();
		}
		#region Properties
		public Dictionary<string, string> ImageId2007Table { get { return imageId2007Table; } }
		public Dictionary<string, string> ImageId2010Table { get { return imageId2010Table; } }
		public Dictionary<string, OfficeImage> Images { get { return images; } }
		/// <summary>
		/// True when the bytes are non-empty or the 2007 image id table has any entry, so ids alone
		/// count as content.
		/// </summary>
		public bool HasRibbonContent2007 { get { return ribbonContent2007.Length > 0 || imageId2007Table.Count > 0; } }
		public bool HasRibbonContent2010 { get { return ribbonContent2010.Length > 0 || imageId2010Table.Count > 0; } }
		/// <summary>
		/// Unlike the ribbon flags, this checks only the byte length and ignores the image tables.
		/// </summary>
		public bool HasQuickAccessToolbarContent { get { return quickAccessToolBarContent.Length > 0; } }
		public byte[] RibbonContent2007 { get { return ribbonContent2007; } set { ribbonContent2007 = value; } }
		public byte[] RibbonContent2010 { get { return ribbonContent2010; } set { ribbonContent2010 = value; } }
		public byte[] QuickAccessToolbarContent { get { return quickAccessToolBarContent; } set { quickAccessToolBarContent = value; } }
		#endregion
		public void Clear() {
			imageId2007Table.Clear();
			imageId2010Table.Clear();
			images.Clear();
			ResetArrays();
		}
		/// <summary>
		/// Zero-length arrays rather than null let the Length checks in the Has properties run
		/// without a null check.
		/// </summary>
		private void ResetArrays() {
			ribbonContent2007 = new byte[0];
			ribbonContent2010 = new byte[0];
			quickAccessToolBarContent = new byte[0];
		}
	}
}
