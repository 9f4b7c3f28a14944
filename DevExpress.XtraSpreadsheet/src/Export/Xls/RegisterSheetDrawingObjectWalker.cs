/*
 * Counts the drawing objects of a container that the XLS export includes and registers the images
 * they use with the style sheet. RegisterObjects resets the running count, visits objects in
 * z-order and returns the total. DocumentCapabilities flags decide whether pictures, charts,
 * shapes, connectors and form controls are counted. Embedded picture blips, ActiveX control images
 * and shape pattern fills are added to the style sheet's tables. Any ActiveX control that
 * ActiveXHelper rejects sets CannotExportActiveXControl.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Office.Export.Binary;
	using DevExpress.Office.Utils;
	internal class RegisterSheetDrawingObjectWalker : IDrawingObjectVisitor {
		readonly ExportXlsStyleSheet styleSheet;
		/// <summary>
		/// Saves the outer running count while RegisterObjects recurses into a group, since each
		/// RegisterObjects call resets count to zero.
		/// </summary>
		readonly Stack<int> counter;
		int count;
		public RegisterSheetDrawingObjectWalker(ExportXlsStyleSheet styleSheet) {
			this.styleSheet = styleSheet;
			this.counter = new Stack<int>();
		}
		#region Properties
		DocumentModel Workbook { get { return styleSheet.Workbook; } }
		#endregion
		public int RegisterObjects(IDrawingObjectsContainer container) {
			count = 0;
			foreach (IDrawingObject drawingObject in container.DrawingObjectsByZOrderCollections) {
				drawingObject.Visit(this);
			}
			return count;
		}
		#region IDrawingObjectVisitor members
		void IDrawingObjectVisitor.Visit(Picture picture) {
			if(!Workbook.DocumentCapabilities.PicturesAllowed)
				return;
			count++;
			RegisterPictureBlip(picture);
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
			if (!Workbook.DocumentCapabilities.ChartsAllowed)
				return;
			count++;
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
			if (!Workbook.DocumentCapabilities.ShapesAllowed)
				return;
			count++;
			RegisterPatternFillBlip(shape);
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			// Example: with 2 objects counted before a group that holds 3 counted children, the
			// push saves 2 and the recursion leaves 3. The pop then gives 5, and the group itself
			// adds 1 for a total of 6. A group whose children all count zero adds nothing for
			// itself.
			counter.Push(count);
			RegisterObjects(groupShape);
			bool notEmpty = count > 0;
			count += counter.Pop();
			if (notEmpty)
				count++;
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
			if (!Workbook.DocumentCapabilities.ShapesAllowed)
				return;
			count++;
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
			if (!Workbook.DocumentCapabilities.ShapesAllowed)
				return;
			count++;
			RegisterActiveXControlImage(formControl);
			CheckActiveXControlForExport(formControl);
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
		#endregion
		void RegisterPictureBlip(Picture picture) {
			// Linked blips and placeholder pictures are counted but put no image in the drawing
			// table.
			if (!picture.PictureFill.Blip.Embedded || picture.HasPlaceholder)
				return;
			OfficeImage image = picture.Image.RootImage;
			styleSheet.AddImageToDrawingTable(image);
		}
		void RegisterPatternFillBlip(ModelShape shape) {
			BinaryDrawingExportHelper.RegisterPatternFillBlip(shape.ShapeProperties, styleSheet.PatternBlipIndexes);
		}
		void RegisterActiveXControlImage(IDrawingObject drawing) {
			ActiveXFormControl activeXControl = drawing as ActiveXFormControl;
			if (activeXControl == null || activeXControl.Image == null)
				return;
			OfficeImage image = activeXControl.Image.RootImage;
			styleSheet.AddImageToDrawingTable(image);
		}
		void CheckActiveXControlForExport(IDrawingObject drawing) {
			// Once one control is found unexportable the flag stays set, and later controls are
			// not checked.
			if (styleSheet.CannotExportActiveXControl)
				return;
			ActiveXFormControl activeXControl = drawing as ActiveXFormControl;
			if (activeXControl == null)
				return;
			styleSheet.CannotExportActiveXControl = !ActiveXHelper.ShouldExportActiveXControl(activeXControl);
		}
	}
}
