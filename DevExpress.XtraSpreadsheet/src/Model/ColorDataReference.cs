/*
 * Supplies a chart with a color for each data point through the data reference interface. The
 * public constructor records an ARGB value for every data point whose fill is solid or none, keyed
 * by the point's index. The indexer reads those values back. All other IDataReference members
 * return fixed answers or do nothing, so this reference has no formula, no values count and no
 * referenced ranges. Equals and CloneTo work only on the color map.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region ColorDataReference
	public class ColorDataReference : IDataReference {
		#region Fields
		/// <summary>
		/// Maps a data point's Index to its ARGB color; a point whose fill is neither solid nor
		/// none gets no entry.
		/// </summary>
		readonly System.Collections.Generic.Dictionary<int, int> colorMap = new System.Collections.Generic.Dictionary<int, int>();
		#endregion

		/// <summary>
		/// Called only by CloneTo, which fills the map itself instead of reading data points.
		/// </summary>
		ColorDataReference() { }
		public ColorDataReference(DataPointCollection dataPoints) {
			DevExpress.Utils.Guard.ArgumentNotNull(dataPoints, "dataPoints");
			foreach (DataPoint dataPoint in dataPoints) {
				if (dataPoint.ShapeProperties.Fill.FillType == DevExpress.Office.Drawing.DrawingFillType.Solid) {
					DevExpress.Office.Drawing.DrawingSolidFill solidFill = (DevExpress.Office.Drawing.DrawingSolidFill)dataPoint.ShapeProperties.Fill;
					// The solid fill color is resolved to RGB, with Transparent passed as the
					// argument, and then packed into one ARGB int.
					int color = solidFill.Color.ToRgb(DevExpress.Utils.DXColor.Transparent).ToArgb();
					colorMap[dataPoint.Index] = color;
				}
				else {
					// A no-fill point is stored as transparent, so the indexer returns a value for
					// it rather than null.
					if (dataPoint.ShapeProperties.Fill.FillType == DevExpress.Office.Drawing.DrawingFillType.None)
						colorMap[dataPoint.Index] = DevExpress.Utils.DXColor.Transparent.ToArgb();
				}
			}
		}
		#region IDataReference interface implementation
		public string FormulaBody {
			get { return String.Empty; }
			set { }
		}
		public bool IsNumber { get { return false; } }
		public DataReferenceValueType ValueType { get { return DataReferenceValueType.Number; } set { } }
		#region Equals
		public bool Equals(IDataReference value) {
			ColorDataReference other = value as ColorDataReference;
			if (other == null)
				return false;
			// Equal counts, plus every key of the other map found here with the same value, mean
			// that both maps hold the same pairs.
			if (colorMap.Count != other.colorMap.Count)
				return false;
			int val;
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in other.colorMap) {
				if (!colorMap.TryGetValue(pair.Key, out val))
					return false;
				if (val != pair.Value)
					return false;
			}
			return true;
		}
		#endregion
		public IDataReference CloneTo(DocumentModel documentModel) {
			// The copy gets its own dictionary holding the same pairs, so a later change to one
			// map does not reach the other.
			ColorDataReference newValue = new ColorDataReference();
			foreach (System.Collections.Generic.KeyValuePair<int, int> pair in colorMap)
				newValue.colorMap[pair.Key] = pair.Value;
			return newValue;
		}
		public void Visit(IDataReferenceVisitor visitor) { }
		public DataReferenceType GetReferenceType() {
			return DataReferenceType.None;
		}
		public DataReferenceType GetReferenceType(bool isNumber) {
			return GetReferenceType();
		}
		public object this[int index] {
			get {
				int color;
				// Returns the boxed ARGB int for a recorded index. It returns null for any index
				// with no entry, such as a point whose fill was neither solid nor none.
				if (colorMap.TryGetValue(index, out color))
					return color;
				else
					return null;
			}
		}
		public long ValuesCount { get { return 0; } }
		public long RequiredValuesCount { get { return 0; } set { } }
		public string FormatCode { get { return String.Empty; } set { } }
		public ChartNumberFormat NumberFormat { get { return null; } set { } }
		public bool PlotVisibleOnly { get { return false; } set { } }
		public bool FakeNotAllowed { get { return false; } set { } }
		public void OnContentVersionChanged() {}
		public void ObtainReferencedRanges(FormulaReferencedRanges where) {}
		public void ResetCachedValue() {}
		public void DetectValueType() {}
		public void DetectValueType(DataReferenceValueDetectionMode mode) {}
		public void OnRangeInserting(InsertRangeNotificationContext context) {}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {}
		public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {}
		public string GetDisplayText(int index) {
			return String.Empty;
		}
		public bool ProcessRowColumnVisibilityChanged(CellIntervalRange affectedRange) {
			return false;
		}
		public ICellBase GetCell(int index) {
			return null;
		}
		public bool IsCellRange { get { return false; } }
		public void ReplaceValueType(DataReferenceValueType valueType) {
		}
		public bool IsVolatile() {
			return false;
		}
		#endregion
		#region IDisposable Members
		public void Dispose() {
		}
		#endregion
	}
	#endregion
}
