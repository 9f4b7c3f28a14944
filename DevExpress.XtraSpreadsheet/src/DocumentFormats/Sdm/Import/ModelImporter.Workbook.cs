/*
 * Rebuilds spreadsheet model objects from a sequential binary stream read through the shared
 * reader field. The stream covers VML drawing parts, workbook globals, document properties, the
 * VBA project and custom XML parts. Each Import method checks a named part header and then calls
 * Read helpers in a fixed order, and that order is the byte layout: a skipped, added or reordered
 * read shifts every later value. Optional objects are preceded by a boolean presence flag and
 * collections by an Int32 count. Many readers pass a stored Int32 id to RegisterHistoryTarget so
 * the object can later be found as a history target.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Xml;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Export.Xl;
using DevExpress.Office.Utils;
using DevExpress.Office.Internal;
using DevExpress.Office.DocumentFormat.Binary.Sdm;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model.External;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
#endregion

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class ModelImporter : IHistoryReader {
		#region Vml private readers
		/// <summary>
		/// Fills an existing fill object field by field, with no presence flag of its own. The
		/// sequence of reads is the stream layout, so the shape and stroke readers depend on it
		/// consuming exactly these fields.
		/// </summary>
		void ReadVmlShapeFillPropertiesCore(VmlShapeFillProperties properties) {
			properties.Filled = ReadNullableBool();
			// Enum fields are stored as single bytes and cast directly, so a byte with no matching
			// member becomes an undefined enum value rather than an error.
			properties.Type = (VmlFillType)reader.ReadByte();
			properties.Method = (VmlFillMethod)reader.ReadByte();
			properties.Title = ReadUnicodeString();
			properties.Angle = reader.ReadSingle();
			properties.Color = ReadColor();
			properties.Color2 = ReadColor();
			// The intermediate colours are a count-prefixed list in the middle of the record, so
			// this read must stay between Color2 and Focus.
			ReadVmlIntermediateColors(properties.Colors);
			properties.Focus = reader.ReadSingle();
			properties.FocusPosition.Left = reader.ReadSingle();
			properties.FocusPosition.Top = reader.ReadSingle();
			properties.FocusSize.Width = reader.ReadSingle();
			properties.FocusSize.Height = reader.ReadSingle();
			properties.Opacity = reader.ReadSingle();
			properties.Opacity2 = reader.ReadSingle();
			properties.OriginX = reader.ReadSingle();
			properties.OriginY = reader.ReadSingle();
			properties.PositionX = reader.ReadSingle();
			properties.PositionY = reader.ReadSingle();
			properties.SizeX = reader.ReadSingle();
			properties.SizeY = reader.ReadSingle();
			properties.Recolor = reader.ReadBoolean();
			properties.Rotate = reader.ReadBoolean();
			properties.Aspect = (VmlImageAspect)reader.ReadByte();
			properties.EmbeddedImage = ReadNullableOfficeImage();
		}
		/// <summary>
		/// Clears first so that reading into a reused collection replaces its contents. It then
		/// reads an Int32 count and that many shade colours through OfficeShadeColor.FromStream,
		/// which consumes bytes from the same reader. A count of zero leaves the collection empty.
		/// </summary>
		void ReadVmlIntermediateColors(VmlIntermediateColors collection) {
			collection.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				collection.Add(OfficeShadeColor.FromStream(reader));
		}
		/// <summary>
		/// A leading boolean says whether protections follow. When it is false nothing more is
		/// consumed and null is returned, so callers must accept null.
		/// </summary>
		VmlShapeProtections ReadVmlShapeProtections() {
			bool exists = reader.ReadBoolean();
			if (exists) {
				VmlShapeProtections shapeProtections = new VmlShapeProtections();
				shapeProtections.Ext = (VmlExtensionHandlingBehavior)reader.ReadByte();
				shapeProtections.AdjustHandles = ReadNullableBool();
				shapeProtections.AspectRatio = ReadNullableBool();
				shapeProtections.Cropping = ReadNullableBool();
				shapeProtections.Grouping = ReadNullableBool();
				shapeProtections.Position = ReadNullableBool();
				shapeProtections.Rotation = ReadNullableBool();
				shapeProtections.Selection = ReadNullableBool();
				shapeProtections.ShapeType = ReadNullableBool();
				shapeProtections.Text = ReadNullableBool();
				shapeProtections.Ungrouping = ReadNullableBool();
				shapeProtections.Vertices = ReadNullableBool();
				return shapeProtections;
			}
			return null;
		}
		/// <summary>
		/// Uses the same presence-flag pattern, but the object is built against model and filled by
		/// the Core method. ReadVmlShape also calls that Core method for a shape's own stroke
		/// settings.
		/// </summary>
		VmlLineStrokeSettings ReadVmlLineStrokeSettings() {
			bool exists = reader.ReadBoolean();
			if (exists) {
				VmlLineStrokeSettings settings = new VmlLineStrokeSettings(model);
				ReadVmlLineStrokeSettingsCore(settings);
				return settings;
			}
			return null;
		}
		void ReadVmlLineStrokeSettingsCore(VmlLineStrokeSettings settings) {
			settings.Title = ReadUnicodeString();
			settings.FillType = (VmlFillType)reader.ReadByte();
			settings.LineStyle = (VmlLineStyle)reader.ReadByte();
			settings.DashStyle = (VmlDashStyle)reader.ReadByte();
			settings.JoinStyle = (VmlStrokeJoinStyle)reader.ReadByte();
			settings.Color = ReadColor();
			settings.Color2 = ReadColor();
			settings.Opacity = reader.ReadSingle();
			settings.Stroked = ReadNullableBool();
			settings.StrokeWeight = reader.ReadInt32();
			settings.EmbeddedImage = ReadNullableOfficeImage();
		}
		/// <summary>
		/// Presence flag followed by the path body; returns null when the flag is false.
		/// </summary>
		VmlShapePath ReadVmlShapePath() {
			bool creationParams = reader.ReadBoolean();
			if (creationParams) {
				VmlShapePath shapePath = new VmlShapePath();
				ReadVmlShapePathCore(shapePath);
				return shapePath;
			}
			return null;
		}
		/// <summary>
		/// Reads four strings, then the connect type byte, five capability flags and two Int32
		/// values, in that order.
		/// </summary>
		void ReadVmlShapePathCore(VmlShapePath path) {
			path.Path = ReadUnicodeString();
			path.TextboxRect = ReadUnicodeString();
			path.ConnectionAngles = ReadUnicodeString();
			path.ConnectionSites = ReadUnicodeString();
			path.ConnectType = (VmlConnectType)reader.ReadByte();
			path.ExtrusionOk = reader.ReadBoolean();
			path.FillOk = reader.ReadBoolean();
			path.GradientShapeOk = reader.ReadBoolean();
			path.ShadowOk = reader.ReadBoolean();
			path.StrokeOk = reader.ReadBoolean();
			path.LimoX = reader.ReadInt32();
			path.LimoY = reader.ReadInt32();
		}
		/// <summary>
		/// Presence-flag wrapper around the Core reader. ReadVmlShape bypasses this wrapper and
		/// reads into the shape's existing Shadow.
		/// </summary>
		VmlShadowEffect ReadVmlShadowEffect() {
			bool exists = reader.ReadBoolean();
			if (exists) {
				VmlShadowEffect effect = new VmlShadowEffect(model);
				ReadVmlShadowEffectCore(effect);
				return effect;
			}
			return null;
		}
		void ReadVmlShadowEffectCore(VmlShadowEffect effect) {
			effect.IsDefault = reader.ReadBoolean();
			effect.ShadowType = (VmlShadowType)reader.ReadByte();
			effect.Color = ReadColor();
			effect.Color2 = ReadColor();
			// The matrix and both offsets are read into the effect's existing objects rather than
			// replaced.
			ReadVmlMatrix(effect.Matrix);
			effect.On = reader.ReadBoolean();
			effect.Obscured = reader.ReadBoolean();
			ReadVmlCoordUnit(effect.Offset);
			ReadVmlCoordUnit(effect.Offset2);
			effect.Opacity = reader.ReadSingle();
			effect.OriginX = reader.ReadSingle();
			effect.OriginY = reader.ReadSingle();
		}
		/// <summary>
		/// Six singles in the order Px, Py, Sxx, Sxy, Syx, Syy.
		/// </summary>
		void ReadVmlMatrix(VmlMatrix matrix) {
			matrix.Px = reader.ReadSingle();
			matrix.Py = reader.ReadSingle();
			matrix.Sxx = reader.ReadSingle();
			matrix.Sxy = reader.ReadSingle();
			matrix.Syx = reader.ReadSingle();
			matrix.Syy = reader.ReadSingle();
		}
		/// <summary>
		/// Reads a presence flag, then an Int32 count, then one string per formula. It returns null
		/// when the flag is false, and an empty collection when the flag is true and the count is
		/// zero.
		/// </summary>
		VmlSingleFormulasCollection ReadVmlSingleFormulas() {
			bool exists = reader.ReadBoolean();
			if (exists) {
				VmlSingleFormulasCollection formulas = new VmlSingleFormulasCollection();
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++) {
					VmlSingleFormula formula = new VmlSingleFormula(ReadUnicodeString());
					formulas.Add(formula);
				}
				return formulas;
			}
			return null;
		}
		/// <summary>
		/// The first Int32 is the shape's persistent id, registered before any other field. After
		/// the fixed header, each optional part is a boolean passed to the shape's SetHas method;
		/// only when that flag is true is the part's body read into the shape's corresponding
		/// sub-object. A false flag consumes nothing more.
		/// </summary>
		void ReadVmlShape(VmlShape shape) {
			RegisterHistoryTarget(reader.ReadInt32(), shape);
			shape.SetIndexInitial(reader.ReadInt32());
			shape.Id = ReadUnicodeString();
			shape.SpId = ReadUnicodeString();
			shape.Alt = ReadUnicodeString();
			shape.SetIsHiddenCore(reader.ReadBoolean());
			// ArcSize is present in the stream only for round rectangles, so DrawingType must
			// already be correct when this runs or every later read is out of step.
			if (shape.DrawingType == VmlDrawingType.RoundRectangle)
				((VmlRoundRectangle)shape).ArcSize = reader.ReadSingle();
			shape.SetHasShadowCore(reader.ReadBoolean());
			if (shape.HasShadow)
				ReadVmlShadowEffectCore(shape.Shadow);
			shape.SetHasFillPropertiesCore(reader.ReadBoolean());
			if (shape.HasFillProperties)
				ReadVmlShapeFillPropertiesCore(shape.Fill);
			shape.SetHasStrokeSettingsCore(reader.ReadBoolean());
			if (shape.HasStrokeSettings)
				ReadVmlLineStrokeSettingsCore(shape.StrokeSettings);
			shape.SetHasPathCore(reader.ReadBoolean());
			if (shape.HasPath)
				ReadVmlShapePathCore(shape.Path);
			shape.SetHasTextBoxCore(reader.ReadBoolean());
			if (shape.HasTextBox)
				ReadVmlTextBox(shape.TextBox);
			shape.SetHasClientDataCore(reader.ReadBoolean());
			if (shape.HasClientData)
				ReadVmlClientData(shape.ClientData);
			shape.SetHasImageDataCore(reader.ReadBoolean());
			if (shape.HasImageData)
				ReadVmlShapeImageData(shape.ImageData);
		}
		/// <summary>
		/// Text and font attributes are read in fixed order. The trailing inset carries its own
		/// presence flag, so Inset may become null.
		/// </summary>
		void ReadVmlTextBox(VmlTextBox textBox) {
			textBox.Text = ReadUnicodeString();
			textBox.HasFont = reader.ReadBoolean();
			textBox.TextStyle = ReadUnicodeString();
			textBox.FontFace = ReadUnicodeString();
			textBox.FontSize = reader.ReadSingle();
			textBox.FontColor = ReadColor();
			textBox.FontBold = reader.ReadBoolean();
			textBox.FontItalic = reader.ReadBoolean();
			textBox.FontUnderline = reader.ReadBoolean();
			textBox.FontStrikethrough = reader.ReadBoolean();
			textBox.FontSuperscript = reader.ReadBoolean();
			textBox.FontSubscript = reader.ReadBoolean();
			textBox.Style = ReadUnicodeString();
			textBox.Inset = ReadVmlInsetData();
		}
		/// <summary>
		/// Registers the client data under its persistent id, then reads the scalar fields. The
		/// anchor is stored as a string and parsed against data.Sheet.
		/// </summary>
		void ReadVmlClientData(VmlClientData data) {
			RegisterHistoryTarget(reader.ReadInt32(), data);
			data.PackedValues = reader.ReadInt32();
			data.ObjectType = (VmlObjectType)reader.ReadByte();
			data.Anchor = VmlAnchorData.FromString(ReadUnicodeString(), data.Sheet);
			data.Column = reader.ReadInt32();
			data.Row = reader.ReadInt32();
			data.Checked = (VmlCheckedState)reader.ReadByte();
			data.ClipboardFormat = (ClipboardFormat)reader.ReadByte();
			data.DropLines = reader.ReadInt32();
			data.DropStyle = (VmlDropStyle)reader.ReadByte();
			data.DX = reader.ReadInt32();
			data.Increment = reader.ReadInt32();
			data.Min = reader.ReadInt32();
			data.Max = reader.ReadInt32();
			data.Val = reader.ReadInt32();
			data.Page = reader.ReadInt32();
			data.TextHAlign = (XlHorizontalAlignment)reader.ReadByte();
			data.TextVAlign = (XlVerticalAlignment)reader.ReadByte();
			data.SelectionType = (VmlSelectionType)reader.ReadByte();
			data.Selection = reader.ReadInt32();
			ReadVmlMultiSelectedItems(data.SelectedItems);
			// The formulas are read with the owning worksheet pushed as the current sheet of its
			// data context, so sheet-relative references inside them resolve against it. The
			// finally block pops it even if a read throws, which keeps the context stack balanced.
			// When Worksheet is null, nothing is pushed and the formulas are read with whatever
			// context is already current.
			Worksheet ws = data.Worksheet;
			if (ws != null)
				ws.DataContext.PushCurrentWorksheet(ws);
			try {
				data.CameraPictureFormula = ReadNullableExpressionBinary();
				data.LinkedFormula = ReadNullableExpressionBinary();
				data.FormulaMacro = ReadNullableExpressionBinary();
				data.ListItemsSourceRangeFormula = ReadNullableExpressionBinary();
			}
			finally {
				if (ws != null)
					ws.DataContext.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// Reads twelve strings, three nullable booleans, two nullable floats, three colours and an
		/// optional image, in exactly this order.
		/// </summary>
		void ReadVmlShapeImageData(VmlShapeImageData data) {
			data.Id = ReadUnicodeString();
			data.Title = ReadUnicodeString();
			data.Src = ReadUnicodeString();
			data.AlternateRef = ReadUnicodeString();
			data.BlackLevel = ReadUnicodeString();
			data.CropLeft = ReadUnicodeString();
			data.CropTop = ReadUnicodeString();
			data.CropRight = ReadUnicodeString();
			data.CropBottom = ReadUnicodeString();
			data.Gain = ReadUnicodeString();
			data.Gamma = ReadUnicodeString();
			data.Href = ReadUnicodeString();
			data.BiLevel = ReadNullableBool();
			data.Grayscale = ReadNullableBool();
			data.DetectMouseClick = ReadNullableBool();
			data.Movie = ReadNullableFloat();
			data.OleId = ReadNullableFloat();
			data.ChromaKey = ReadColor();
			data.EmbossColor = ReadColor();
			data.RecolorTarget = ReadColor();
			data.Image = ReadNullableOfficeImage();
		}
		/// <summary>
		/// A presence flag, then four Int32 margins in the order left, top, right, bottom; null
		/// when absent.
		/// </summary>
		VmlInsetData ReadVmlInsetData() {
			bool exists = reader.ReadBoolean();
			if (exists) {
				VmlInsetData insetData = new VmlInsetData();
				insetData.LeftMargin = reader.ReadInt32();
				insetData.TopMargin = reader.ReadInt32();
				insetData.RightMargin = reader.ReadInt32();
				insetData.BottomMargin = reader.ReadInt32();
				return insetData;
			}
			return null;
		}
		/// <summary>
		/// Clears the collection, then reads a count followed by that many Int32 item indexes.
		/// </summary>
		void ReadVmlMultiSelectedItems(VmlMultiSelectedItems collection) {
			collection.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				collection.Add(reader.ReadInt32());
		}
		#endregion

		/// <summary>
		/// After the header, reads workbook properties, sheets, sheet definitions, external links,
		/// defined names, comment authors and supplemental content. The order also matters beyond
		/// byte layout: ReadDefinedNames walks model.Sheets, so ReadBoundSheets must run first to
		/// create the worksheets whose per-sheet name blocks follow.
		/// </summary>
		void ImportWorkbookGlobals() {
			ReadPartHeader("WorkbookGlobals", 1);
			ReadWorkbookProperties();
			ReadBoundSheets();
			ReadSheetDefinitions(model.SheetDefinitions);
			ReadExternalLinks();
			ReadDefinedNames();
			ReadCommentAuthors();
			ReadSupplementalContent();
		}
		/// <summary>
		/// Properties.Read and MailOptions.Read consume their own portions of the stream from
		/// reader. The fields read here sit between and after those portions in fixed order.
		/// </summary>
		void ReadWorkbookProperties() {
			WorkbookProperties workbookProperties = model.Properties;
			workbookProperties.Read(reader);
			workbookProperties.Encryption.Type = (ModelEncryptionType)reader.ReadInt16();
			workbookProperties.Encryption.Password = ReadUnicodeString();
			workbookProperties.CodeName = ReadUnicodeString();
			workbookProperties.FileVersion.ApplicationName = ReadUnicodeString();
			workbookProperties.FileVersion.BuildVersion = ReadUnicodeString();
			workbookProperties.FileVersion.CodeName = ReadUnicodeString();
			workbookProperties.FileVersion.LastEditedVersion = ReadUnicodeString();
			workbookProperties.FileVersion.LowestEditedVersion = ReadUnicodeString();
			model.MailOptions.Read(reader);
			ReadWorkbookPropertiesPersistentIds(workbookProperties);
		}
		/// <summary>
		/// The first id belongs to the calculation options. It is followed by a count and one id
		/// per window-properties entry, matched by list position, so the list must already hold an
		/// entry for each index read here.
		/// </summary>
		void ReadWorkbookPropertiesPersistentIds(WorkbookProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties.CalculationOptions);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) 
				RegisterHistoryTarget(reader.ReadInt32(), properties.WorkbookWindowPropertiesList[i]);
		}
		/// <summary>
		/// Each entry holds the sheet type and visibility as Int16, the sheet id, the persistent id
		/// and the name. Worksheets and chart sheets go to separate collections. An entry of any
		/// other type is still read in full but then dropped, which keeps the stream aligned.
		/// </summary>
		void ReadBoundSheets() {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SheetType sheetType = (SheetType)reader.ReadInt16();
				SheetVisibleState visibleState = (SheetVisibleState)reader.ReadInt16();
				int sheetId = reader.ReadInt32();
				int persistentId = reader.ReadInt32();
				string sheetName = ReadUnicodeString();
				if (sheetType == SheetType.Worksheet) {
					Worksheet sheet = new Worksheet(model, sheetId, sheetName);
					sheet.VisibleState = visibleState;
					RegisterHistoryTarget(persistentId, sheet);
					model.Sheets.Add(sheet);
				}
				else if (sheetType == SheetType.ChartSheet) {
					Chartsheet sheet = new Chartsheet(model, sheetId, sheetName);
					sheet.VisibleState = visibleState;
					RegisterHistoryTarget(persistentId, sheet);
					model.Chartsheets.Add(sheet);
				}
			}
		}
		/// <summary>
		/// Clears the collection, then reads count definitions, each ending with a flag that is
		/// passed to AddIndexed. The same routine fills both the model's definitions and each
		/// external workbook's definitions.
		/// </summary>
		void ReadSheetDefinitions(SheetDefinitionCollection collection) {
			collection.Clear();
			int definitionsCount = reader.ReadInt32();
			for (int i = 0; i < definitionsCount; i++) {
				SheetDefinition definition = new SheetDefinition();
				definition.SheetNameStart = ReadUnicodeString();
				definition.SheetNameEnd = ReadUnicodeString();
				definition.ExternalReferenceIndex = reader.ReadInt32();
				definition.ValidReference = reader.ReadBoolean();
				bool useExternalReferencesCache = reader.ReadBoolean();
				collection.AddIndexed(definition, useExternalReferencesCache);
			}
		}
		/// <summary>
		/// Count-prefixed links are appended to the model's inner list in stream order, so list
		/// positions follow the stream.
		/// </summary>
		void ReadExternalLinks() {
			ExternalLinkCollection collection = model.ExternalLinks;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ExternalLink externalLink = ReadExternalLink();
				model.ExternalLinks.InnerList.Add(externalLink);
			}
		}
		/// <summary>
		/// The persistent id comes first but is registered only after the link is built. The
		/// boolean selects between the DDE layout and the regular external workbook layout.
		/// </summary>
		ExternalLink ReadExternalLink() {
			int id = reader.ReadInt32();
			bool isDDE = reader.ReadBoolean();
			ExternalLink result;
			if (isDDE) {
				DdeExternalWorkbook workbook = new DdeExternalWorkbook(model);
				ReadDdeExternalWorkbook(workbook);
				result = new ExternalLink(workbook);
			}
			else {
				ExternalWorkbook workbook = new ExternalWorkbook(model);
				ReadExternalWorkbook(workbook);
				result = new ExternalLink(workbook);
			}
			RegisterHistoryTarget(id, result);
			return result;
		}
		/// <summary>
		/// ReadExternalSheetNames creates the external sheets. The defined-names step and the
		/// sheet-data loop then both iterate workbook.Sheets, so the stream holds one data block
		/// per sheet created here, with no separate count.
		/// </summary>
		void ReadExternalWorkbook(ExternalWorkbook workbook) {
			workbook.FilePath = ReadUnicodeString();
			ReadSheetDefinitions(workbook.SheetDefinitions);
			ReadExternalSheetNames(workbook);
			ReadExternalDefinedNames(workbook);
			int count = workbook.Sheets.Count;
			for (int i = 0; i < count; i++)
				ReadExternalSheetData(workbook.Sheets[i]);
		}
		void ReadExternalSheetNames(ExternalWorkbook workbook) {
			int sheetCount = reader.ReadInt32();
			for (int i = 0; i < sheetCount; i++) {
				int sheetId = reader.ReadInt32();
				string sheetName = ReadUnicodeString();
				ExternalWorksheet sheet = new ExternalWorksheet(workbook, sheetId, sheetName);
				workbook.Sheets.Add(sheet);
			}
		}
		/// <summary>
		/// Workbook-scope names come first, then one count-prefixed block per external sheet, in
		/// sheet order.
		/// </summary>
		void ReadExternalDefinedNames(ExternalWorkbook workbook) {
			ReadExternalDefinedNames(workbook, workbook.DefinedNames);
			int count = workbook.Sheets.Count;
			for (int i = 0; i < count; i++)
				ReadExternalDefinedNames(workbook, workbook.Sheets[i].DefinedNames);
		}
		/// <summary>
		/// Each name is stored as name, note and sheet id, and each one is appended to the given
		/// collection.
		/// </summary>
		void ReadExternalDefinedNames(ExternalWorkbook workbook, ExternalDefinedNameCollection collection) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				string definedName = ReadUnicodeString();
				string note = ReadUnicodeString();
				int sheetId = reader.ReadInt32();
				collection.Add(new ExternalDefinedName(definedName, workbook, note, sheetId));
			}
		}
		/// <summary>
		/// A RefreshFailed flag, then a row-block count, with each block read by ReadExternalRow.
		/// </summary>
		void ReadExternalSheetData(ExternalWorksheet sheet) {
			sheet.RefreshFailed = reader.ReadBoolean();
			int rowCount = reader.ReadInt32();
			for (int i = 0; i < rowCount; i++)
				ReadExternalRow(sheet);
		}
		/// <summary>
		/// Every cell carries its own row and column index, so its position comes from those
		/// numbers and not from its block. With cellCount 2 and pairs (5,0) and (5,3), values land
		/// in row 5 at columns 0 and 3.
		/// </summary>
		void ReadExternalRow(ExternalWorksheet sheet) {
			int cellCount = reader.ReadInt32();
			for (int i = 0; i < cellCount; i++) {
				int rowIndex = reader.ReadInt32();
				int columnIndex = reader.ReadInt32();
				sheet.Rows[rowIndex].Cells[columnIndex].Value = ReadVariantValue();
			}
		}
		/// <summary>
		/// Reads the file path and a sheet count. Each sheet's four flags and its value grid follow
		/// immediately, and the sheet is added to the workbook before its values are read.
		/// </summary>
		void ReadDdeExternalWorkbook(DdeExternalWorkbook workbook) {
			workbook.FilePath = ReadUnicodeString();
			int builtInSheetCount = reader.ReadInt32();
			for(int i = 0;i < builtInSheetCount; i++) {
				int id = reader.ReadInt32();
				string name = ReadUnicodeString();
				DdeExternalWorksheet sheet = new DdeExternalWorksheet(workbook, id, name);
				sheet.IsUsesOLE = reader.ReadBoolean();
				sheet.Advise = reader.ReadBoolean();
				sheet.IsDataImage = reader.ReadBoolean();
				sheet.IsOleLink = reader.ReadBoolean();
				workbook.Sheets.Add(sheet);
				ReadDdeLinkValues(sheet);
			}
		}
		/// <summary>
		/// The column count comes before the row count. Values are stored row-major as a full grid,
		/// empty cells included, but only non-empty values are assigned. For example, 2 columns and
		/// 3 rows consume six variant values, and the first two belong to row 0, columns 0 and 1.
		/// </summary>
		void ReadDdeLinkValues(DdeExternalWorksheet sheet) {
			int columnCount = reader.ReadInt32();
			int rowCount = reader.ReadInt32();
			sheet.ColumnCount = columnCount;
			sheet.RowCount = rowCount;
			for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
					VariantValue value = ReadVariantValue();
					if (value != VariantValue.Empty) {
						ExternalCell cell = sheet.Rows[rowIndex].Cells[columnIndex];
						cell.Value = value;
					}
				}
			}
		}
		/// <summary>
		/// Model-level names come first, then one block per entry of model.Sheets; chart sheets get
		/// no block.
		/// </summary>
		void ReadDefinedNames() {
			ReadDefinedNames(model.DefinedNames);
			int count = model.Sheets.Count;
			for (int i = 0; i < count; i++)
				ReadDefinedNames(model.Sheets[i].DefinedNames);
		}
		/// <summary>
		/// The collection's persistent id comes before its count. Each name's own persistent id
		/// follows its other fields and is registered before the name is added with AddCore.
		/// </summary>
		void ReadDefinedNames(DefinedNameCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				string name = ReadUnicodeString();
				string definition = ReadUnicodeString();
				int sheetId = reader.ReadInt32();
				DefinedName item = new DefinedName(model, name, definition, sheetId);
				item.SetIsHiddenCore(reader.ReadBoolean());
				item.IsMacro = reader.ReadBoolean();
				item.IsVbaMacro = reader.ReadBoolean();
				item.IsXlmMacro = reader.ReadBoolean();
				item.FunctionGroupId = reader.ReadInt32();
				item.SetCommentCore(ReadUnicodeString());
				RegisterHistoryTarget(reader.ReadInt32(), item);
				collection.AddCore(item);
			}
		}
		/// <summary>
		/// A count-prefixed list of author names, added in stream order.
		/// </summary>
		void ReadCommentAuthors() {
			CommentAuthorCollection authors = model.CommentAuthors;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				authors.AddCore(ReadUnicodeString());
		}
		/// <summary>
		/// Three content strings are stored whole. A count-prefixed list of query-table strings
		/// then replaces any existing entries.
		/// </summary>
		void ReadSupplementalContent() {
			model.ConnectionsContent = ReadUnicodeString();
			model.MetadataContent = ReadUnicodeString();
			model.XmlMapsContent = ReadUnicodeString();
			model.QueryTablesContent.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				model.QueryTablesContent.Add(ReadUnicodeString());
		}
		/// <summary>
		/// After the header, reads core, application and custom properties in this fixed order.
		/// </summary>
		void ImportDocumentProperties() {
			ReadPartHeader("DocumentProperties", 1);
			ReadCoreProperties();
			ReadApplicationProperties();
			ReadCustomProperties();
		}
		void ReadCoreProperties() {
			ModelDocumentCoreProperties properties = model.DocumentCoreProperties;
			properties.Title = ReadUnicodeString();
			properties.Subject = ReadUnicodeString();
			properties.Creator = ReadUnicodeString();
			properties.Keywords = ReadUnicodeString();
			properties.Description = ReadUnicodeString();
			properties.LastModifiedBy = ReadUnicodeString();
			properties.Category = ReadUnicodeString();
			// Dates are Int64 values decoded with DateTime.FromBinary, which restores both the
			// ticks and the DateTimeKind.
			properties.Created = DateTime.FromBinary(reader.ReadInt64());
			properties.Modified = DateTime.FromBinary(reader.ReadInt64());
			properties.LastPrinted = DateTime.FromBinary(reader.ReadInt64());
			properties.ContentStatus = ReadUnicodeString();
			properties.Revision = ReadUnicodeString();
			properties.Version = ReadUnicodeString();
		}
		void ReadApplicationProperties() {
			ModelDocumentApplicationProperties properties = model.DocumentApplicationProperties;
			properties.Application = ReadUnicodeString();
			properties.Company = ReadUnicodeString();
			properties.Manager = ReadUnicodeString();
			properties.Version = ReadUnicodeString();
			properties.Security = (ModelDocumentSecurity)reader.ReadInt16();
		}
		/// <summary>
		/// Each custom property is a name, a link target and a typed value read by ReadCellValue.
		/// </summary>
		void ReadCustomProperties() {
			ModelDocumentCustomProperties properties = model.DocumentCustomProperties;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				string name = ReadUnicodeString();
				string linkTarget= ReadUnicodeString();
				CellValue value = ReadCellValue();
				properties.AddCore(name, value, linkTarget);
			}
		}
		/// <summary>
		/// An Int32 type tag decides what follows: a double, a bool, an Int64 date, a string or an
		/// Int16 error code. Any other tag reads no payload and yields Empty. For example, a
		/// Boolean tag consumes one more byte.
		/// </summary>
		CellValue ReadCellValue() {
			CellValueType valueType = (CellValueType)reader.ReadInt32();
			switch (valueType) {
				case CellValueType.Numeric:
					return reader.ReadDouble();
				case CellValueType.Boolean:
					return reader.ReadBoolean();
				case CellValueType.DateTime:
					return DateTime.FromBinary(reader.ReadInt64());
				case CellValueType.Text:
					return ReadUnicodeString();
				case CellValueType.Error:
					return (ErrorType)reader.ReadInt16();
				default:
					return CellValue.Empty;
			}
		}
		/// <summary>
		/// The collection is cleared first. A zero count means there is no project: the GUID and
		/// the macro flag are not stored in that case, so returning early keeps the stream aligned.
		/// Otherwise 16 raw bytes form the type-library GUID.
		/// </summary>
		void ImportVbaProject() {
			ReadPartHeader("VbaProject", 1);
			model.VbaProjectContent.Clear();
			int count = reader.ReadInt32();
			if (count == 0)
				return;
			model.VbaProjectContent.GuidTypeLib = new Guid(reader.ReadBytes(16));
			model.VbaProjectContent.HasNoMacros = reader.ReadBoolean();
			for (int i = 0; i < count; i++) {
				string name = ReadUnicodeString();
				int len = reader.ReadInt32();
				// A zero or negative length reads no bytes and stores null data for the item.
				byte[] rawData = len > 0 ? reader.ReadBytes(len) : null;
				model.VbaProjectContent.Items.Add(new VbaProjectItem(name, rawData));
			}
		}
		/// <summary>
		/// Cleared, then filled with count parts, each a GUID string followed by length-prefixed
		/// XML.
		/// </summary>
		void ImportCustomXmlParts() {
			ReadPartHeader("CustomXmlParts", 1);
			CustomXmlPartCollection customXmlParts = model.CustomXmlParts;
			customXmlParts.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				CustomXmlPart item = new CustomXmlPart();
				item.CustomXmlGuid = ReadUnicodeString();
				ReadCustomXml(item);
				customXmlParts.Add(item);
			}
		}
		/// <summary>
		/// A zero length leaves the part's document unset. Otherwise the bytes are parsed by
		/// SafeXml.CreateDocument with a null resolver and no settings callback, and the
		/// MemoryStream is disposed after parsing.
		/// </summary>
		void ReadCustomXml(CustomXmlPart item) {
			int length = reader.ReadInt32();
			if (length == 0)
				return;
			using (MemoryStream stream = new MemoryStream(reader.ReadBytes(length)))
				item.CustomXmlPartDocument = SafeXml.CreateDocument(stream, (XmlResolver)null, (Action<XmlReaderSettings>)null);
		}
	}
}
