/*
 * Groups what a sheet's VML drawing holds: its shapes, the shape layout and the shape types. Range
 * insert and remove notifications are forwarded to the shape collection, which passes them to each
 * shape. The reset-state interface counts the drawing as default when it has no shapes and only
 * its first shape type, and Reset returns it to that state.
 */
#region Using Directives

using System;
using System.Diagnostics;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region VmlDrawing
	public class VmlDrawing : ISupportsResetState {
		#region Fields
		readonly InternalSheetBase sheet;
		readonly VmlShapeCollection shapes;
		readonly VmlShapeLayout shapeLayout;
		readonly VmlShapeTypeCollection shapeTypes;
		#endregion
		public VmlDrawing(InternalSheetBase sheet) {
			Guard.ArgumentNotNull(sheet, "sheet");
			this.sheet = sheet;
			this.shapes = new VmlShapeCollection(sheet);
			this.shapeLayout = new VmlShapeLayout();
			// The type collection starts with the comment shape type in place, which IsDefault and
			// Reset count on.
			this.shapeTypes = new VmlShapeTypeCollection(sheet.Workbook);
		}
		#region Properties
		protected internal InternalSheetBase Sheet { [DebuggerStepThrough] get { return sheet; } }
		public VmlShapeLayout ShapeLayout { get { return shapeLayout; } }
		public VmlShapeTypeCollection ShapeTypes { get { return shapeTypes; } }
		public VmlShapeCollection Shapes { get { return shapes; } }
		#endregion
		#region Notifications
		protected internal void OnRangeInserting(InsertRangeNotificationContext context) {
			Shapes.OnRangeInserting(context);
		}
		protected internal void OnRangeRemoving(RemoveRangeNotificationContext context) {
			Shapes.OnRangeRemoving(context);
		}
		#endregion
		#region ISupportsResetState implementation
		bool ISupportsResetState.IsDefaultState() {
			return Shapes.Count == 0 && shapeTypes.IsDefault();
		}
		void ISupportsResetState.Reset() {
			// Clears the shapes directly, so no history entries are made for them.
			this.shapes.Clear();
			this.shapeLayout.Reset();
			this.shapeTypes.Reset();
		}
		#endregion
	}
	#endregion
	
	#region VmlShapeTypeCollection
	public class VmlShapeTypeCollection : SimpleCollection<VmlShapeType> {
		public VmlShapeTypeCollection(DocumentModel documentModel) {
			Add(VmlShapeType.CreateCommentShapeType(documentModel));
		}
		#region Properties
		/// <summary>
		/// Index 0 holds the comment shape type added in the constructor; Reset keeps it.
		/// </summary>
		public VmlShapeType DefaultItem { get { return this[0]; } }
		#endregion
		public VmlShapeType GetByID(string id) {
			foreach(VmlShapeType type in this) {
				// String.Compare with two arguments is case-sensitive and culture-aware. The first
				// match is returned, and null if none matches.
				if (String.Compare(type.Id, id) == 0)
					return type;
			}
			return null;
		}
		public void Reset() {
			int count = Count;
			// Stops at index 1, leaving only the first item.
			for(int i = count - 1; i >= 1; i--)
				RemoveAt(i);
		}
		public bool IsDefault() {
			// Checks only the count, not which type sits at index 0.
			return Count == 1;
		}
	}
	#endregion
}
