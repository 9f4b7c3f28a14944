/*
 * A spreadsheet drawing shape model that adds a text-box mode, text locking, a text link and
 * lazily created text properties on top of ModelShapeBase. Each constructor ends in Initialize,
 * which builds locks from the drawing object's locks and attaches shape properties bound to the
 * drawing object's Transform2D. The three flag setters ignore equal values and pass real changes
 * through SetPropertyValue with a Core method that writes the info and reports no extra change
 * actions. Text properties exist only after TextProperties is first read, so HasTextProperties
 * tells whether that has happened, and CopyFrom either copies or drops them to match the source.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region Model
	public class ModelShape : ModelShapeBase, ICloneable<ModelShape>, ISupportsCopyFrom<ModelShape>, IDrawingMLTextShape { 
		#region Fields
		ShapeLocks locks;
		TextProperties textProperties; 
		#endregion 
        public ModelShape(InternalSheetBase sheet)
            : base(sheet) {
            Initialize(sheet);
        }
		public ModelShape(DrawingObject drawingObject)
			: base(drawingObject) {
            Initialize(drawingObject.Worksheet);
        }
        protected void Initialize(InternalSheetBase sheet) {
			// Locks and shape properties both come from the drawing object, so base construction
			// must already have bound it before this runs.
			this.locks = new ShapeLocks(DrawingObject.Locks);
            SetShapeProperties(new ShapeProperties(DocumentModel, DrawingObject.Transform2D));
        }
		#region TextBoxMode
		public bool TextBoxMode { 
			get { return Info.TextBoxMode; }
			set {
				// Returning on an equal value keeps SetPropertyValue from being called, so no
				// change is recorded when nothing differs.
				if(value == TextBoxMode)
					return;
				SetPropertyValue(SetTextBoxModeCore, value);
			}
		}
		/// <summary>
		/// Reports no follow-up document actions; changing the flag only updates the stored info.
		/// </summary>
		DocumentModelChangeActions SetTextBoxModeCore(ModelShapeInfo info, bool value) {
			info.TextBoxMode = value;
			return DocumentModelChangeActions.None;
		}
		#endregion
		#region LocksText
		public bool LocksText {
			get { return Info.LocksText; }
			set {
				if(value == LocksText)
					return;
				SetPropertyValue(SetLocksTextCore, value);
			}
		}
		DocumentModelChangeActions SetLocksTextCore(ModelShapeInfo info, bool value) {
			info.LocksText = value;
			return DocumentModelChangeActions.None;
		}
		#endregion
		#region TextLink
		public string TextLink {
			get { return Info.TextLink; }
			set {
				if(value == TextLink)
					return;
				SetPropertyValue(SetTextLinkCore, value);
			}
		}
		DocumentModelChangeActions SetTextLinkCore(ModelShapeInfo info, string value) {
			info.TextLink = value;
			return DocumentModelChangeActions.None;
		}
		#endregion
		public ShapeLocks Locks { get { return locks; } }
        protected override IDrawingLocks DrawingLocks { get { return Locks; } }
		public override DrawingObjectType DrawingType { get { return DrawingObjectType.Shape; } }
		/// <summary>
		/// Reads the field directly so the check never triggers lazy creation, unlike the
		/// TextProperties getter.
		/// </summary>
		public override bool HasTextProperties { get { return textProperties != null; } }
		public TextProperties TextProperties {
			get {
				// First access creates the text properties; later reads return the same instance.
				if(textProperties == null)
					InitTextProperties();
				return textProperties;
			}
		}
		/// <summary>
		/// New text bodies start with no autofit and with text allowed to overflow the shape both
		/// horizontally and vertically.
		/// </summary>
		void InitTextProperties() {
			textProperties = new TextProperties(DocumentModel);
			textProperties.Parent = this;
			textProperties.BodyProperties.SetAutoFitCore(DrawingTextAutoFit.None);
			DrawingTextBodyInfo info = new DrawingTextBodyInfo();
			info.HorizontalOverflow = DrawingTextHorizontalOverflowType.Overflow;
			info.VerticalOverflow = DrawingTextVerticalOverflowType.Overflow;
			this.textProperties.BodyProperties.AssignInfo(info);
		}
		#region IDrawingMLTextShape
		bool IDrawingMLTextShape.UseShapeTextRectangle {
			get { return true; }
		}
		Transform2D IDrawingMLTextShape.Transform2D { get { return DrawingObject.Transform2D; } }
		#endregion
		#region ICloneable implementation
		public ModelShape Clone() {
			// The clone is built on the same sheet; CopyFrom then brings over base data and text
			// properties.
			ModelShape clone = new ModelShape(DrawingObject.Sheet);
			clone.CopyFrom(this);
			return clone;
		}
		#endregion
		#region ISupportsCopyFrom implementation
		public void CopyFrom(ModelShape value) {
			Guard.ArgumentNotNull(value, "ModelShape");
			base.CopyFrom(value);
			// A source without text properties leaves the copy without them as well, dropping any
			// text this shape had.
			if(!value.HasTextProperties) {
				this.textProperties = null;
				return;
			}
			// Reading this.TextProperties creates the target's text properties first if they do
			// not exist yet.
			this.TextProperties.CopyFrom(value.TextProperties);
		}
		#endregion
		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}
		protected override string GetDefaultNameCore(ShapePreset type) {
			// Only a rectangle in text-box mode gets the "TextBox" default name; every other case
			// uses the base naming.
			if(type == ShapePreset.Rect && TextBoxMode)
				return "TextBox";
			return base.GetDefaultNameCore(type);
		}
	}
	#endregion
}
