/*
 * Holds the non-visual settings of a shape: a macro name, a text link and three boolean flags
 * packed into one uint. The flags are read and written through bit masks, CopyFrom and Clone copy
 * all three fields, and Equals and GetHashCode compare them by value so that ModelShapeInfoCache,
 * a UniqueItemsCache, can share equal instances. Binary reading and writing cover only the packed
 * flags.
 */
using System;
using DevExpress.Office;
using DevExpress.Utils;
using System.IO;
using DevExpress.Office.Model;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ModelShapeInfo
	public class ModelShapeInfo : ICloneable<ModelShapeInfo>, ISupportsCopyFrom<ModelShapeInfo>, ISupportsSizeOf {
		#region Fields
		/// <summary>
		/// Masks use bits 0, 2 and 4; with IsPublished and LocksText set, packedValues is 1 | 16 =
		/// 17.
		/// </summary>
		const uint MaskIsPublished = 1;
		const uint MaskTextBoxMode = 4;
		const uint MaskLocksText = 16;
		#endregion
		uint packedValues;
		string macro;
		string textLink;
		#region Properties
		public string Macro { get { return macro; } set { macro = value; } }
		public string TextLink { get { return textLink; } set { textLink = value; } }
		public bool IsPublished { get { return GetBooleanVal(MaskIsPublished); } set { SetBooleanVal(MaskIsPublished, value); } }
		public bool TextBoxMode { get { return GetBooleanVal(MaskTextBoxMode); } set { SetBooleanVal(MaskTextBoxMode, value); } }
		public bool LocksText { get { return GetBooleanVal(MaskLocksText); } set { SetBooleanVal(MaskLocksText, value); } }
		#endregion
		#region ICloneable<ModelShapeInfo> Members
		public ModelShapeInfo Clone() {
			ModelShapeInfo result = new ModelShapeInfo();
			result.CopyFrom(this);
			return result;
		}
		#endregion
		/// <summary>
		/// Setting ORs the mask in and clearing ANDs with its complement, so other bits stay
		/// untouched; clearing LocksText turns 17 into 1.
		/// </summary>
		void SetBooleanVal(uint mask, bool bitVal) {
			if (bitVal)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		bool GetBooleanVal(uint mask) {
			return (packedValues & mask) != 0;
		}
		#region ISupportsCopyFrom<ModelShapeInfo> Members
		public void CopyFrom(ModelShapeInfo value) {
			// A null source throws rather than leaving this instance half copied.
			Guard.ArgumentNotNull(value, "ModelShapeInfo");
			this.packedValues = value.packedValues;
			this.macro = value.macro;
			this.textLink = value.textLink;
		}
		#endregion
		#region ISupportsSizeOf Members
		public int SizeOf() {
			return DXMarshal.SizeOf(GetType());
		}
		#endregion
		public override bool Equals(object obj) {
			ModelShapeInfo info = obj as ModelShapeInfo;
			if (info == null)
				return false;
			// Strings are compared with ordinal ==, so a null macro and an empty macro are not
			// equal.
			return this.packedValues == info.packedValues && this.macro == info.macro && this.textLink == info.textLink;
		}
		public override int GetHashCode() {
			// The flag word and both string hashes are combined with XOR, and a null string
			// contributes 0.
			return (int)((ulong)packedValues ^ ((ulong)(macro == null ? 0 : macro.GetHashCode()) ^ (ulong)(textLink == null ? 0 : textLink.GetHashCode())));
		}
		/// <summary>
		/// Writes only the 4-byte flag word; ReadPackedValues expects exactly this layout, and the
		/// macro and text link are not included.
		/// </summary>
		internal void WritePackedValues(BinaryWriter writer) {
			writer.Write(packedValues);
		}
		internal void ReadPackedValues(BinaryReader reader) {
			packedValues = reader.ReadUInt32();
		}
	}
	#endregion
	#region ModelShapeInfoCache
	public class ModelShapeInfoCache : UniqueItemsCache<ModelShapeInfo> {
		public ModelShapeInfoCache(IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		/// <summary>
		/// Default item: empty strings, text box mode off, text locked and IsPublished left clear,
		/// so packedValues is 16.
		/// </summary>
		protected override ModelShapeInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			ModelShapeInfo ms = new ModelShapeInfo();
			ms.Macro = String.Empty;
			ms.TextLink = String.Empty;
			ms.TextBoxMode = false;
			ms.LocksText = true;
			return ms;
		}
	}
	#endregion
}
