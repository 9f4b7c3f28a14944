/*
 * Holds the text, type and alignment of one header or footer item.
 */
using System;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region HeaderFooterLayoutItemInfo
	public struct HeaderFooterLayoutItemInfo {
		public string Text { get; set; }
		/// <summary>
		/// Only text that is exactly "&amp;G" counts as a picture.
		/// </summary>
		public bool IsPicture { get { return Text == "&G"; } }
		public HeaderFooterType Type { get; set; }
		public TextAlignment Alignment { get; set; }
	}
	#endregion
}
