/*
 * Stores one auto-filter column's settings as a value: four flags and three enums share the bits
 * of a single uint, next to an icon id and four doubles. Equals, GetHashCode, CopyFrom and the
 * binary Write and Read all cover the same six fields, with the packed word counting as one.
 */
using System;
using System.IO;
namespace DevExpress.XtraSpreadsheet.Model {
	public class AutoFilterColumnInfo : Office.ICloneable<AutoFilterColumnInfo>, Office.ISupportsCopyFrom<AutoFilterColumnInfo>, Office.ISupportsSizeOf, Office.ISupportsBinaryReadWrite {
		int iconId;
		double topOrBottomDoubleValue;
		double filterDoubleValue;
		double dynamicMaxValue;
		double dynamicMinValue;
		/// <summary>
		/// Bit 0 hidden button, bit 1 show button, bit 2 top order, bits 4–9 dynamic filter type,
		/// bit 10 cell fill, bits 11–15 icon set type, bits 16–17 top-10 type; no mask uses bit 3.
		/// </summary>
		uint packedValues;
		const uint maskHiddenAutoFilterButton = 0x0001; 
		const uint maskShowFilterButton = 0x0002; 
		const uint maskFilterByTopOrder = 0x0004; 
		const uint maskDynamicFilterType = 0x3F0; 
		const uint maskFilterByCellFill = 0x0400; 
		const uint maskIconSetType = 0xF800; 
		const uint maskTop10FilterType = 0x30000; 
		public DynamicFilterType DynamicFilterType {
			get { return (DynamicFilterType)((packedValues & maskDynamicFilterType) >> 4); }
			set { 
				// Clearing first and masking the shifted value keep the field to six bits, so a
				// value above 63 cannot reach bit 10 or the icon set bits; 65 is stored and read
				// back as 1.
				packedValues &= ~maskDynamicFilterType;
				packedValues |= ((uint)value << 4) & maskDynamicFilterType;
			}
		}
		public Top10FilterType Top10FilterType {
			get { return (Top10FilterType)((packedValues & maskTop10FilterType) >> 16); }
			set {
				packedValues &= ~maskTop10FilterType;
				// Two bits hold 0–3 only; 5 would be stored and read back as 1.
				packedValues |= ((uint)value << 16) & maskTop10FilterType;
			}
		}
		public IconSetType IconSetType {
			get { return (IconSetType)((packedValues & maskIconSetType) >> 11); }
			set {
				packedValues &= ~maskIconSetType;
				// Five bits hold 0–31; the higher bits of a larger value are dropped.
				packedValues |= ((uint)value << 11) & maskIconSetType;
			}
		}
		public bool HiddenAutoFilterButton { get { return GetBooleanVal(maskHiddenAutoFilterButton); } set { SetBooleanVal(maskHiddenAutoFilterButton, value); } }
		public bool ShowFilterButton { get { return GetBooleanVal(maskShowFilterButton); } set { SetBooleanVal(maskShowFilterButton, value); } }
		public bool FilterByCellFill { get { return GetBooleanVal(maskFilterByCellFill); } set { SetBooleanVal(maskFilterByCellFill, value); } }
		public bool FilterByTopOrder { get { return GetBooleanVal(maskFilterByTopOrder); } set { SetBooleanVal(maskFilterByTopOrder, value); } }
		public int IconId { get { return iconId; } set { iconId = value; } }
		public double TopOrBottomDoubleValue { get { return topOrBottomDoubleValue; } set { topOrBottomDoubleValue = value; } }
		public double FilterDoubleValue { get { return filterDoubleValue; } set { filterDoubleValue = value; } }
		public double DynamicMaxValue { get { return dynamicMaxValue; } set { dynamicMaxValue = value; } }
		public double DynamicMinValue { get { return dynamicMinValue; } set { dynamicMinValue = value; } }
		/// <summary>
		/// Changes only the masked bit, so the packed enum fields are left as they were.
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
		#region ICloneable and ISupportsCopyFrom Members
		public AutoFilterColumnInfo Clone() {
			AutoFilterColumnInfo result = new AutoFilterColumnInfo();
			result.CopyFrom(this);
			return result;
		}
		public void CopyFrom(AutoFilterColumnInfo value) {
			packedValues = value.packedValues;
			dynamicMaxValue = value.DynamicMaxValue;
			dynamicMinValue = value.DynamicMinValue;
			filterDoubleValue = value.FilterDoubleValue;
			iconId = value.IconId;
			topOrBottomDoubleValue = value.TopOrBottomDoubleValue;
		}
		#endregion
		#region ISupportsSizeOf Members
		public int SizeOf() {
			return DevExpress.Utils.DXMarshal.SizeOf(GetType());
		}
		#endregion
		#region object members
		public override bool Equals(object obj) {
			AutoFilterColumnInfo other = obj as AutoFilterColumnInfo;
			// Doubles are compared with ==, so a field holding NaN makes the item unequal to every
			// item, itself included.
			return other != null && packedValues == other.packedValues &&
			   (dynamicMaxValue == other.DynamicMaxValue) &&
			   (dynamicMinValue == other.DynamicMinValue) &&
			   (filterDoubleValue == other.FilterDoubleValue) &&
			   (iconId == other.IconId) &&
			   (topOrBottomDoubleValue == other.TopOrBottomDoubleValue); 
		}
		public override int GetHashCode() {
			DevExpress.Office.Utils.CombinedHashCode hash = new Office.Utils.CombinedHashCode();
			hash.AddInt((int)packedValues);
			hash.AddInt(IconId);
			hash.AddInt(DynamicMaxValue.GetHashCode());
			hash.AddInt(DynamicMinValue.GetHashCode());
			hash.AddInt(FilterDoubleValue.GetHashCode());
			hash.AddInt(TopOrBottomDoubleValue.GetHashCode());
			return hash.CombinedHash32;
		}
		#endregion
		#region ISupportsBinaryReadWrite Members
		void Office.ISupportsBinaryReadWrite.Write(BinaryWriter writer) {
			// Field order here must match Read: packed word, icon id, then the max, min, filter
			// and top-or-bottom doubles, 40 bytes in all.
			writer.Write(packedValues);
			writer.Write(iconId);
			writer.Write(dynamicMaxValue);
			writer.Write(dynamicMinValue);
			writer.Write(filterDoubleValue);
			writer.Write(topOrBottomDoubleValue);
		}
		void Office.ISupportsBinaryReadWrite.Read(BinaryReader reader) {
			// A stream shorter than 40 bytes makes BinaryReader throw EndOfStreamException
			// partway, after the earlier fields have already been overwritten.
			packedValues = reader.ReadUInt32();
			iconId = reader.ReadInt32();
			dynamicMaxValue = reader.ReadDouble();
			dynamicMinValue = reader.ReadDouble();
			filterDoubleValue = reader.ReadDouble();
			topOrBottomDoubleValue = reader.ReadDouble();
		}
		#endregion
	}
}
