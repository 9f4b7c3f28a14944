/*
 * Reads the alternate-content shape of a spreadsheet form control and turns it into a form-control
 * object. Parsing steps down through a chain of destinations: nvSpPr, cNvPr, extLst, ext and
 * compatExt. Each link passes down a FormControlCreator delegate bound to the outer destination's
 * CreateFormControl. The compatExt leaf reads the VML shape id and calls that delegate, which
 * looks up the registered form-control properties and builds the matching control class. Later
 * spPr and txBody children fill that control's shape and text properties, and closing the element
 * adds the control to the current drawing-objects container. EmbeddedControlLocationInfo is a
 * separate value key that pairs a sheet id with a shape id.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using DevExpress.Office;
	using DevExpress.Office.History;
	using DevExpress.Office.Import.OpenXml;
	using DevExpress.Utils;
	using DevExpress.XtraPrinting.Native;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Model;
	#region FormControlAlternateShapeDestination
	/// <summary>
	/// Outer destination for the shape element. It owns the DrawingObject and holds the control
	/// that CreateFormControl builds, if any. spPr and txBody only take effect if nvSpPr, which
	/// creates the control, was parsed before them.
	/// </summary>
	public class FormControlAlternateShapeDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// A single static table serves every instance, so the handlers are static and reach the
		/// live instance through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("nvSpPr", OnNonVisualShapeProperties);
			result.Add("spPr", OnShapeProperties);
			result.Add("txBody", OnShapeTextBody);
			return result;
		}
		readonly DrawingObject drawingObject;
		/// <summary>
		/// Stays null until CreateFormControl finds properties with a supported ObjectType. While
		/// it is null, the spPr and txBody subtrees are skipped and nothing is added at close.
		/// </summary>
		FormControlBase formControl;
		public FormControlAlternateShapeDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject)
			: base(importer) {
			Guard.ArgumentNotNull(drawingObject, "drawingObject");
			this.drawingObject = drawingObject;
			this.formControl = null;
		}
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// EndUpdate runs whether or not a control was created. The control is added to the
		/// container only when one exists.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			this.drawingObject.EndUpdate();
			if (this.formControl != null)
				Importer.CurrentDrawingObjectsContainer.DrawingObjects.Add(this.formControl);
		}
		/// <summary>
		/// When a handler of this table runs, this destination is the one on top of the importer's
		/// destination stack, so the cast recovers it.
		/// </summary>
		static FormControlAlternateShapeDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (FormControlAlternateShapeDestination)importer.PeekDestination();
		}
		/// <summary>
		/// Looks up properties first by the VML-derived shape id. If none is registered, it uses
		/// the drawing object's own id, which cNvPr has already set. If both lookups fail, it
		/// returns and leaves formControl as it was.
		/// </summary>
		void CreateFormControl(int shapeId) {
			FormControlProperties props;
			if (!Importer.TryGetFormControlProperties(shapeId, out props)) {
				if (!Importer.TryGetFormControlProperties(drawingObject.Properties.Id, out props))
					return;
			}
			Worksheet worksheet = Importer.CurrentWorksheet;
			// Each listed ObjectType maps to one control class, and each class gets the same
			// drawing object, worksheet and properties. Any other type assigns nothing, so
			// formControl stays null on a first call and the shape is dropped at close.
			switch (props.ObjectType) {
				case ObjectType.Pict:
					this.formControl = new ActiveXFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Button: 
					this.formControl = new ButtonFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Checkbox:
					this.formControl = new CheckBoxFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Drop:
					this.formControl = new ComboBoxFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.GBox:
					this.formControl = new GroupBoxFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Label:
					this.formControl = new LabelFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.List:
					this.formControl = new ListBoxFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Radio:
					this.formControl = new OptionButtonFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Scroll:
					this.formControl = new ScrollBarFormControl(this.drawingObject, worksheet, props);
					break;
				case ObjectType.Spin:
					this.formControl = new SpinButtonFormControl(this.drawingObject, worksheet, props);
					break;
			}
		}
		static Destination OnNonVisualShapeProperties(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// The delegate is bound to this instance's CreateFormControl, so the compatExt leaf,
			// four levels down, creates the control on this outer destination.
			return new FormControlNonVisualShapePropertiesDestination(importer, GetThis(importer).drawingObject, new FormControlCreator(GetThis(importer).CreateFormControl));
		}
		static Destination OnShapeProperties(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// If no control was created before spPr, an empty destination takes the subtree and
			// the shape properties are discarded.
			FormControlBase formControl = GetThis(importer).formControl;
			if (formControl == null)
				return new EmptyDestination<SpreadsheetMLBaseImporter>(importer);
			return new ShapePropertiesDestination(importer, formControl.ShapeProperties);
		}
		static Destination OnShapeTextBody(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// Same rule as spPr: without a control, the text body is ignored.
			FormControlBase formControl = GetThis(importer).formControl;
			if (formControl == null)
				return new EmptyDestination<SpreadsheetMLBaseImporter>(importer);
			return new TextPropertiesDestination(importer, formControl.TextProperties);
		}
	}
	#endregion
	#region FormControlNonVisualShapePropertiesDestination
	/// <summary>
	/// Pass-through level that only forwards the drawing object and creator to the cNvPr child.
	/// </summary>
	public class FormControlNonVisualShapePropertiesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("cNvPr", OnNonVisualDrawingProperties);
			return result;
		}
		readonly DrawingObject drawingObject;
		readonly FormControlCreator formControlCreator;
		public FormControlNonVisualShapePropertiesDestination(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject, FormControlCreator formControlCreator)
			: base(importer) {
			Guard.ArgumentNotNull(drawingObject, "drawingObject");
			Guard.ArgumentNotNull(formControlCreator, "formControlCreator");
			this.drawingObject = drawingObject;
			this.formControlCreator = formControlCreator;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static FormControlNonVisualShapePropertiesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (FormControlNonVisualShapePropertiesDestination)importer.PeekDestination();
		}
		/// <summary>
		/// GetThis is called twice, and both calls return this same instance because it is still on
		/// top of the stack.
		/// </summary>
		static Destination OnNonVisualDrawingProperties(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new FormControlNonVisualDrawingProperties(importer, GetThis(importer).drawingObject, GetThis(importer).formControlCreator);
		}
	}
	#endregion
	#region FormControlNonVisualDrawingProperties
	/// <summary>
	/// Handles cNvPr. It records the shape's id and name on the drawing object and passes the
	/// creator on to the extension list.
	/// </summary>
	public class FormControlNonVisualDrawingProperties : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("extLst", OnExtensionList);
			return result;
		}
		readonly DrawingObject drawingObject;
		readonly FormControlCreator formControlCreator;
		public FormControlNonVisualDrawingProperties(SpreadsheetMLBaseImporter importer, DrawingObject drawingObject, FormControlCreator formControlCreator)
			: base(importer) {
			Guard.ArgumentNotNull(drawingObject, "drawingObject");
			Guard.ArgumentNotNull(formControlCreator, "formControlCreator");
			this.drawingObject = drawingObject;
			this.formControlCreator = formControlCreator;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// A missing id becomes Int32.MinValue. The open handler runs before the extLst child
			// is entered, so the fallback lookup in CreateFormControl already sees this id.
			this.drawingObject.Properties.Id = Importer.GetIntegerValue(reader, "id", Int32.MinValue);
			this.drawingObject.Properties.Name = Importer.ReadAttribute(reader, "name");
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static FormControlNonVisualDrawingProperties GetThis(SpreadsheetMLBaseImporter importer) {
			return (FormControlNonVisualDrawingProperties)importer.PeekDestination();
		}
		static Destination OnExtensionList(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new FormControlExtensionsDestination(importer, GetThis(importer).formControlCreator);
		}
	}
	#endregion
	#region FormControlExtensionsDestination
	/// <summary>
	/// Forwards the creator from extLst to each ext child.
	/// </summary>
	public class FormControlExtensionsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		readonly FormControlCreator formControlCreator;
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("ext", OnExt);
			return result;
		}
		public FormControlExtensionsDestination(SpreadsheetMLBaseImporter importer, FormControlCreator formControlCreator)
			: base(importer) {
			Guard.ArgumentNotNull(formControlCreator, "formControlCreator");
			this.formControlCreator = formControlCreator;
		}
		static FormControlExtensionsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (FormControlExtensionsDestination)importer.PeekDestination();
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new FormControlExtensionDestination(importer, GetThis(importer).formControlCreator);
		}
	}
	#endregion
	#region FormControlExtensionDestination
	/// <summary>
	/// Forwards the creator from ext to compatExt, the only child handled.
	/// </summary>
	public class FormControlExtensionDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		readonly FormControlCreator formControlCreator;
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("compatExt", OnCompatibilityExtension);
			return result;
		}
		public FormControlExtensionDestination(SpreadsheetMLBaseImporter importer, FormControlCreator formControlCreator)
			: base(importer) {
			Guard.ArgumentNotNull(formControlCreator, "formControlCreator");
			this.formControlCreator = formControlCreator;
		}
		static FormControlExtensionDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (FormControlExtensionDestination)importer.PeekDestination();
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnCompatibilityExtension(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new FormControlCompatibilityExtensionDestination(importer, GetThis(importer).formControlCreator);
		}
	}
	#endregion
	#region FormControlCreator
	/// <summary>
	/// Callback that receives the shape id parsed from compatExt. The outer destination supplies it
	/// so the leaf can create the control without knowing the outer type.
	/// </summary>
	public delegate void FormControlCreator(int shapeId);
	#endregion
	#region FormControlCompatibilityExtensionDestination
	/// <summary>
	/// Leaf that triggers control creation as soon as compatExt opens.
	/// </summary>
	public class FormControlCompatibilityExtensionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly FormControlCreator formControlCreator;
		public FormControlCompatibilityExtensionDestination(SpreadsheetMLBaseImporter importer, FormControlCreator formControlCreator)
			: base(importer) {
			Guard.ArgumentNotNull(formControlCreator, "formControlCreator");
			this.formControlCreator = formControlCreator;
		}
		public override void ProcessElementOpen(System.Xml.XmlReader reader) {
			string spId = Importer.ReadAttribute(reader, "spid");
			// A missing or empty spid makes the file invalid, so no control is attempted.
			if (String.IsNullOrEmpty(spId))
				Importer.ThrowInvalidFile();
			// -1 is the default handed to the helper. If no properties are registered under the
			// resulting id, CreateFormControl retries with the drawing object's id.
			int shapeId = FormControlHelper.GetIdFromVmlId(spId, -1);
			formControlCreator(shapeId);
		}
	}
	#endregion
	#region EmbeddedControlLocationInfo
	/// <summary>
	/// Value-type key identifying a shape by sheet id and shape id. Two instances with the same
	/// pair compare equal and hash the same.
	/// </summary>
	public struct EmbeddedControlLocationInfo {
		/// <summary>
		/// The setters are private, so this factory is the only way to set both ids. The object
		/// initializer works here because it is inside the struct.
		/// </summary>
		public static EmbeddedControlLocationInfo Create(int sheetId, int shapeId) {
			EmbeddedControlLocationInfo info = new EmbeddedControlLocationInfo() {
				ShapeId = shapeId,
				SheetId = sheetId,
			};
			return info;
		}
		public int SheetId { get; private set; }
		public int ShapeId { get; private set; }
		/// <summary>
		/// Null, or any object that is not a boxed EmbeddedControlLocationInfo, compares unequal.
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is EmbeddedControlLocationInfo))
				return false; 
			EmbeddedControlLocationInfo other = (EmbeddedControlLocationInfo)obj;
			return this.SheetId == other.SheetId && this.ShapeId == other.ShapeId;
		}
		public override int GetHashCode() {
			return Office.Utils.HashCodeCalculator.CalcHashCode32(SheetId, ShapeId);
		}
	}
	#endregion
}
