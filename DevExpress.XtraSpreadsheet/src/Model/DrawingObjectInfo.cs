/*
 * Holds the non-geometric settings of a drawing object: five boolean flags packed as bits of one
 * uint, plus six strings for macro, title, description and click hyperlink. The flag properties
 * all go through GetBooleanVal and SetBooleanVal. Clone, CopyFrom, Equals and GetHashCode treat
 * the packed word and the six strings as the whole state. Only the packed word is written and read
 * in binary form.
 */
#region Using Directives

using System.IO;
using DevExpress.Office;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class DrawingObjectInfo : ICloneable<DrawingObjectInfo>, ISupportsCopyFrom<DrawingObjectInfo>, ISupportsSizeOf {
		/// <summary>
		/// Each mask selects its own bit of packedValues, so the flags never overlap. For example,
		/// LocksWithSheet is bit 2 and PrintsWithSheet is bit 3. A new flag needs a bit not used
		/// here.
		/// </summary>
		const uint maskLocksWithSheet = 0x00000004;
		const uint maskPrintsWithSheet = 0x00000008;
		const uint maskIsPublished = 0x00020000;
		const uint maskHidden = 0x00040000;
		const uint maskHyperlinkClickIsExternal = 0x00080000;
		/// <summary>
		/// Bit set holding every boolean flag. It is the only field that WritePackedValues
		/// serializes, and Equals compares it as a whole.
		/// </summary>
		uint packedValues;
		string macro;
		string title;
		string description;
		string hyperlinkClickTooltip;
		string hyperlinkClickTargetFrame;
		string hyperlinkClickUrl;
		public bool LocksWithSheet {
			get { return GetBooleanVal(maskLocksWithSheet); }
			set { SetBooleanVal(maskLocksWithSheet, value); }
		}
		public bool PrintsWithSheet {
			get { return GetBooleanVal(maskPrintsWithSheet); }
			set { SetBooleanVal(maskPrintsWithSheet, value); }
		}
		public string Title {
			get { return title; }
			set { title = value; }
		}
		public string Description {
			get { return description; }
			set { description = value; }
		}
		public bool Hidden {
			get { return GetBooleanVal(maskHidden); }
			set { SetBooleanVal(maskHidden, value); }
		}
		public string HyperlinkClickTooltip {
			get { return hyperlinkClickTooltip; }
			set { hyperlinkClickTooltip = value; }
		}
		public string HyperlinkClickTargetFrame {
			get { return hyperlinkClickTargetFrame; }
			set { hyperlinkClickTargetFrame = value; }
		}
		public string HyperlinkClickUrl {
			get { return hyperlinkClickUrl; }
			set { hyperlinkClickUrl = value; }
		}
		public bool HyperlinkClickIsExternal {
			get { return GetBooleanVal(maskHyperlinkClickIsExternal); }
			set { SetBooleanVal(maskHyperlinkClickIsExternal, value); }
		}
		public bool IsPublished {
			get { return GetBooleanVal(maskIsPublished); }
			set { SetBooleanVal(maskIsPublished, value); }
		}
		public string Macro {
			get { return macro; }
			set { macro = value; }
		}
		#region Packed Values
		/// <summary>
		/// Sets or clears only the bits of the mask and leaves the others untouched. For example,
		/// with packedValues 0x0000000C, clearing maskLocksWithSheet gives 0x00000008.
		/// </summary>
		void SetBooleanVal(uint mask, bool bitVal) {
			if (bitVal)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		/// <summary>
		/// True if any bit of the mask is set; with these single-bit masks that is the flag's
		/// value.
		/// </summary>
		bool GetBooleanVal(uint mask) {
			return (packedValues & mask) != 0;
		}
		#endregion
		/// <summary>
		/// Fills a fresh instance through CopyFrom, so any field added to CopyFrom is cloned as
		/// well.
		/// </summary>
		public DrawingObjectInfo Clone() {
			DrawingObjectInfo result = new DrawingObjectInfo();
			result.CopyFrom(this);
			return result;
		}
		public void CopyFrom(DrawingObjectInfo value) {
			// The null check runs before any field is overwritten, so a rejected source leaves
			// this instance unchanged.
			Guard.ArgumentNotNull(value, "DrawingObjectInfo");
			this.packedValues = value.packedValues;
			this.macro = value.macro;
			this.title = value.title;
			this.description = value.description;
			this.hyperlinkClickTooltip = value.hyperlinkClickTooltip;
			this.hyperlinkClickTargetFrame = value.hyperlinkClickTargetFrame;
			this.hyperlinkClickUrl = value.hyperlinkClickUrl;
		}
		public int SizeOf() {
			return DXMarshal.SizeOf(GetType());
		}
		#region IEquatable Members
		/// <summary>
		/// Value equality over the packed flags and all six strings. The string == operator
		/// compares content, so two null strings count as equal.
		/// </summary>
		public override bool Equals(object obj) {
			DrawingObjectInfo other = obj as DrawingObjectInfo;
			if (other == null)
				return false;
			return
				this.packedValues == other.packedValues && this.macro == other.macro && this.title == other.title && this.description == other.description
					&& this.hyperlinkClickTooltip == other.hyperlinkClickTooltip && this.hyperlinkClickTargetFrame == other.hyperlinkClickTargetFrame
					&& this.hyperlinkClickUrl == other.hyperlinkClickUrl;
		}
		/// <summary>
		/// XORs the same fields Equals compares, with null strings adding 0, so equal objects give
		/// equal hashes; the uint is cast to int and may come out negative.
		/// </summary>
		public override int GetHashCode() {
			return
				(int)this.packedValues ^ (macro == null ? 0 : macro.GetHashCode()) ^ (title == null ? 0 : title.GetHashCode())
					^ (description == null ? 0 : description.GetHashCode()) ^ (hyperlinkClickTooltip == null ? 0 : hyperlinkClickTooltip.GetHashCode())
					^ (hyperlinkClickTargetFrame == null ? 0 : hyperlinkClickTargetFrame.GetHashCode()) ^ (hyperlinkClickUrl == null ? 0 : hyperlinkClickUrl.GetHashCode());
		}
		#endregion
		#region Read/Write
		/// <summary>
		/// Writes only the four-byte flag word; the strings are not written here.
		/// </summary>
		internal void WritePackedValues(BinaryWriter writer) {
			writer.Write(packedValues);
		}
		/// <summary>
		/// Replaces all flags at once with the next uint from the reader, mirroring
		/// WritePackedValues.
		/// </summary>
		internal void ReadPackedValues(BinaryReader reader) {
			this.packedValues = reader.ReadUInt32();
		}
		#endregion
	}
}
