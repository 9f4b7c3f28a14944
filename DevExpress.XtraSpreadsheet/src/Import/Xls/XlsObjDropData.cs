/*
 * Holds the drop-down settings of a worksheet object and converts them to and from a binary
 * record. FromStream creates an instance and fills it through Read. Write emits the same fields in
 * the same order: a flags word, two 16-bit counts, a Unicode string, and one pad byte when the
 * string length is odd. GetSize follows the same padding rule, so all three must change together.
 */
using System;
using System.IO;
using DevExpress.XtraExport.Xls;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class XlsObjDropData {
		int linesDisplayed;
		int minWidthInPixels;
		XLUnicodeString currentValue = new XLUnicodeString();
		#region Properties
		public XlsDropDownStyle DropDownStyle { get; set; }
		public bool IsFiltered { get; set; }
		public int LinesDisplayed {
			get { return linesDisplayed; }
			set {
				// The setter rejects values outside 0..32767, but Read assigns the field directly,
				// so a loaded record can carry up to 65535.
				ValueChecker.CheckValue(value, 0, 32767, "LinesDisplayed");
				linesDisplayed = value;
			}
		}
		public int MinWidthInPixels {
			get { return minWidthInPixels; }
			set {
				ValueChecker.CheckValue(value, 0, 32767, "MinWidthInPixels");
				minWidthInPixels = value;
			}
		}
		public string CurrentValue { get { return currentValue.Value; } set { currentValue.Value = value; } }
		#endregion
		public static XlsObjDropData FromStream(BinaryReader reader) {
			XlsObjDropData result = new XlsObjDropData();
			result.Read(reader);
			return result;
		}
		#region Read
		protected void Read(BinaryReader reader) {
			ushort dropStyleAndFilterFlag = reader.ReadUInt16();
			// Bits 0-1 hold the style and bit 3 the filter flag; for example, 0x000A gives style 2
			// with IsFiltered true.
			DropDownStyle = (XlsDropDownStyle)(dropStyleAndFilterFlag & 0x0003);
			IsFiltered = Convert.ToBoolean(dropStyleAndFilterFlag & 0x0008);
			linesDisplayed = reader.ReadUInt16();
			minWidthInPixels = reader.ReadUInt16();
			currentValue = XLUnicodeString.FromStream(reader);
			// An odd string length is followed by one pad byte, which keeps the total even; Write
			// and GetSize apply the same rule.
			if ((currentValue.Length % 2) != 0)
				reader.ReadByte();
		}
		#endregion
		#region Write
		public void Write(BinaryWriter writer) {
			ushort dropStyleAndFilterFlag = (ushort)DropDownStyle;
			if (IsFiltered)
				dropStyleAndFilterFlag |= 0x0008;
			writer.Write(dropStyleAndFilterFlag);
			writer.Write((ushort)linesDisplayed);
			writer.Write((ushort)minWidthInPixels);
			currentValue.Write(writer);
			if ((currentValue.Length % 2) != 0)
				writer.Write((byte)0);
		}
		#endregion
		/// <summary>
		/// Six bytes cover the three 16-bit fields, then the string length is added, plus one pad
		/// byte when it is odd; for example, length 5 gives 12.
		/// </summary>
		public int GetSize() {
			if (currentValue.Length % 2 == 0)
				return currentValue.Length + 6; 
			return currentValue.Length + 7; 
		}
	}
}
