/*
 * Worksheet commands that detach a connector end or create shapes, connectors and text boxes.
 * CreateShapeCommandBase.ExecuteCore builds a ConnectionShape for line and connector presets and a
 * ModelShape for anything else. It configures the shape inside BeginUpdate/EndUpdate through the
 * virtual SetupShape, then styles it through the abstract SetupShapeStyleCore inside the style's
 * own update bracket, and stores the shape in Result. Subclasses add geometry on top of the base
 * SetupShape: a bounding box, two end points turned into a box with flip flags, or a text box with
 * text, fill and outline.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region DisconnectShapeCommand
	public class DisconnectShapeCommand : SpreadsheetModelCommand {
		readonly ConnectionShape connectionShape;
		readonly bool startConnection;
		public DisconnectShapeCommand(Worksheet worksheet,  ConnectionShape connectionShape, bool startConnection)
			: base(worksheet) {
			Guard.ArgumentNotNull(connectionShape, "connectionShape");
			this.connectionShape = connectionShape;
			this.startConnection = startConnection;
		}
		/// <summary>
		/// startConnection picks which end is detached: true for the start, false for the end.
		/// </summary>
		protected internal override void ExecuteCore() {
			if (startConnection)
				connectionShape.StartDisconnect();
			else
				connectionShape.EndDisconnect();
		}
	}
	#endregion
	#region CreateShapeCommandBase (abstract class)
	public abstract class CreateShapeCommandBase : SpreadsheetModelCommand {
		readonly DevExpress.Office.Drawing.ShapePreset shapePreset;
		protected CreateShapeCommandBase(Worksheet worksheet, DevExpress.Office.Drawing.ShapePreset shapePreset)
			: base(worksheet) {
			this.shapePreset = shapePreset;
		}
		/// <summary>
		/// Styling runs after SetupShape and inside the shape's update bracket; finally makes sure
		/// EndUpdate runs even if setup throws, and Result is set only when setup succeeds.
		/// </summary>
		protected internal override void ExecuteCore() {
			ModelShapeBase shape = CreateShapeInstance();
			shape.BeginUpdate();
			try {
				SetupShape(shape);
				SetupShapeStyle(shape.ShapeStyle);
			}
			finally {
				shape.EndUpdate();
			}
			Result = shape;
		}
		protected virtual void SetupShape(ModelShapeBase shape) {
			shape.ShapeProperties.ShapeType = shapePreset;
			// The id is one above the sheet's current highest drawing id. Example: if the highest
			// id is 4, the shape gets id 5 and a name ending in " 4", since the name uses maxId.
			int maxId = Sheet.DrawingObjects.GetMaxDrawingId();
			shape.DrawingObject.Properties.Id = maxId + 1;
			shape.DrawingObject.Properties.Name = String.Format("{0} {1}", shape.GetDefaultName(), maxId);
			shape.AnchorType = AnchorType.TwoCell;
		}
		/// <summary>
		/// Only the presets listed in IsConnectionShape produce a ConnectionShape; TextBox is not
		/// among them, which the cast in CreateTextBoxCommand.SetupShape relies on.
		/// </summary>
		ModelShapeBase CreateShapeInstance() {
			if (IsConnectionShape(shapePreset))
				return new ConnectionShape(Worksheet);
			return new ModelShape(Worksheet);
		}
		/// <summary>
		/// Ten presets count as connection shapes: Line and the straight, bent and curved
		/// connectors; every other preset returns false.
		/// </summary>
		static bool IsConnectionShape(DevExpress.Office.Drawing.ShapePreset shapePreset) {
			switch (shapePreset) {
				case DevExpress.Office.Drawing.ShapePreset.Line:
				case DevExpress.Office.Drawing.ShapePreset.StraightConnector1:
				case DevExpress.Office.Drawing.ShapePreset.BentConnector2:
				case DevExpress.Office.Drawing.ShapePreset.BentConnector3:
				case DevExpress.Office.Drawing.ShapePreset.BentConnector4:
				case DevExpress.Office.Drawing.ShapePreset.BentConnector5:
				case DevExpress.Office.Drawing.ShapePreset.CurvedConnector2:
				case DevExpress.Office.Drawing.ShapePreset.CurvedConnector3:
				case DevExpress.Office.Drawing.ShapePreset.CurvedConnector4:
				case DevExpress.Office.Drawing.ShapePreset.CurvedConnector5:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// EndUpdate is in finally so the style's update bracket closes even if the subclass
		/// throws.
		/// </summary>
		void SetupShapeStyle(ShapeStyle shapeStyle) {
			shapeStyle.BeginUpdate();
			try {
				SetupShapeStyleCore(shapeStyle);
			}
			finally {
				shapeStyle.EndUpdate();
			}
		}
		protected abstract void SetupShapeStyleCore(ShapeStyle shapeStyle);
	}
	#endregion
	#region CreateShapeCommand
	public class CreateShapeCommand : CreateShapeCommandBase {
		readonly float x;
		readonly float y;
		readonly float width;
		readonly float height;
		public CreateShapeCommand(Worksheet worksheet, DevExpress.Office.Drawing.ShapePreset shapePreset, float x, float y, float width, float height)
			: base(worksheet, shapePreset) {
			// The origin may be zero, but width and height must be positive; Guard checks these in
			// the constructor, before the command runs.
			Guard.ArgumentNonNegative(x, "x");
			Guard.ArgumentNonNegative(y, "y");
			Guard.ArgumentPositive(width, "width");
			Guard.ArgumentPositive(height, "height");
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		protected override void SetupShape(ModelShapeBase shape) {
			// Base setup runs first, so type, id, name and two-cell anchoring are in place before
			// the bounding box is set.
			base.SetupShape(shape);
			shape.CoordinateX = x;
			shape.CoordinateY = y;
			shape.Width = width;
			shape.Height = height;
		}
		protected override void SetupShapeStyleCore(ShapeStyle shapeStyle) {
			// Line, fill and effect colours all use the Accent1 scheme colour, with an extra shade
			// transform on the line colour; text uses Light1.
			shapeStyle.LineReferenceIdx = 2;
			shapeStyle.FillReferenceIdx = 1;
			shapeStyle.EffectReferenceIdx = 0;
			shapeStyle.FontReferenceIdx = DevExpress.Export.Xl.XlFontSchemeStyles.Minor;
			shapeStyle.LineColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.LineColor.Transforms.Add(new ShadeColorTransform(50000));
			shapeStyle.FillColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.EffectColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.FontColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Light1));
		}
	}
	#endregion
	#region CreateConnectionShapeCommand
	public class CreateConnectionShapeCommand : CreateShapeCommandBase {
		readonly float startX;
		readonly float startY;
		readonly float endX;
		readonly float endY;
		public CreateConnectionShapeCommand(Worksheet worksheet, DevExpress.Office.Drawing.ShapePreset shapePreset, float startX, float startY, float endX, float endY)
			: base(worksheet, shapePreset) {
			// All four coordinates must be strictly positive, unlike CreateShapeCommand, which
			// allows a zero origin.
			Guard.ArgumentPositive(startX, "startX");
			Guard.ArgumentPositive(startY, "startY");
			Guard.ArgumentPositive(endX, "endX");
			Guard.ArgumentPositive(endY, "endY");
			this.startX = startX;
			this.startY = startY;
			this.endX = endX;
			this.endY = endY;
		}
		/// <summary>
		/// Turns two end points into a bounding box with flip flags. Example: start (100, 50) and
		/// end (40, 80) give X 40, Y 50, width 60, height 30, FlipH true and FlipV false. Equal x
		/// or y values give a width or height of zero.
		/// </summary>
		protected override void SetupShape(ModelShapeBase shape) {
			base.SetupShape(shape);
			shape.CoordinateX = Math.Min(startX, endX);
			shape.CoordinateY = Math.Min(startY, endY);
			shape.Width = Math.Abs(startX - endX);
			shape.Height = Math.Abs(startY - endY);
			shape.ShapeProperties.Transform2D.FlipH = startX > endX;
			shape.ShapeProperties.Transform2D.FlipV = startY > endY;
		}
		protected override void SetupShapeStyleCore(ShapeStyle shapeStyle) {
			// Differs from CreateShapeCommand in using line reference 1, no shade transform on the
			// line colour, and Text1 for the font colour.
			shapeStyle.LineReferenceIdx = 1;
			shapeStyle.FillReferenceIdx = 1;
			shapeStyle.EffectReferenceIdx = 0;
			shapeStyle.FontReferenceIdx = DevExpress.Export.Xl.XlFontSchemeStyles.Minor;
			shapeStyle.LineColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.FillColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.EffectColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Accent1));
			shapeStyle.FontColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Text1));
		}
	}
	#endregion
	#region CreateTextBoxCommand
	public class CreateTextBoxCommand : CreateShapeCommand {
		const int DefaultOutlineWidthEmu = 9525;
		const int DefaultFontSize = 1100; 
		readonly string text; 
		public CreateTextBoxCommand(Worksheet worksheet, float x, float y, float width, float height, string text)
			: base(worksheet, DevExpress.Office.Drawing.ShapePreset.TextBox, x, y, width, height) {
			this.text = text;
		}
		protected override void SetupShape(ModelShapeBase shape) {
			// The cast holds because the TextBox preset always yields a ModelShape. TextBoxMode is
			// set before base setup, and text, fill and outline are applied after the geometry.
			ModelShape modelShape = (ModelShape)shape;
			modelShape.TextBoxMode = true;
			base.SetupShape(modelShape);
			SetupTextProperties(modelShape.TextProperties);
			ShapeProperties shapeProperties = modelShape.ShapeProperties;
			SetupFill(shapeProperties);
			SetupOutline(shapeProperties.Outline);
		}
		void SetupFill(ShapeProperties shapeProperties) {
			DrawingSolidFill fill = CreateSolidFill();
			shapeProperties.Fill = fill;
		}
		/// <summary>
		/// The outline gets its own Light1 fill with a shade transform, written inside the
		/// outline's update bracket.
		/// </summary>
		void SetupOutline(Outline outline) {
			outline.BeginUpdate();
			try {
				outline.Width = DocumentModel.UnitConverter.EmuToModelUnits(DefaultOutlineWidthEmu); 
				DrawingSolidFill solidFill = CreateSolidFill();
				solidFill.Color.Transforms.AddCore(new ShadeColorTransform(50000));
				outline.Fill = solidFill;
			}
			finally {
				outline.EndUpdate();
			}
		}
		/// <summary>
		/// Each call returns a new fill coloured Light1, so the body and the outline each get a
		/// separate fill object.
		/// </summary>
		DrawingSolidFill CreateSolidFill() {
			DrawingSolidFill solidFill = new DrawingSolidFill(DocumentModel);
			DrawingColorModelInfo colorModelInfo = new DrawingColorModelInfo();
			colorModelInfo.SchemeColor = SchemeColorValues.Light1;
			solidFill.Color.AssignInfo(colorModelInfo);
			return solidFill;
		}
		/// <summary>
		/// Builds one paragraph holding one run with the command's text at DefaultFontSize. The
		/// text is anchored to the top, wraps square and may overflow both ways, and all of it is
		/// set inside the body properties' update bracket.
		/// </summary>
		void SetupTextProperties(TextProperties textProperties) {
			DrawingTextBodyProperties bodyProperties = textProperties.BodyProperties;
			bodyProperties.BeginUpdate();
			try {
				bodyProperties.Anchor = DrawingTextAnchoringType.Top; 
				bodyProperties.RightToLeftColumns = false; 
				bodyProperties.TextWrapping = DrawingTextWrappingType.Square; 
				bodyProperties.HorizontalOverflow = DrawingTextHorizontalOverflowType.Overflow; 
				bodyProperties.VerticalOverflow = DrawingTextVerticalOverflowType.Overflow; 
				DrawingTextParagraph paragraph = new DrawingTextParagraph(DocumentModel);
				paragraph.ApplyParagraphProperties = true;
				paragraph.ApplyEndRunProperties = true;
				textProperties.Paragraphs.AddCore(paragraph);
				DrawingTextRun textRun = new DrawingTextRun(DocumentModel, text); 
				paragraph.Runs.AddCore(textRun);
				textRun.RunProperties.FontSize = DefaultFontSize;
			}
			finally {
				bodyProperties.EndUpdate();
			}
		}
		/// <summary>
		/// Does not call the CreateShapeCommand version, so its reference indices and Accent1
		/// colours are not applied; only the minor font and a Dark1 font colour are set.
		/// </summary>
		protected override void SetupShapeStyleCore(ShapeStyle shapeStyle) {
			shapeStyle.FontReferenceIdx = DevExpress.Export.Xl.XlFontSchemeStyles.Minor;
			shapeStyle.FontColor = DrawingColor.Create(DocumentModel, DrawingColorModelInfo.CreateScheme(SchemeColorValues.Dark1));
		}
	}
	#endregion
}
