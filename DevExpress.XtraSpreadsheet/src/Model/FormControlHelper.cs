/*
 * Static helpers for form controls: a default display name for each control type, conversion
 * between integer shape ids and VML id strings built on a fixed prefix, and escaping of spaces in
 * VML shape names.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.Office.Utils;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.PInvoke;
using DevExpress.Office.Drawing;
using DevExpress.Office.Internal;

namespace DevExpress.XtraSpreadsheet.Model {
	internal static class FormControlHelper {
		/// <summary>
		/// GetVmlId and GetIdFromVmlId are inverses around this prefix: GetVmlId(7) gives
		/// "_x0000_s7", and parsing that gives 7 back.
		/// </summary>
		const string ShapeIdStartStr = "_x0000_s";
		public static string GetDefaultName(FormControlType type) {
			switch (type) {
				case FormControlType.Button: return "Button";
				case FormControlType.ComboBox: return "Drop Down";
				case FormControlType.CheckBox: return "Check Box";
				case FormControlType.SpinButton: return "Spinner";
				case FormControlType.ListBox: return "List Box";
				case FormControlType.OptionButton: return "Option Button";
				case FormControlType.GroupBox: return "Group Box";
				case FormControlType.Label: return "Label";
				case FormControlType.ScrollBar: return "Scroll Bar";
				// Types without a case of their own fall back to "AutoShape".
				default: return "AutoShape";
			}
		}
		public static int GetIdFromVmlId(string shapeId, int defaultId) {
			// A null or empty id, an id without the prefix, or a non-numeric remainder all return
			// defaultId.
			if (!String.IsNullOrEmpty(shapeId) && shapeId.StartsWith(ShapeIdStartStr)) {
				int result;
				// Replace removes every occurrence of the prefix, not only the leading one, before
				// parsing.
				if (!Int32.TryParse(shapeId.Replace(ShapeIdStartStr, String.Empty), out result))
					return defaultId;
				return result;
			}
			return defaultId;
		}
		public static string GetVmlId(int id) {
			return ShapeIdStartStr + id.ToString();
		}
		public static string GetVmlShapeName(string name) {
			if (String.IsNullOrEmpty(name))
				return String.Empty;
			// Spaces become the _x0020_ escape, so "Check Box" becomes "Check_x0020_Box".
			return name.Replace(" ", "_x0020_");
		}
	}
}
