/*
 * Imports a worksheet's embedded controls and their ActiveX data parts into the importer's
 * registries and model objects. EmbeddedControlsDestination routes each "control" child, accepted
 * under the x14 namespace, to an EmbeddedControlDestination. That destination owns one
 * FormControlProperties, lets a nested "controlPr" element fill it, and on close registers it by
 * relationship target and by sheet id plus shape id. For a control data part,
 * ActiveXControlDataDestination fills an ActiveXControlData. Each nested "ocxPr" becomes an
 * ActiveXObjectProperty appended to its owner, and its "font" and "picture" children fill that
 * property's font and picture, with font able to hold further "ocxPr" entries. Child destinations
 * get the parent's object through their constructor, taken from the parent via PeekDestination, so
 * a handler must run while its parent is the current destination.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using DevExpress.Utils.Svg;
	using DevExpress.Office;
	using DevExpress.Office.History;
	using DevExpress.Office.Utils;
	using DevExpress.Office.Model;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Import.Xls;
	using DevExpress.Office.Internal;
	using DevExpress.Office.Drawing;
	using DevExpress.XtraSpreadsheet.Export.OpenXml;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Layout;
	using DevExpress.XtraSpreadsheet.Layout.Engine;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.Office.Export;
	using DevExpress.XtraSpreadsheet.Printing;
	using DevExpress.Utils.Zip;
	using System.IO;
	using DevExpress.Office.Utils;
	using DevExpress.Office.PInvoke;
	using DevExpress.XtraSpreadsheet.Services;
	using DevExpress.XtraSpreadsheet.API.Native.Implementation;
  using DevExpress.Export.Xl;
	
	#region EmbeddedControlsDestination
	public class EmbeddedControlsDestination : AlternateContentSupportedElementDestination { 
		#region Static Members
		/// <summary>
		/// Built once and shared by every instance through SupportedNamespaces; it holds only the
		/// x14 namespace.
		/// </summary>
		static readonly HashSet<string> supportedNamespaces = CreateSupportedNamespacesList();
		static HashSet<string> CreateSupportedNamespacesList() {
			HashSet<string> result = new HashSet<string>();
			result.Add(OpenXmlExporter.NamespaceXmlnsX14);
			return result;
		}
		 
		/// <summary>
		/// Shared static table; "control" is the only element name mapped to a handler here.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("control", OnControl);
			
			return handlerTable;
		}
		#endregion 
		
		public EmbeddedControlsDestination(SpreadsheetMLBaseImporter importer) 
			: base(importer) {
		}
		
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }  
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		protected override HashSet<string> SupportedNamespaces { get { return supportedNamespaces; } }
		#endregion 
			
		#region OnHandlers
		/// <summary>
		/// A new destination per "control" element means each control gets its own
		/// FormControlProperties object.
		/// </summary>
		static Destination OnControl(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new EmbeddedControlDestination(importer); 
		}
		#endregion 
    }
	#endregion 
	 
	#region EmbeddedControlDestination
	public class EmbeddedControlDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("controlPr", OnControlProperties);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		/// <summary>
		/// Falls back to Int32.MinValue when "shapeId" is absent, and that value is still used as
		/// the shape part of the location key on close.
		/// </summary>
		int shapeId;
		/// <summary>
		/// Resolved from the relationship id on open; if it is null on close, nothing is registered
		/// for this control.
		/// </summary>
		OpenXmlRelation relation;
		/// <summary>
		/// Created in the constructor, filled by the "controlPr" child, and registered on close, so
		/// every registry entry made for one control shares this single instance.
		/// </summary>
		readonly FormControlProperties properties;
		#endregion 
		
		public EmbeddedControlDestination(SpreadsheetMLBaseImporter importer) 
			: base(importer) {
			this.properties = new FormControlProperties(Importer.DocumentModel);
		}
		
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }  
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
			
		/// <summary>
		/// Open only captures the shape id and relation. Registration waits for close so the
		/// "controlPr" child has already filled the properties.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			shapeId = Importer.GetIntegerValue(reader, "shapeId", Int32.MinValue);
			string name = Importer.ReadAttribute(reader, "name");
			string id = reader.GetAttribute("id", Importer.RelationsNamespace);
			relation = Importer.DocumentRelations.LookupRelationById(id);
		}
		public override void ProcessElementClose(XmlReader reader) {
			if (relation == null)
				return;
			// The relation target is resolved against the document root folder, and the resulting
			// uri is the key in whichever relation registry is chosen below.
			string uri = OpenXmlImportRelationHelper.CalculateRelationTarget(relation, Importer.DocumentRootFolder, string.Empty);
			// A relation whose type equals RelsControlNamespace is stored in
			// ActiveXFormControlRelations with ObjectType.Pict. Any other relation type goes to
			// FormControlPropertiesRelations instead.
			if (relation.Type == Importer.RelsControlNamespace) {
				properties.ObjectType = ObjectType.Pict;
				Importer.ActiveXFormControlRelations.Add(uri, properties);
				// When "x14" is not a choice namespace in effect, the shape id is also recorded in
				// LegacyEmbeddedControlIds.
				if (!Importer.HasChoiceNamespace("x14"))
					Importer.LegacyEmbeddedControlIds.Add(shapeId);
			}
			else
				Importer.FormControlPropertiesRelations.Add(uri, properties);
			// In both branches the same properties object is also stored under the current sheet
			// id plus shape id, for example sheet 3 and shape 1025 when those are the values read.
			Importer.FormControlProperties.Add(EmbeddedControlLocationInfo.Create(Importer.CurrentSheet.SheetId, shapeId), properties);
		}
		#region OnHandlers
		#region EmbeddedControlDestination
		/// <summary>
		/// Valid only while this destination is current; the cast throws if another destination is
		/// on top.
		/// </summary>
		static EmbeddedControlDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (EmbeddedControlDestination)importer.PeekDestination();
		}
		#endregion 
		/// <summary>
		/// Hands over this control's own properties object, so "controlPr" writes into the instance
		/// that close later registers.
		/// </summary>
		static Destination OnControlProperties(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new ControlPropertiesDestination(importer, GetThis(importer).properties); 
		}
		#endregion 
    }
	#endregion 
	 
	#region ControlPropertiesDestination
	public class ControlPropertiesDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("anchor", OnAnchor);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		readonly FormControlProperties properties;
		#endregion 
		 
		public ControlPropertiesDestination(SpreadsheetMLBaseImporter importer, FormControlProperties properties) 
			: base(importer) {
			this.properties = properties;
		}
		 
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
		 
		/// <summary>
		/// Flags without an attribute use defaults: autoFill, autoLine, autoPict, locked and print
		/// default to true, while defaultSize and disabled default to false.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			properties.AltText = Importer.ReadAttribute(reader, "altText");
			properties.AutoFill = Importer.GetWpSTOnOffValue(reader, "autoFill", true);
			properties.AutoLine = Importer.GetWpSTOnOffValue(reader, "autoLine", true);
			properties.AutoPicture = Importer.GetWpSTOnOffValue(reader, "autoPict", true);
			properties.Locked = Importer.GetWpSTOnOffValue(reader, "locked", true);
			properties.DefaultSize = Importer.GetWpSTOnOffValue(reader, "defaultSize", false);
			properties.Disabled = Importer.GetWpSTOnOffValue(reader, "disabled", false);
			// The macro text is parsed into an expression before it is stored; an absent or empty
			// macro leaves the formula untouched.
			ReadAndParseFormula(reader, "macro", properties.SetFormulaMacroCore);
			properties.PrintObject = Importer.GetWpSTOnOffValue(reader, "print", true);
			string id = reader.GetAttribute("id", Importer.RelationsNamespace);
			// The image is looked up only when a relationship id is present; otherwise Image keeps
			// its prior value.
			if (!string.IsNullOrEmpty(id))
				properties.Image = Importer.LookupImageByRelationId(Importer.DocumentModel, id, Importer.DocumentRootFolder);
		}
		/// <summary>
		/// Reads one attribute and, unless it is null or empty, parses it through the document's
		/// data context with OperandDataType.Default and passes the result to the setter.
		/// </summary>
		void ReadAndParseFormula(XmlReader reader, string attr, Action<ParsedExpression> setter) {
			string value = Importer.ReadAttribute(reader, attr);
			if(String.IsNullOrEmpty(value))
				return;
			setter(Importer.DocumentModel.DataContext.ParseExpression(value, OperandDataType.Default, false));
		}
		#region OnHandlers		
		/// <summary>
		/// Anchor content goes to an EmptyDestination, so none of it reaches the properties object.
		/// </summary>
		static Destination OnAnchor(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new EmptyDestination<SpreadsheetMLBaseImporter>(importer); 
		}
		#endregion 
    }
	#endregion 
	 
	#region ActiveXControlDataDestination
	/// <summary>
	/// Fills a caller-supplied ActiveXControlData from its element's attributes and adds one object
	/// property per "ocxPr" child.
	/// </summary>
	public class ActiveXControlDataDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("ocxPr", OnObjectProperty);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		readonly ActiveXControlData controlData;
		#endregion 
		 
		public ActiveXControlDataDestination(SpreadsheetMLBaseImporter importer, ActiveXControlData controlData) 
			: base(importer) {
			// Rejects a null target up front, because every later step writes into it.
			Guard.ArgumentNotNull(controlData, "controlData");
			this.controlData = controlData;
		}
		 
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }  
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
	
		#region ActiveXControlDataDestination
		static ActiveXControlDataDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ActiveXControlDataDestination)importer.PeekDestination();
		}
		#endregion 
		
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// The class id, license and persistence attributes are read from the ActiveX
			// namespace, not the default one.
			this.controlData.ClassId = Importer.ReadAttribute(reader, "classid", Importer.ActiveXNamespace);
			this.controlData.License = Importer.ReadAttribute(reader, "license", Importer.ActiveXNamespace);
			// Persistence falls back to PersistPropertyBag when the attribute is missing or
			// unmatched in ActiveXPersistenceStyleTable.
			this.controlData.Persistence = Importer.GetWpEnumValue<ActiveXPersistenceStyle>(reader, "persistence", OpenXmlExporter.ActiveXPersistenceStyleTable, ActiveXPersistenceStyle.PersistPropertyBag, Importer.ActiveXNamespace);
			// Only for a persistence style other than PersistPropertyBag is the relationship id
			// read and the binary part loaded. With the default, BinaryContent is not set here.
			if (this.controlData.Persistence != ActiveXPersistenceStyle.PersistPropertyBag) {
				string relationId = Importer.ReadAttribute(reader, "id", Importer.RelationsNamespace);
				if (!string.IsNullOrEmpty(relationId))
					this.controlData.BinaryContent = Importer.LookupBinaryContentByRelationId(relationId);
			}
		}
		#region OnHandlers	
		static Destination OnObjectProperty(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// The control data itself is passed as the owner, so each "ocxPr" child lands in its
			// ObjectProperties list.
			return new ActiveXObjectPropertyDestination(importer, GetThis(importer).controlData); 
		}
		#endregion 
    }
	#endregion 
	 
	#region ActiveXObjectPropertyDestination
	/// <summary>
	/// Builds one ActiveXObjectProperty per element and appends it to the owner given by the parent
	/// destination.
	/// </summary>
	public class ActiveXObjectPropertyDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("font", OnFont);
			handlerTable.Add("picture", OnPicture);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		readonly IActiveXObjectPropertyOwner owner;
		/// <summary>
		/// Created fresh per element, so sibling "ocxPr" elements never share an object.
		/// </summary>
		readonly ActiveXObjectProperty objectProperty;
		#endregion 
		
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }  
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
	
		public ActiveXObjectPropertyDestination(SpreadsheetMLBaseImporter importer, IActiveXObjectPropertyOwner owner) 
			: base(importer) {
			Guard.ArgumentNotNull(owner, "owner");
			this.owner = owner;
			this.objectProperty = new ActiveXObjectProperty();
		}
	
		#region ActiveXObjectPropertyDestination
		static ActiveXObjectPropertyDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ActiveXObjectPropertyDestination)importer.PeekDestination();
		}
		#endregion
		
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			this.objectProperty.Name = Importer.ReadAttribute(reader, "name", Importer.ActiveXNamespace);
			this.objectProperty.Value = Importer.ReadAttribute(reader, "value", Importer.ActiveXNamespace);
		}
		/// <summary>
		/// The append happens on close, after any "font" or "picture" children have filled this
		/// property. The owner's list therefore follows the order in which the elements close.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			base.ProcessElementClose(reader);
			owner.ObjectProperties.Add(objectProperty);
		}
		#region OnHandlers	
		static Destination OnFont(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// Passes this property's Font, whose destination can in turn hold nested "ocxPr"
			// elements with the font as owner, so properties nest to any depth the document has.
			return new ActiveXFontDestination(importer, GetThis(importer).objectProperty.Font); 
		}
		static Destination OnPicture(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// Passes this property's Picture, which the leaf picture destination fills with binary
			// content.
			return new ActiveXPictureDestination(importer, GetThis(importer).objectProperty.Picture); 
		}
		#endregion	
    }
	#endregion
	
	#region ActiveXFontDestination
	/// <summary>
	/// Fills an ActiveXFontObject with its persistence style and, when needed, its binary part.
	/// Nested "ocxPr" elements add object properties to the font itself.
	/// </summary>
	public class ActiveXFontDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("ocxPr", OnObjectProperty);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		readonly ActiveXFontObject font;
		#endregion 
		 
		public ActiveXFontDestination(SpreadsheetMLBaseImporter importer, ActiveXFontObject font) 
			: base(importer) {
			this.font = font;
		}
		 
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }  
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
		 
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			// Same rule as for control data: the PersistPropertyBag default skips the binary
			// lookup, and only other styles with a non-empty relationship id load BinaryContent.
			this.font.Persistence = Importer.GetWpEnumValue<ActiveXPersistenceStyle>(reader, "persistence", OpenXmlExporter.ActiveXPersistenceStyleTable, ActiveXPersistenceStyle.PersistPropertyBag, Importer.ActiveXNamespace);
			if (this.font.Persistence != ActiveXPersistenceStyle.PersistPropertyBag) {
				string relationId = Importer.ReadAttribute(reader, "id", Importer.RelationsNamespace);
				if (!string.IsNullOrEmpty(relationId))
					this.font.BinaryContent = Importer.LookupBinaryContentByRelationId(relationId);
			}
		}
		#region OnHandlers	
		static ActiveXFontDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (ActiveXFontDestination)importer.PeekDestination();
		}
		static Destination OnObjectProperty(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// The font is the owner here, so these properties go into the font's list rather than
			// the enclosing property's owner.
			return new ActiveXObjectPropertyDestination(importer, GetThis(importer).font); 
		}
		#endregion 
    }
	#endregion
	
	#region ActiveXPictureDestination
	/// <summary>
	/// Loads the binary content of an ActiveX picture from the relationship named by its id
	/// attribute.
	/// </summary>
	public class ActiveXPictureDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ActiveXPictureObject picture;
		public ActiveXPictureDestination(SpreadsheetMLBaseImporter importer, ActiveXPictureObject picture) 
			: base(importer) {
			Guard.ArgumentNotNull(picture, "picture");
			this.picture = picture;
		}
		#region Properties
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		#endregion 
		public override void ProcessElementOpen(XmlReader reader) {
			// Unlike font and control data, no persistence style is checked: any non-empty
			// relationship id triggers the lookup, and an empty one leaves BinaryContent
			// unchanged.
			base.ProcessElementOpen(reader);
			string id = Importer.ReadAttribute(reader, "id", Importer.RelationsNamespace);
			if(!string.IsNullOrEmpty(id))
				this.picture.BinaryContent = Importer.LookupBinaryContentByRelationId(id);
		}
	}
	#endregion
}
