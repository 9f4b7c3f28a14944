/*
 * Maps each repeated-area type to a builder. A builder makes a RepeatedArea by taking pages out of
 * a page set by index. The row builder fills Top, the column builder fills Left, and the
 * column-and-row builder fills Corner, Left and Top. The Info structs carry those indices and
 * report their own RepeatedAreaType. Callers take a builder from GetBuilder, set its Info, and
 * then call Create, in that order.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	/// <summary>
	/// One shared builder instance per area type, created once. Info is a settable property on
	/// these shared instances, so concurrent callers would overwrite each other's Info. An unknown
	/// type throws KeyNotFoundException.
	/// </summary>
	public static class RepeatedAreaBuilderFactory {
		/// <summary>
		/// Filled once during static initialization, so every GetBuilder call for a type returns
		/// the same builder object.
		/// </summary>
		static Dictionary<RepeatedAreaType, IRepeatedAreaBuilder> builders = CreateTableBuilders();
		static Dictionary<RepeatedAreaType, IRepeatedAreaBuilder> CreateTableBuilders() {
			Dictionary<RepeatedAreaType, IRepeatedAreaBuilder> dict = new Dictionary<RepeatedAreaType, IRepeatedAreaBuilder>();
			dict.Add(RepeatedAreaType.Row, new RowRepeatedAreaBuilder());
			dict.Add(RepeatedAreaType.Column, new ColumnRepeatedAreaBuilder());
			dict.Add(RepeatedAreaType.ColumnAndRow, new ColumnAndRowRepeatedAreaBuilder());
			return dict;
		}
		public static IRepeatedAreaBuilder GetBuilder(RepeatedAreaType type) {
			return builders[type];
		}
	}
	#region RepeatedAreaBuilderBase
	/// <summary>
	/// Info is an unvalidated auto-property. Until it is assigned, it holds the default struct with
	/// all indices zero.
	/// </summary>
	public abstract class RepeatedAreaBuilderBase<TRepeatedAreaInfo> : IRepeatedAreaBuilder {
		public TRepeatedAreaInfo Info { get; set; }
		#region IRepeatedAreaBuilder Members
		public abstract RepeatedArea Create(IPageSet collection);
		#endregion
	}
 	#endregion
	#region RowRepeatedAreaBuilder
	/// <summary>
	/// Info must be assigned before Create; the default Info has index 0.
	/// </summary>
	public class RowRepeatedAreaBuilder : RepeatedAreaBuilderBase<RowRepeatedAreaInfo> {
		public override RepeatedArea Create(IPageSet collection) {
			// Only Top is set, so the resulting RepeatedArea has Width 0 and a Height equal to
			// Top's grid row extent.
			RepeatedArea result = new RepeatedArea {
				Top = collection[Info.Index]
			};
			return result;
		}
	}
	#endregion
	#region ColumnRepeatedAreaBuilder
	public class ColumnRepeatedAreaBuilder : RepeatedAreaBuilderBase<ColumnRepeatedAreaInfo> {
		public override RepeatedArea Create(IPageSet collection) {
			// Only Left is set, so Height is 0 and Width comes from Left's grid column extent.
			RepeatedArea result = new RepeatedArea {
				Left = collection[Info.Index]
			};
			return result;
		}
	}
	#endregion
	#region ColumnAndRowRepeatedAreaBuilder
	public class ColumnAndRowRepeatedAreaBuilder : RepeatedAreaBuilderBase<ColumnAndRowRepeatedAreaInfo> {
		/// <summary>
		/// All three indices select pages from the same page set.
		/// </summary>
		public override RepeatedArea Create(IPageSet collection) {
			// Each index goes through the page set's indexer separately, so the same page may fill
			// more than one slot.
			RepeatedArea result = new RepeatedArea {
				Corner = collection[Info.CornerIndex],
				Left = collection[Info.ColumnIndex],
				Top = collection[Info.RowIndex]
			};
			return result;
		}
	}
	#endregion
	#region RowRepeatedAreaInfo
	/// <summary>
	/// Affects only how the value appears in a debugger.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("RowIndex: {Index}")]
	public struct RowRepeatedAreaInfo : IRepeatedAreaInfo {
		int index;
		public RowRepeatedAreaInfo(int index) {
			// Zero is accepted and negative values are rejected. A default-constructed struct
			// skips this check.
			Guard.ArgumentNonNegative(index, "index");
			this.index = index;
		}
		public int Index { get { return index; } }
		#region IRepeatedAreaInfo Members
		/// <summary>
		/// Fixed per struct, matching the key this info's builder has in the factory dictionary.
		/// </summary>
		public RepeatedAreaType Type { get { return RepeatedAreaType.Row; } }
		#endregion
	}
	#endregion
	#region ColumnRepeatedAreaInfo
	[System.Diagnostics.DebuggerDisplay("ColumnIndex: {Index}")]
	public struct ColumnRepeatedAreaInfo : IRepeatedAreaInfo {
		int index;
		public ColumnRepeatedAreaInfo(int index) {
			// As with the row info, zero passes and negative values are rejected here.
			Guard.ArgumentNonNegative(index, "index");
			this.index = index;
		}
		public int Index { get { return index; } }
		#region IRepeatedAreaInfo Members
		public RepeatedAreaType Type { get { return RepeatedAreaType.Column; } }
		#endregion
	}
	#endregion
	#region ColumnAndRowRepeatedAreaInfo
	/// <summary>
	/// All indices must be non-negative; Guard rejects negative values.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("CornerCornerIndex: {CornerIndex}, ColumnIndex: {ColumnIndex}, RowIndex: {RowIndex}")]
	public struct ColumnAndRowRepeatedAreaInfo : IRepeatedAreaInfo {
		int cornerIndex;
		int columnIndex;
		int rowIndex;
		/// <summary>
		/// Each index is checked on its own, and the first negative one rejects the call before any
		/// field is set.
		/// </summary>
		public ColumnAndRowRepeatedAreaInfo(int cornerIndex, int columnIndex, int rowIndex) {
			Guard.ArgumentNonNegative(cornerIndex, "cornerIndex");
			Guard.ArgumentNonNegative(columnIndex, "columnIndex");
			Guard.ArgumentNonNegative(rowIndex, "rowIndex");
			this.cornerIndex = cornerIndex;
			this.columnIndex = columnIndex;
			this.rowIndex = rowIndex;
		}
		public int CornerIndex { get { return cornerIndex; } }
		public int ColumnIndex { get { return columnIndex; } }
		public int RowIndex { get { return rowIndex; } }
		#region IRepeatedAreaInfo Members
		/// <summary>
		/// Matches the ColumnAndRow key used for ColumnAndRowRepeatedAreaBuilder.
		/// </summary>
		public RepeatedAreaType Type { get { return RepeatedAreaType.ColumnAndRow; } }
		#endregion
	}
	#endregion
}
