/*
 * Turns one OfficeArt shape-group container read from a binary XLS sheet into spreadsheet drawing
 * objects: pictures, charts, model shapes, connectors, group shapes and form controls. The static
 * entry point builds a fresh builder for each group. The group's first child supplies the group's
 * coordinate system and frame, and the remaining children are dispatched by container type and
 * object type. Nested groups recurse through the same entry point. While a group is open, its
 * coordinate system and its GroupShape stay pushed on the content builder's two stacks, so
 * child-anchored shapes attach to it; both are popped once the group's children are done. Every
 * object is created from an anchor, filled from the client data and art property tables, and added
 * to the content builder's current drawing-objects container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.Office.Import.Binary;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region XlsDrawingObjectsBuilder
	public class XlsDrawingObjectsBuilder : XlsDrawingObjectsBuilderBase {
		/// <summary>
		/// Header type code that marks a single shape container among a group's children.
		/// </summary>
		const int ShapeContainerTypeCode = 0xF004;
		/// <summary>
		/// Header type code that marks a nested shape-group container, which is handled
		/// recursively.
		/// </summary>
		const int ShapeGroupContainerTypeCode = 0xF003;
		/// <summary>
		/// Shape-record instance value that IsModelShape excludes and that SetupPictureProperties
		/// passes on as the picture-frame flag for outlines.
		/// </summary>
		const int PictureFrameShapeType = 75;
		/// <summary>
		/// Shape-record instance value that keeps a Picture object out of HandlePicture and
		/// IsModelShape, so it can only become an ActiveX form control.
		/// </summary>
		const int HostControlShapeType = 201;
		/// <summary>
		/// Checked together with the document's ChartsAllowed capability in HandleChart; the shown
		/// code only ever leaves it true.
		/// </summary>
		bool shouldImportCharts = true;
		#region Methods
		/// <summary>
		/// Each call, including each recursive call for a nested group, uses a new builder, so no
		/// instance state carries over between groups.
		/// </summary>
		public static void HandleShapeGroup(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			XlsDrawingObjectsBuilder builder = new XlsDrawingObjectsBuilder();
			builder.HandleShapeGroupCore(contentBuilder, part);
		}
		#endregion
		/// <summary>
		/// Supplies the base class with the drawing group container held by the content builder.
		/// </summary>
		protected override OfficeArtDrawingGroupContainer GetDrawingGroup(XlsContentBuilder contentBuilder) {
			return contentBuilder.DrawingGroup;
		}
		#region OfficeArt
		/// <summary>
		/// The first child must be the group's own shape container: it pushes the coordinate system
		/// and, if it yields a GroupShape, pushes that as the current container. Later children are
		/// then created inside it. A false result from HandleTopmostShape, such as a deleted group,
		/// stops the loop, so none of the later children are imported.
		/// </summary>
		void HandleShapeGroupCore(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			OfficeArtShapeGroupContainer container = part as OfficeArtShapeGroupContainer;
			if (container == null)
				return;
			List<OfficeDrawingPartBase> parts = container.Items;
			bool groupStartedToHandle = false;
			for (int i = 0; i < parts.Count; i++) {
				OfficeDrawingPartBase childPart = parts[i];
				if (i == 0) {
					// A group whose first child is not a shape container is reported as an invalid
					// file.
					if (childPart.HeaderTypeCode != ShapeContainerTypeCode) {
						contentBuilder.ThrowInvalidFile("First container of OfficeArt shape group is not a shape!");
					}
					if(!HandleTopmostShape(contentBuilder, childPart))
						break;
					// This repeats the check above, so HandleGroup runs only for a real shape
					// container.
					if (childPart.HeaderTypeCode == ShapeContainerTypeCode) {
						OfficeArtShapeContainer shapeContainer = childPart as OfficeArtShapeContainer;
						groupStartedToHandle = HandleGroup(contentBuilder, shapeContainer);
					}
				} else {
					// Children of any other type code are ignored.
					if (childPart.HeaderTypeCode == ShapeContainerTypeCode)
						HandleShape(contentBuilder, childPart);
					else if (childPart.HeaderTypeCode == ShapeGroupContainerTypeCode)
						HandleShapeGroup(contentBuilder, childPart);
				}
			}
			// The coordinate system is popped whenever the stack is non-empty, matching the push
			// in HandleTopmostShape, so siblings after this group see the parent's coordinate
			// system again.
			if (contentBuilder.CoordinateSystems.Count > 0)
				contentBuilder.CoordinateSystems.Pop();
			// The container stack is popped only if HandleGroup pushed a GroupShape; otherwise the
			// parent container would be removed by mistake.
			if (groupStartedToHandle)
				contentBuilder.CurrentDrawingObjectsContainerStack.Pop();
		}
		/// <summary>
		/// Returns true when the group should be processed further. The coordinate system is pushed
		/// even when the shape is deleted, so the pop in HandleShapeGroupCore still balances.
		/// </summary>
		bool HandleTopmostShape(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			OfficeArtShapeContainer container = part as OfficeArtShapeContainer;
			if (container == null)
				return false;
			OfficeArtShapeGroupCoordinateSystem coordinateSystem = container.CoordinateSystem;
			if (coordinateSystem != null)
				contentBuilder.CoordinateSystems.Push(coordinateSystem);
			else
				contentBuilder.ThrowInvalidFile("First container of group is not a topmost shape (has not coordinate system)!");
			return !container.IsDeleted;
		}
		/// <summary>
		/// Shapes with neither a child anchor nor a client anchor, and deleted shapes, produce
		/// nothing. Otherwise the client-data object type picks the handler, tested in order.
		/// Example: a Picture object whose record instance is HostControlShapeType skips
		/// HandlePicture, fails IsModelShape, and reaches IsFormControl, which accepts it only if
		/// it is ActiveX.
		/// </summary>
		void HandleShape(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			OfficeArtShapeContainer container = part as OfficeArtShapeContainer;
			if (container == null)
				return;
			if (container.ChildAnchor == null && container.ClientAnchor == null)
				return;
			if(container.IsDeleted)
				return;
			OfficeArtClientData clientData = container.ClientData;
			if (clientData != null) {
				OfficeArtShapeRecord record = container.ShapeRecord;
				// A Picture without a shape record is still treated as a plain picture.
				if (clientData.Data.ObjType == XlsObjType.Picture && (record == null || record.HeaderInstanceInfo != HostControlShapeType))
					HandlePicture(contentBuilder, container);
				else if (clientData.Data.ObjType == XlsObjType.Note)
					HandleNote(contentBuilder, container);
				else if (clientData.Data.ObjType == XlsObjType.Chart)
					HandleChart(contentBuilder, container);
				else if (IsModelShape(container))
					HandleModelShape(contentBuilder, container);
				else if (IsFormControl(clientData))
					HandleFormControl(contentBuilder, container);
			}
		}
		/// <summary>
		/// Any shape with a record is a model shape unless its instance value marks a picture frame
		/// or a host control. Shapes without a record are never model shapes.
		/// </summary>
		bool IsModelShape(OfficeArtShapeContainer shape) {
			OfficeArtShapeRecord record = shape.ShapeRecord;
			if (record == null)
				return false;
			return record.HeaderInstanceInfo != PictureFrameShapeType &&
					record.HeaderInstanceInfo != HostControlShapeType;
		}
		/// <summary>
		/// Nothing is added when pictures are not allowed or the anchor yields no drawing object.
		/// When no image is found, a placeholder image is created, stretching is turned off, and
		/// HasPlaceholder is set. A found image is registered in the workbook's image cache, and
		/// the image returned by the cache is the one stored.
		/// </summary>
		void HandlePicture(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			if (!contentBuilder.DocumentModel.DocumentCapabilities.PicturesAllowed)
				return;
			MergeDrawingGroupProperties(contentBuilder, shape);
			Worksheet sheet = contentBuilder.CurrentSheet;
			DrawingObject drawingObject = CreateDrawingObject(sheet, shape, contentBuilder);
			if (drawingObject == null)
				return;
			OfficeImage image = GetImage(contentBuilder, shape);
			bool placeHolder = image == null;
			if(placeHolder)
				image = UriBasedOfficeImageBase.CreatePlaceHolder(contentBuilder.DocumentModel, 28, 28);
			else {
				image = sheet.Workbook.ImageCache.AddImage(image.EncapsulatedOfficeNativeImage);
			}
			Picture picture = new Picture(drawingObject);
			picture.Image = image;
			picture.HasPlaceholder = placeHolder;
			SetupPictureProperties(picture, contentBuilder, shape, placeHolder);
			// Runs after the transform is set up inside SetupPictureProperties, so the rotation
			// check sees the imported rotation.
			CheckRotationAndSwapBox(picture);
			contentBuilder.CurrentDrawingObjectsContainer.DrawingObjects.Add(picture);
		}
		/// <summary>
		/// Notes are not turned into drawing objects here. The shape is only recorded in
		/// CommentObjects under its object id, and for a duplicate id the first shape kept wins.
		/// </summary>
		void HandleNote(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			MergeDrawingGroupProperties(contentBuilder, shape);
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData != null) {
				int objId = clientData.Data.ObjId;
				if (!contentBuilder.CommentObjects.ContainsKey(objId))
					contentBuilder.CommentObjects.Add(objId, shape);
			}
		}
		/// <summary>
		/// The chart itself comes already built from the client data's EmbeddedChart. The drawing
		/// object made from the anchor is used only as a template for position and anchoring. If
		/// there is no anchor, no client data or no embedded chart, nothing is added.
		/// </summary>
		void HandleChart(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			if (!contentBuilder.DocumentModel.DocumentCapabilities.ChartsAllowed ||
				!shouldImportCharts)
				return;
			MergeDrawingGroupProperties(contentBuilder, shape);
			Worksheet sheet = contentBuilder.CurrentSheet;
			DrawingObject drawingObject = CreateDrawingObject(sheet, shape, contentBuilder);
			if (drawingObject == null)
				return;
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData == null)
				return;
			Chart chart = clientData.Data.EmbeddedChart;
			if (chart == null)
				return;
			// The chart is added to the container before its drawing object takes the anchor data
			// from the template.
			contentBuilder.CurrentDrawingObjectsContainer.DrawingObjects.Add(chart);
			chart.DrawingObject.CopyFrom(drawingObject);
			// For a child inside a group, the coordinates, size and parent container are also
			// copied one by one after CopyFrom.
			if (drawingObject.Container is GroupShape) {
				chart.DrawingObject.CoordinateX = drawingObject.CoordinateX;
				chart.DrawingObject.CoordinateY = drawingObject.CoordinateY;
				chart.DrawingObject.Width = drawingObject.Width;
				chart.DrawingObject.Height = drawingObject.Height;
				chart.DrawingObject.ApplyContainer(drawingObject.Container);
			}
			SetupChartProperties(chart, shape);
		}
		/// <summary>
		/// Id, name, lock and print flags, flips, preset type and hidden state are copied from the
		/// shape. The preset falls back to a rectangle when the record's instance value has no
		/// mapping.
		/// </summary>
		void SetupChartProperties(Chart chart, OfficeArtShapeContainer shape) {
			chart.DrawingObject.Properties.Id = shape.ShapeId;
			chart.DrawingObject.Properties.Name = GetShapeName(shape);
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData != null) {
				XlsObjCommon properties = clientData.Data.CommonProperties;
				if (properties != null) {
					chart.LocksWithSheet = properties.Locked;
					chart.PrintsWithSheet = properties.Print;
				}
			}
			OfficeArtShapeRecord record = shape.ShapeRecord;
			if (record != null) {
				chart.ShapeProperties.Transform2D.FlipH = record.FlipH;
				chart.ShapeProperties.Transform2D.FlipV = record.FlipV;
				chart.ShapeProperties.ShapeType = BinaryDrawingImportHelper.GetShapeType(record.HeaderInstanceInfo, ShapePreset.Rect);
			}
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				chart.DrawingObject.Properties.Description = artProperties.ShapeDescription;
				DrawingGroupShapeBooleanProperties groupShapeProperies = artProperties.GetGroupShapeBooleanProperties();
				// Hidden is applied only when its Use flag is set, so an absent flag keeps the
				// model's default.
				if (groupShapeProperies != null && groupShapeProperies.UseHidden)
					chart.DrawingObject.Properties.Hidden = groupShapeProperies.Hidden;
			}
		}
		/// <summary>
		/// Connectors become ConnectionShape and every other shape becomes ModelShape. Connection
		/// rules are applied after the common setup because they are looked up by the Properties.Id
		/// that SetupModelShapeProperties assigns.
		/// </summary>
		void HandleModelShape(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			if (!contentBuilder.DocumentModel.DocumentCapabilities.ShapesAllowed)
				return;
			MergeDrawingGroupProperties(contentBuilder, shape);
			Worksheet sheet = contentBuilder.CurrentSheet;
			DrawingObject drawingObject = CreateDrawingObject(sheet, shape, contentBuilder);
			if (drawingObject == null)
				return;
			bool isConnector = shape.ShapeRecord != null && shape.ShapeRecord.IsConnector;
			ModelShapeBase modelShape;
			if (!isConnector)
				modelShape = new ModelShape(drawingObject);
			else
				modelShape = new ConnectionShape(drawingObject);
			SetupModelShapeProperties(modelShape, contentBuilder, shape);
			if (isConnector)
				SetupConnectionShapeProperties(modelShape as ConnectionShape, contentBuilder, shape);
			contentBuilder.CurrentDrawingObjectsContainer.DrawingObjects.Add(modelShape);
		}
		/// <summary>
		/// An explicit shape name wins. Otherwise the name is a label for the object type followed
		/// by its object id, e.g. a CheckBox with ObjId 3 gives "Check Box 3". Types not listed, or
		/// a missing client data, give an empty name.
		/// </summary>
		string GetShapeName(OfficeArtShapeContainer shape) {
			if (!String.IsNullOrEmpty(shape.ShapeName))
				return shape.ShapeName;
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData == null)
				return String.Empty;
			switch (clientData.Data.ObjType) {
				case XlsObjType.Group:
					return String.Concat("Group ", clientData.Data.ObjId.ToString());
				case XlsObjType.Line:
					return String.Concat("Line ", clientData.Data.ObjId.ToString());
				case XlsObjType.Rectangle:
					return String.Concat("Rectangle ", clientData.Data.ObjId.ToString());
				case XlsObjType.Arc:
					return String.Concat("Arc ", clientData.Data.ObjId.ToString());
				case XlsObjType.Chart:
					return String.Concat("Chart ", clientData.Data.ObjId.ToString());
				case XlsObjType.Text:
					return String.Concat("Text Box ", clientData.Data.ObjId.ToString());
				case XlsObjType.Button:
					return String.Concat("Button ", clientData.Data.ObjId.ToString());
				case XlsObjType.Picture:
					return String.Concat("Picture ", clientData.Data.ObjId.ToString());
				case XlsObjType.CheckBox:
					return String.Concat("Check Box ", clientData.Data.ObjId.ToString());
				case XlsObjType.RadioButton:
					return String.Concat("Option Button ", clientData.Data.ObjId.ToString());
				case XlsObjType.Label:
					return String.Concat("Label ", clientData.Data.ObjId.ToString());
				case XlsObjType.SpinControl:
					return String.Concat("Spinner ", clientData.Data.ObjId.ToString());
				case XlsObjType.ScrollBar:
					return String.Concat("Scroll Bar ", clientData.Data.ObjId.ToString());
				case XlsObjType.List:
					return String.Concat("List Box ", clientData.Data.ObjId.ToString());
				case XlsObjType.GroupBox:
					return String.Concat("Group Box ", clientData.Data.ObjId.ToString());
				case XlsObjType.DropdownList:
					return String.Concat("Drop Down ", clientData.Data.ObjId.ToString());
				case XlsObjType.OfficeArtObject:
					// OfficeArt objects are named WordArt or AutoShape depending on whether the
					// record's instance value is a WordArt type.
					if (shape.ShapeRecord != null && BinaryDrawingImportHelper.IsWordArtShape(shape.ShapeRecord.HeaderInstanceInfo))
						return String.Concat("WordArt ", clientData.Data.ObjId.ToString());
					else
						return String.Concat("AutoShape ", clientData.Data.ObjId.ToString());
			}
			return String.Empty;
		}
		/// <summary>
		/// The order matters. Geometry and the WordArt adjust values read the shape's Width and
		/// Height, which come from the anchor-built drawing object. The hyperlink is set before its
		/// tooltip, which is only stored when a click URL exists. The rotation and box swap runs
		/// last, after the transform is imported. For connectors, preset is null because the cast
		/// to ModelShape fails, so the text setup below returns without importing text.
		/// </summary>
		void SetupModelShapeProperties(ModelShapeBase modelShape, XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			modelShape.DrawingObject.Properties.Id = shape.ShapeId;
			modelShape.DrawingObject.Properties.Name = GetShapeName(shape);
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData != null) {
				XlsObjCommon properties = clientData.Data.CommonProperties;
				if (properties != null) {
					modelShape.LocksWithSheet = properties.Locked;
					modelShape.PrintsWithSheet = properties.Print;
				}
			}
			OfficeArtShapeRecord record = shape.ShapeRecord;
			bool isWordArt = false;
			ModelShape preset = modelShape as ModelShape;
			if (record != null) {
				int shapeTypeCode = record.HeaderInstanceInfo;
				isWordArt = BinaryDrawingImportHelper.IsWordArtShape(shapeTypeCode);
				if(isWordArt)
					SetupWordArtPreset(shapeTypeCode, preset, shape);
				else {
					// Non-WordArt shapes get their preset type, with Undefined when the code has
					// no mapping, plus custom geometry built from the art properties.
					modelShape.ShapeProperties.ShapeType = BinaryDrawingImportHelper.GetShapeType(shapeTypeCode, ShapePreset.Undefined);
					ModelShapePathImportHelper.SetupShapeGeometry(modelShape.ShapeProperties, shape.ArtProperties, modelShape.Width, modelShape.Height, shapeTypeCode);
				}
			}
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				modelShape.DrawingObject.Properties.Description = artProperties.ShapeDescription;
				BinaryDrawingImportHelper.SetupBlackAndWhiteMode(modelShape.ShapeProperties, artProperties);
				DrawingGroupShapeBooleanProperties groupShapeProperies = artProperties.GetGroupShapeBooleanProperties();
				if (groupShapeProperies != null && groupShapeProperies.UseHidden)
					modelShape.DrawingObject.Properties.Hidden = groupShapeProperies.Hidden;
				SetupModelShapeProtectionProperties(GetShapeLocks(modelShape), artProperties);
				SetupShapeTransform(modelShape, artProperties, record);
				SetupHyperlink(modelShape.DrawingObject, contentBuilder, artProperties);
			}
			// Fill, outline and shadow are set up even when the art properties are absent; the
			// shadow helper returns early on null.
			SetupModelShapeFillProperties(modelShape.ShapeProperties, contentBuilder, shape);
			SetupOutlineProperties(modelShape.ShapeProperties, contentBuilder, artProperties);
			SetupOuterShadowProperties(modelShape.ShapeProperties, modelShape.DocumentModel, artProperties, shape.TertiaryArtProperties);
			SetupHyperlinkTooltip(modelShape.DrawingObject, shape.TertiaryArtProperties);
			if (isWordArt)
				SetupWordArtText(contentBuilder, preset, shape);
			else
				SetupShapeText(contentBuilder, preset, shape);
			CheckRotationAndSwapBox(modelShape);
		}
		/// <summary>
		/// Top-level objects run the check on the drawing object itself, while group children run
		/// it on their own transform.
		/// </summary>
		void CheckRotationAndSwapBox(IDrawingObject drawing) {
			DrawingObject drawingObject = drawing.DrawingObject;
			if (!drawingObject.IsChild)
				drawingObject.CheckRotationAndSwapBox();
			else
				drawingObject.Transform2D.CheckRotationAndSwapBox();
		}
		/// <summary>
		/// AutoFit is set to Shape only when the fit-shape-to-text flag is both marked as used and
		/// true. The WordArt text is then built into the shape geometry text rather than ordinary
		/// body text.
		/// </summary>
		void SetupWordArtText(XlsContentBuilder contentBuilder, ModelShape modelShape, OfficeArtShapeContainer shape) {
			if (modelShape == null)
				return;
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				DrawingTextBooleanProperties textProperties = artProperties.GetTextBooleanProperties();
				if (textProperties != null && textProperties.UseFitShapeToText && textProperties.FitShapeToText)
					modelShape.TextProperties.BodyProperties.AutoFit = DevExpress.Office.DrawingML.DrawingTextAutoFit.Shape;
			}
			ModelShapeTextHelper.SetupModelShapeGeometryText(contentBuilder, shape, modelShape);
		}
		/// <summary>
		/// WordArt gets a text-warp preset chosen from the shape type code. It is locked against
		/// arrowhead, shape-type and text edits, and its adjust values are computed after the warp
		/// is set, because they read that warp.
		/// </summary>
		void SetupWordArtPreset(int shapeTypeCode, ModelShape modelShape, OfficeArtShapeContainer shape) {
			modelShape.TextProperties.BodyProperties.PresetTextWarp = BinaryDrawingImportHelper.GetWordArtPreset(shapeTypeCode);
			modelShape.Locks.NoChangeArrowheads = true;
			modelShape.Locks.NoChangeShapeType = true;
			modelShape.Locks.NoTextEdit = true;
			SetupWordArtAdjustValues(modelShape, shape);
		}
		/// <summary>
		/// The adjust values are derived from the chosen warp, the current width and height, and
		/// the art properties.
		/// </summary>
		void SetupWordArtAdjustValues(ModelShape modelShape, OfficeArtShapeContainer shape) {
			ModelShapeGuideList adjustValues = modelShape.TextProperties.BodyProperties.PresetAdjustValues;
			DrawingPresetTextWarp textWarp = modelShape.TextProperties.BodyProperties.PresetTextWarp;
			float width = modelShape.Width;
			float height = modelShape.Height;
			OfficeArtProperties artProperties = shape.ArtProperties;
			BinaryDrawingImportHelper.SetupWordArtAdjustValues(adjustValues, textWarp, width, height, artProperties);
		}
		/// <summary>
		/// Text is imported only for ModelShape instances whose client textbox passes
		/// ShouldImportText.
		/// </summary>
		void SetupShapeText(XlsContentBuilder contentBuilder, ModelShape modelShape, OfficeArtShapeContainer shape) {
			if (modelShape == null)
				return;
			if (!ModelShapeTextHelper.ShouldImportText(shape.ClientTextbox))
				return;
			TextProperties textProperties = modelShape.TextProperties;
			SetupShapeText(contentBuilder, shape, textProperties);
		}
		/// <summary>
		/// Shared by model shapes and form controls: it applies the fit-shape-to-text AutoFit rule
		/// and then fills the given text properties from the shape's textbox.
		/// </summary>
		void SetupShapeText(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape, TextProperties textProperties) {
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				DrawingTextBooleanProperties textProperties2 = artProperties.GetTextBooleanProperties();
				if (textProperties2 != null && textProperties2.UseFitShapeToText && textProperties2.FitShapeToText)
					textProperties.BodyProperties.AutoFit = DevExpress.Office.DrawingML.DrawingTextAutoFit.Shape;
			}
			ModelShapeTextHelper.SetupModelShapeText(contentBuilder, shape, textProperties);
		}
		/// <summary>
		/// Looks up the connection rule by the connector's own shape id in the sheet's solver
		/// container. A site id of -1 or below means that end is not attached, so only ends with a
		/// site id of 0 or more are connected. Line and arrow properties are applied afterwards,
		/// whether or not a rule exists.
		/// </summary>
		void SetupConnectionShapeProperties(ConnectionShape connectionShape, XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			if (connectionShape == null)
				return;
			OfficeArtSolverContainer solverContainer = contentBuilder.DrawingObjects.SolverContainer;
			if (solverContainer != null) {
				OfficeArtFConnectionRule rule = solverContainer.GetConnectionRule(connectionShape.DrawingObject.Properties.Id);
				if (rule != null) {
					if (rule.StartShapeConnectionSiteId > -1)
						connectionShape.StartConnectCore(rule.StartShapeId, rule.StartShapeConnectionSiteId);
					if (rule.EndShapeConnectionSiteId > -1)
						connectionShape.EndConnectCore(rule.EndShapeId, rule.EndShapeConnectionSiteId);
				}
			}
			OfficeArtProperties artProperties = shape.ArtProperties;
			ShapeProperties shapeProperties = connectionShape.ShapeProperties;
			BinaryDrawingImportHelper.SetupConnectionShapeProperties(shapeProperties, artProperties);
		}
		/// <summary>
		/// The shadow colors are resolved against the document palette; there is nothing to do
		/// without primary art properties.
		/// </summary>
		void SetupOuterShadowProperties(ShapeProperties shapeProperties, DocumentModel documentModel, OfficeArtProperties artProperties, OfficeArtTertiaryProperties tertiaryArtProperties) {
			if (artProperties == null)
				return;
			BinaryDrawingImportHelper.SetupOuterShadowProperties(shapeProperties, documentModel.StyleSheet.Palette, artProperties, tertiaryArtProperties);
		}
		/// <summary>
		/// Returns true only when a GroupShape was created, added to the current container and
		/// pushed as the new current container, which tells the caller to pop it. The client-data
		/// check comes after the drawing object is built, so a group without client data still
		/// drops that object and returns false.
		/// </summary>
		bool HandleGroup(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			if (shape == null)
				return false;
			MergeDrawingGroupProperties(contentBuilder, shape);
			Worksheet sheet = contentBuilder.CurrentSheet;
			DrawingObject drawingObject = CreateDrawingObject(sheet, shape, contentBuilder);
			if (drawingObject == null)
				return false;
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData == null)
				return false;
			GroupShape groupShape = new GroupShape(drawingObject);
			SetupGroupShapeProperties(groupShape, contentBuilder, shape);
			contentBuilder.CurrentDrawingObjectsContainer.DrawingObjects.Add(groupShape);
			contentBuilder.CurrentDrawingObjectsContainerStack.Push(groupShape);
			return true;
		}
		/// <summary>
		/// The group's child coordinate space comes from the shape's coordinate system, and its own
		/// transform comes from the art properties. The rotation check runs last, after the
		/// transform is set.
		/// </summary>
		void SetupGroupShapeProperties(GroupShape groupShape, XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			groupShape.DrawingObject.Properties.Id = shape.ShapeId;
			groupShape.DrawingObject.Properties.Name = GetShapeName(shape);
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData != null) {
				XlsObjCommon properties = clientData.Data.CommonProperties;
				if (properties != null) {
					groupShape.LocksWithSheet = properties.Locked;
					groupShape.PrintsWithSheet = properties.Print;
				}
			}
			SetupGroupCoordinateSystem(groupShape, shape);
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				BinaryDrawingImportHelper.SetupTransformProperties(groupShape.GroupShapeProperties.Transform2D, artProperties, shape.ShapeRecord);
				groupShape.DrawingObject.Properties.Description = artProperties.ShapeDescription;
				BinaryDrawingImportHelper.SetupBlackAndWhiteMode(groupShape.GroupShapeProperties, artProperties);
				DrawingGroupShapeBooleanProperties groupShapeProperies = artProperties.GetGroupShapeBooleanProperties();
				if (groupShapeProperies != null && groupShapeProperies.UseHidden)
					groupShape.DrawingObject.Properties.Hidden = groupShapeProperies.Hidden;
				SetupHyperlink(groupShape.DrawingObject, contentBuilder, artProperties);
			}
			SetupHyperlinkTooltip(groupShape.DrawingObject, shape.TertiaryArtProperties);
			CheckRotationAndSwapBox(groupShape);
		}
		/// <summary>
		/// Maps the group's coordinate system onto ChildTransform2D, the frame in which child
		/// anchors are expressed.
		/// </summary>
		static void SetupGroupCoordinateSystem(GroupShape groupShape, OfficeArtShapeContainer shape) {
			OfficeArtShapeGroupCoordinateSystem coordinateSystem = shape.CoordinateSystem;
			Transform2D transform2D = groupShape.GroupShapeProperties.ChildTransform2D;
			BinaryDrawingImportHelper.SetupGroupCoordinateSystem(transform2D, coordinateSystem);
		}
		#endregion
		#region OfficeArt form controls
		/// <summary>
		/// Buttons, check boxes, option buttons, labels, spinners, scroll bars and group boxes
		/// always count as form controls. List boxes and drop-downs count only when they have list
		/// data and either use no behaviour class or the Regular behaviour. A Picture counts only
		/// when it is ActiveX. Any other type, or list types without list data, return false.
		/// </summary>
		bool IsFormControl(OfficeArtClientData clientData) {
			XlsObjType objType = clientData.Data.ObjType;
			switch (objType) {
				case XlsObjType.Button:
				case XlsObjType.CheckBox:
				case XlsObjType.RadioButton:
				case XlsObjType.Label:
				case XlsObjType.SpinControl:
				case XlsObjType.ScrollBar:
				case XlsObjType.GroupBox:
					return true;
				case XlsObjType.List:
				case XlsObjType.DropdownList:
					XlsObjListData listData = clientData.Data.ListData;
					if (listData != null)
						return !listData.UseBehaviourClass ||
							(listData.UseBehaviourClass && listData.ListBehaviour == XlsListBehaviour.Regular);
					break;
				case XlsObjType.Picture:
					return clientData.Data.IsActiveX;
			}
			return false;
		}
		/// <summary>
		/// The shape id is stored on the drawing object before the control is built. One
		/// FormControlProperties instance is created here and handed to whichever factory matches.
		/// Fill, outline, text, common flags, macro, name, description and text lock are applied
		/// afterwards, and ActiveX controls also receive their preview image when one is found.
		/// </summary>
		void HandleFormControl(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData == null)
				return;
			MergeDrawingGroupProperties(contentBuilder, shape);
			Worksheet sheet = contentBuilder.CurrentSheet;
			DrawingObject drawingObject = CreateDrawingObject(sheet, shape, contentBuilder);
			if (drawingObject == null)
				return;
			drawingObject.Properties.Id = shape.ShapeId;
			FormControlBase formControl = null;
			FormControlProperties properties = new FormControlProperties(contentBuilder.DocumentModel);
			switch (clientData.Data.ObjType) {
				case XlsObjType.Button:
					formControl = CreateButton(drawingObject, properties);
					break;
				case XlsObjType.CheckBox:
					formControl = CreateCheckBox(drawingObject, properties, clientData);
					break;
				case XlsObjType.RadioButton:
					formControl = CreateOptionButton(drawingObject, properties, clientData);
					break;
				case XlsObjType.Label:
					formControl = CreateLabel(drawingObject, properties);
					break;
				case XlsObjType.SpinControl:
					formControl = CreateSpinControl(drawingObject, properties, clientData);
					break;
				case XlsObjType.ScrollBar:
					formControl = CreateScrollBar(drawingObject, properties, clientData);
					break;
				case XlsObjType.GroupBox:
					formControl = CreateGroupBox(drawingObject, properties, clientData);
					break;
				case XlsObjType.List:
					formControl = CreateListBox(drawingObject, properties, clientData);
					break;
				case XlsObjType.DropdownList:
					formControl = CreateComboBox(drawingObject, properties, clientData);
					break;
				case XlsObjType.Picture:
					formControl = CreateActiveXControl(drawingObject, properties, clientData, contentBuilder);
					break;
			}
			// No control is added when the object type has no factory case.
			if (formControl == null)
				return; 
			ModelShapeImportFillHelper.SetupFormControlFillProperties(contentBuilder, formControl.ShapeProperties, shape.ArtProperties, shape.TertiaryArtProperties);
			SetupOutlineProperties(formControl, contentBuilder, shape.ArtProperties);
			if (ModelShapeTextHelper.ShouldImportText(shape.ClientTextbox))
				SetupShapeText(contentBuilder, shape, formControl.TextProperties);
			SetupCommonProperties(formControl, clientData, shape.ArtProperties);
			SetupMacro(formControl, clientData);
			SetupNameAndDescription(formControl, shape);
			SetupLockText(formControl.Properties, shape.ClientTextbox);
			if (formControl.FormControlType == FormControlType.ActiveX) {
				OfficeImage image = GetImage(contentBuilder, shape);
				if (image != null)
					formControl.Properties.Image = image;
			}
			contentBuilder.CurrentDrawingObjectsContainer.DrawingObjects.Add(formControl);
		}
		void SetupNameAndDescription(FormControlBase control, OfficeArtShapeContainer shape) {
			control.DrawingObject.Properties.Name = GetShapeName(shape);
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null)
				control.DrawingObject.Properties.Description = artProperties.ShapeDescription;
		}
		/// <summary>
		/// Form controls get an automatic outline unless the geometry properties both mark the line
		/// flag as used and set it. Only then are the explicit outline properties imported.
		/// </summary>
		void SetupOutlineProperties(FormControlBase formControl, XlsContentBuilder contentBuilder, OfficeArtProperties artProperties) {
			if (artProperties == null)
				return;
			DrawingGeometryBooleanProperties geometryProperties = artProperties.GetPropertyByType(typeof(DrawingGeometryBooleanProperties)) as DrawingGeometryBooleanProperties;
			if (geometryProperties == null || !geometryProperties.UseLine || !geometryProperties.Line) {
				SetAutomaticOutline(formControl.ShapeProperties.Outline);
				return;
			}
			SetupOutlineProperties(formControl.ShapeProperties, contentBuilder, artProperties);
		}
		/// <summary>
		/// The change is wrapped in BeginUpdate and EndUpdate, with EndUpdate in finally so the
		/// update is closed even if the assignment throws.
		/// </summary>
		static void SetAutomaticOutline(Outline outline) {
			outline.BeginUpdate();
			try {
				outline.Fill = DrawingFill.Automatic;
			}
			finally {
				outline.EndUpdate();
			}
		}
		/// <summary>
		/// Without common properties the lock and print flags and the aspect-ratio lock all keep
		/// their defaults, since SetupLockAspectRatio is reached only from here.
		/// </summary>
		void SetupCommonProperties(FormControlBase control, OfficeArtClientData clientData, OfficeArtProperties artProperties) {
			XlsObjCommon properties = clientData.Data.CommonProperties;
			if (properties == null)
				return;
			control.LocksWithSheet = properties.Locked;
			control.PrintsWithSheet = properties.Print;
			SetupLockAspectRatio(control, artProperties);
		}
		void SetupMacro(FormControlBase control, OfficeArtClientData clientData) {
			XlsObjMacro macro = clientData.Data.Macro;
			if (macro == null)
				return;
			control.Macro = macro.Formula.Expression;
		}
		void SetupLockAspectRatio(FormControlBase control, OfficeArtProperties artProperties) {
			if (artProperties == null)
				return;
			DrawingBooleanProtectionProperties protectionProperties = artProperties.GetProtectionProperties();
			if (protectionProperties == null)
				return;
			// The aspect ratio is locked only when the flag is both marked as used and true.
			control.LockAspectRatio = protectionProperties.UseLockAspectRatio && protectionProperties.LockAspectRatio;
		}
		void SetupLockText(FormControlProperties properties, OfficeArtClientTextbox clientTextbox) {
			if (clientTextbox == null)
				return;
			properties.LockText = clientTextbox.Data.IsLocked;
		}
		/// <summary>
		/// Stores the expression of the control's linked-cell formula when the client data carries
		/// one.
		/// </summary>
		void SetupLinkFormula(FormControlProperties properties, OfficeArtClientData clientData) {
			XlsCommonLinkFormula linkFormula = clientData.Data.LinkFormula;
			if (linkFormula == null)
				return;
			properties.LinkedFormula = linkFormula.Formula.Expression;
		}
		ButtonFormControl CreateButton(DrawingObject drawingObject, FormControlProperties properties) {
			ButtonFormControl button = new ButtonFormControl(drawingObject, drawingObject.Worksheet, properties);
			button.Properties.ObjectType = ObjectType.Button;
			return button;
		}
		CheckBoxFormControl CreateCheckBox(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			CheckBoxFormControl c = new CheckBoxFormControl(drawingObject, drawingObject.Worksheet, properties);
			c.Properties.ObjectType = ObjectType.Checkbox;
			XlsObjCheckboxData checkboxData = clientData.Data.CheckboxData;
			if (checkboxData != null) {
				// The stored state is cast directly to CheckedState, so the imported integer
				// values must match that enum's values.
				c.Checked = (CheckedState)checkboxData.State;
				c.Use3DShading = !checkboxData.Without3dEffects;
			}
			SetupLinkFormula(c.Properties, clientData);
			return c;
		}
		OptionButtonFormControl CreateOptionButton(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			OptionButtonFormControl c = new OptionButtonFormControl(drawingObject, drawingObject.Worksheet, properties);
			c.Properties.ObjectType = ObjectType.Radio;
			XlsObjCheckboxData checkboxData = clientData.Data.CheckboxData;
			if (checkboxData != null) {
				c.Checked = (CheckedState)checkboxData.State;
				c.Use3DShading = !checkboxData.Without3dEffects;
			}
			XlsObjRadioButtonData radioButtonData = clientData.Data.RadioButtonData;
			if (radioButtonData != null)
				c.FirstButton = radioButtonData.IsFirstButton;
			SetupLinkFormula(c.Properties, clientData);
			return c;
		}
		LabelFormControl CreateLabel(DrawingObject drawingObject, FormControlProperties properties) {
			LabelFormControl label = new LabelFormControl(drawingObject, drawingObject.Worksheet, properties);
			label.Properties.ObjectType = ObjectType.Label;
			return label;
		}
		/// <summary>
		/// All scroll values come from the scrollable record. Without one, the control keeps its
		/// defaults, while the link formula is still applied.
		/// </summary>
		SpinButtonFormControl CreateSpinControl(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			SpinButtonFormControl spin = new SpinButtonFormControl(drawingObject, drawingObject.Worksheet, properties);
			spin.Properties.ObjectType = ObjectType.Spin;
			XlsObjScrollable scrollable = clientData.Data.ScrollableData;
			if (scrollable != null) {
				spin.Value = scrollable.Value;
				spin.MinValue = scrollable.Min;
				spin.MaxValue = scrollable.Max;
				spin.Increment = scrollable.Inc;
				spin.Properties.Page = scrollable.Page;
				// The width in pixels is stored as the control's DX property.
				spin.Properties.DX = scrollable.WidthInPixels;
				spin.Use3DShading = !scrollable.Without3dEffects;
			}
			SetupLinkFormula(spin.Properties, clientData);
			return spin;
		}
		ScrollBarFormControl CreateScrollBar(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			ScrollBarFormControl scroll = new ScrollBarFormControl(drawingObject, drawingObject.Worksheet, properties);
			scroll.Properties.ObjectType = ObjectType.Scroll;
			XlsObjScrollable scrollable = clientData.Data.ScrollableData;
			if (scrollable != null) {
				scroll.Value = scrollable.Value;
				scroll.MinValue = scrollable.Min;
				scroll.MaxValue = scrollable.Max;
				scroll.Increment = scrollable.Inc;
				scroll.Page = scrollable.Page;
				scroll.Properties.DX = scrollable.WidthInPixels;
				scroll.Use3DShading = !scrollable.Without3dEffects;
			}
			SetupLinkFormula(scroll.Properties, clientData);
			return scroll;
		}
		GroupBoxFormControl CreateGroupBox(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			GroupBoxFormControl group = new GroupBoxFormControl(drawingObject, drawingObject.Worksheet, properties);
			group.Properties.ObjectType = ObjectType.GBox;
			XlsObjGroupboxData groupboxData = clientData.Data.GroupboxData;
			if (groupboxData != null) {
				group.Use3DShading = !groupboxData.Without3dEffects;
			}
			return group;
		}
		ListBoxFormControl CreateListBox(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			ListBoxFormControl list = new ListBoxFormControl(drawingObject, drawingObject.Worksheet, properties);
			list.Properties.ObjectType = ObjectType.List;
			XlsObjListData listData = clientData.Data.ListData;
			if (listData != null) {
				// The stored selection type is cast directly to SelectionType. A single-selection
				// list keeps one selected index, while the other types collect every flagged item.
				list.SelectionType = (SelectionType)listData.SelectionType;
				list.Use3DShading = !listData.Without3dEffects;
				if (list.SelectionType == SelectionType.Single)
					list.SelectedItem = listData.SelectedIndex;
				else
					list.SelectedItems.AddRange(GetSelectedItems(listData));
				list.InputRange = listData.Formula.Expression;
				// The count of visible lines is stored as the Max property.
				list.Properties.Max = listData.LinesCount;
			}
			XlsObjScrollable scrollable = clientData.Data.ScrollableData;
			if (scrollable != null) {
				list.Properties.Increment = scrollable.Inc;
				list.Properties.DX = scrollable.WidthInPixels;
				list.Properties.Page = scrollable.Page;
			}
			SetupLinkFormula(list.Properties, clientData);
			return list;
		}
		/// <summary>
		/// Converts the per-item selection flags into item indexes, e.g. flags {false, true, true}
		/// give {1, 2}.
		/// </summary>
		List<int> GetSelectedItems(XlsObjListData listData) {
			List<int> result = new List<int>();
			for (int i = 0; i < listData.Selected.Count; i++) {
				if (listData.Selected[i])
					result.Add(i);
			} 
			return result;
		}
		ComboBoxFormControl CreateComboBox(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData) {
			ComboBoxFormControl comboBox = new ComboBoxFormControl(drawingObject, drawingObject.Worksheet, properties);
			comboBox.Properties.ObjectType = ObjectType.Drop;
			XlsObjListData listData = clientData.Data.ListData;
			if (listData != null) {
				comboBox.Use3DShading = !listData.Without3dEffects;
				comboBox.SelectedItem = listData.SelectedIndex;
				XlsObjDropData dropData = listData.DropDownData;
				if (dropData != null) {
					// The drop style is cast directly to DropStyle, and the count of displayed
					// lines becomes DropDownLines.
					comboBox.DropDownStyle = (DropStyle)dropData.DropDownStyle;
					comboBox.DropDownLines = dropData.LinesDisplayed;
				}
				comboBox.InputRange = listData.Formula.Expression;
			}
			XlsObjScrollable scrollable = clientData.Data.ScrollableData;
			if (scrollable != null) {
				comboBox.Properties.Increment = scrollable.Inc;
				comboBox.Properties.DX = scrollable.WidthInPixels;
				comboBox.Properties.Page = scrollable.Page;
			}
			SetupLinkFormula(comboBox.Properties, clientData);
			return comboBox;
		}
		/// <summary>
		/// The control keeps its object id, its linked cell and input range when present, and its
		/// AutoPicture flag. Binary control data is loaded only for ActiveX objects stored in the
		/// control stream.
		/// </summary>
		ActiveXFormControl CreateActiveXControl(DrawingObject drawingObject, FormControlProperties properties, OfficeArtClientData clientData, XlsContentBuilder contentBuilder) {
			ActiveXFormControl pict = new ActiveXFormControl(drawingObject, drawingObject.Worksheet, properties);
			pict.Properties.ObjectType = ObjectType.Pict;
			pict.ObjectId = clientData.Data.ObjId;
			XlsObjPictureFormula pictureFormula = clientData.Data.PictureFormula;
			if (pictureFormula != null) {
				if (pictureFormula.LinkedCellFormula != null)
					pict.CellLink = pictureFormula.LinkedCellFormula.Expression;
				if (pictureFormula.ListFillRangeFormula != null)
					pict.InputRange = pictureFormula.ListFillRangeFormula.Expression;
			}
			pict.Properties.AutoPicture = clientData.Data.AutoPicture;
			if (clientData.Data.IsActiveX && clientData.Data.InControlStream)
				SetupActiveXContent(pict, pictureFormula, contentBuilder);
			return pict;
		}
		/// <summary>
		/// The license key bytes become a string of two-digit hex values joined by hyphens. The
		/// control's data is copied out of the control stream only when offset plus size lies
		/// within it, e.g. offset 100 and size 50 need at least 150 bytes; otherwise BinaryContent
		/// is left unchanged.
		/// </summary>
		static void SetupActiveXContent(ActiveXFormControl control, XlsObjPictureFormula pictureFormula, XlsContentBuilder contentBuilder) {
			if (control == null || pictureFormula == null)
				return;
			ActiveXControlData data = control.ControlData;
			data.Persistence = ActiveXPersistenceStyle.PersistStreamInit;
			if (pictureFormula.Formula != null) {
				data.ClassName = pictureFormula.Formula.EmbeddedControlClassName;
				data.License = BitConverter.ToString(pictureFormula.LicenseKey);
				int offset = pictureFormula.PositionInControlStream;
				int size = pictureFormula.SizeInControlStream;
				if (contentBuilder.ControlStreamContent.Length >= offset + size) {
					data.BinaryContent = new byte[size];
					Array.Copy(contentBuilder.ControlStreamContent, offset, data.BinaryContent, 0, size);
				}
			}
		}
		#endregion
		#region Common
		/// <summary>
		/// A sheet client anchor takes precedence. An invalid one yields null, so the caller
		/// imports nothing for that shape. Without a sheet anchor, a child anchor creates an object
		/// parented to the current container viewed as a GroupShape. With neither anchor, null is
		/// returned.
		/// </summary>
		DrawingObject CreateDrawingObject(Worksheet sheet, OfficeArtShapeContainer shape, XlsContentBuilder contentBuilder) {
			DrawingObject drawingObject;
			OfficeArtClientAnchorSheet clientAnchor = shape.ClientAnchor as OfficeArtClientAnchorSheet;
			if (clientAnchor != null) {
				if (!clientAnchor.IsValid())
					return null;
				drawingObject = new DrawingObject(sheet);
				SetupClientAnchor(sheet, drawingObject, clientAnchor);
			} else {
				OfficeArtChildAnchor childAnchor = shape.ChildAnchor;
				if (childAnchor != null) {
					drawingObject = new DrawingObject(sheet, (IFloatingContainer)(contentBuilder.CurrentDrawingObjectsContainer as GroupShape));
					SetupChildAnchor(drawingObject.Transform2D, childAnchor);
				}
				else
					return null;
			}
			return drawingObject;
		}
		/// <summary>
		/// The anchor is always stored as two-cell From and To points. The resizing behavior
		/// follows the anchor flags: both KeepOnResize and KeepOnMove give Absolute, KeepOnResize
		/// alone gives OneCell, and anything else gives TwoCell. Each point's offset is measured
		/// inside its own column and row.
		/// </summary>
		void SetupClientAnchor(Worksheet sheet, DrawingObject drawingObject, OfficeArtClientAnchorSheet clientAnchor) {
			drawingObject.AnchorType = AnchorType.TwoCell;
			if (clientAnchor.KeepOnResize && clientAnchor.KeepOnMove)
				drawingObject.ResizingBehavior = AnchorType.Absolute;
			else if (clientAnchor.KeepOnResize)
				drawingObject.ResizingBehavior = AnchorType.OneCell;
			else
				drawingObject.ResizingBehavior = AnchorType.TwoCell;
			// The calculator is created with an empty rectangle and used here only to measure
			// column widths and row heights.
			Layout.Engine.PageGridCalculator calculator = new Layout.Engine.PageGridCalculator(sheet, Rectangle.Empty);
			float offsetX = CalculateOffsetX(sheet, calculator, clientAnchor.TopLeft.Column, clientAnchor.DeltaXLeft);
			float offsetY = CalculateOffsetY(sheet, calculator, clientAnchor.TopLeft.Row, clientAnchor.DeltaYTop);
			drawingObject.From = new AnchorPoint(sheet.SheetId, clientAnchor.TopLeft.Column, clientAnchor.TopLeft.Row, offsetX, offsetY);
			offsetX = CalculateOffsetX(sheet, calculator, clientAnchor.BottomRight.Column, clientAnchor.DeltaXRight);
			offsetY = CalculateOffsetY(sheet, calculator, clientAnchor.BottomRight.Row, clientAnchor.DeltaYBottom);
			drawingObject.To = new AnchorPoint(sheet.SheetId, clientAnchor.BottomRight.Column, clientAnchor.BottomRight.Row, offsetX, offsetY);
		}
		void SetupChildAnchor(DevExpress.Office.Drawing.Transform2D transform2D, OfficeArtChildAnchor childAnchor) {
			BinaryDrawingImportHelper.SetupChildAnchor(transform2D, childAnchor);
		}
		/// <summary>
		/// The delta is a fraction of the column width in 1/1024 units, e.g. a column 64 model
		/// units wide with delta 512 gives an offset of 32.
		/// </summary>
		float CalculateOffsetX(Worksheet sheet, Layout.Engine.PageGridCalculator calculator, int columnIndex, int delta) {
			float width = calculator.InnerCalculator.CalculateColumnWidth(sheet, columnIndex, calculator.MaxDigitWidth, calculator.MaxDigitWidthInPixels);
			float modelSizeWidth = sheet.Workbook.ToDocumentLayoutUnitConverter.ToModelUnits(width);
			return modelSizeWidth * delta / 1024f;
		}
		/// <summary>
		/// The delta is a fraction of the row height in 1/256 units, e.g. a row 20 model units high
		/// with delta 128 gives an offset of 10.
		/// </summary>
		float CalculateOffsetY(Worksheet sheet, Layout.Engine.PageGridCalculator calculator, int rowIndex, int delta) {
			float height = calculator.InnerCalculator.CalculateRowHeight(sheet, rowIndex);
			float modelSizeHeight = sheet.Workbook.ToDocumentLayoutUnitConverter.ToModelUnits(height);
			return modelSizeHeight * delta / 256f;
		}
		/// <summary>
		/// Placeholders are not stretched. The picture formula is applied from the client data, and
		/// the shape type falls back to a rectangle. Outline, locks, transform, hyperlink and
		/// shadow are applied only when art properties exist, and the tooltip is set after the
		/// hyperlink because it requires a click URL.
		/// </summary>
		void SetupPictureProperties(Picture picture, XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape, bool placeHolder) {
			picture.DrawingObject.Properties.Id = shape.ShapeId;
			picture.DrawingObject.Properties.Name = GetShapeName(shape);
			picture.PictureFill.Stretch = !placeHolder;
			SetupBlip(picture.PictureFill.Blip, shape);
			OfficeArtClientData clientData = shape.ClientData;
			if (clientData != null) {
				XlsObjCommon properties = clientData.Data.CommonProperties;
				if (properties != null) {
					picture.LocksWithSheet = properties.Locked;
					picture.PrintsWithSheet = properties.Print;
				}
				SetupPictureFormula(picture, contentBuilder, clientData.Data.PictureFormula);
			}
			OfficeArtShapeRecord record = shape.ShapeRecord;
			if (record != null) {
				picture.ShapeProperties.ShapeType = BinaryDrawingImportHelper.GetShapeType(record.HeaderInstanceInfo, ShapePreset.Rect);
			}
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties != null) {
				picture.DrawingObject.Properties.Description = artProperties.ShapeDescription;
				BinaryDrawingImportHelper.SetupBlackAndWhiteMode(picture.ShapeProperties, artProperties);
				DrawingGroupShapeBooleanProperties groupShapeProperies = artProperties.GetGroupShapeBooleanProperties();
				if (groupShapeProperies != null && groupShapeProperies.UseHidden)
					picture.DrawingObject.Properties.Hidden = groupShapeProperies.Hidden;
				SetupOutlineProperties(picture.ShapeProperties, contentBuilder, artProperties, record.HeaderInstanceInfo == PictureFrameShapeType);
				SetupPictureProtectionProperties(picture.Locks, artProperties);
				SetupPictureTransform(picture, artProperties, record);
				SetupHyperlink(picture.DrawingObject, contentBuilder, artProperties);
				SetupOuterShadowProperties(picture.ShapeProperties, picture.DocumentModel, artProperties, shape.TertiaryArtProperties);
			}
			SetupHyperlinkTooltip(picture.DrawingObject, shape.TertiaryArtProperties);
		}
		/// <summary>
		/// Returns without change unless the formula belongs to a picture formula and does not
		/// start with a data-table or NameX token. The current worksheet and cell A1 (0,0) are
		/// pushed onto the data context for the conversion and popped in reverse order in finally,
		/// so the context is restored even if conversion throws. A valid expression also gives the
		/// picture a solid white fill.
		/// </summary>
		void SetupPictureFormula(Picture picture, XlsContentBuilder contentBuilder, XlsObjPictureFormula pictureFormula) {
			if (pictureFormula == null || pictureFormula.Formula == null || !pictureFormula.Formula.IsPartOfPictureFormula)
				return;
			if (pictureFormula.Formula.StartsWith(typeof(ParsedThingDataTable)) ||
				pictureFormula.Formula.StartsWith(typeof(ParsedThingNameX)))
				return;
			WorkbookDataContext context = contentBuilder.DocumentModel.DataContext;
			context.PushCurrentWorksheet(picture.Worksheet);
			context.PushCurrentCell(0, 0);
			try {
				ParsedExpression expression = XlsParsedThingConverter.ToModelExpression(pictureFormula.Formula.Expression, contentBuilder.RPNContext);
				if (DevExpress.XtraSpreadsheet.Internal.XlsParsedExpressionValidator.IsValidExpression(expression, contentBuilder)) {
					picture.SetPictureFormulaCore(expression);
					picture.ShapeProperties.Fill = DrawingSolidFill.Create(contentBuilder.DocumentModel, DXColor.White);
				}
			}
			finally {
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// The blip is marked embedded when the shape references a stored blip (index above zero)
		/// or has no image URI. Only a shape with no blip index and a non-empty URI links to an
		/// external image.
		/// </summary>
		void SetupBlip(DevExpress.Office.Drawing.DrawingBlip blip, OfficeArtShapeContainer shape) {
			string imageUri = GetImageUri(shape);
			if (shape.BlipIndex > 0 || String.IsNullOrEmpty(imageUri)) {
				blip.SetEmbedded();
				return;
			}
			blip.SetExternal(imageUri);
		}
		/// <summary>
		/// The picture-frame flag is passed through to the shared outline import; other callers
		/// leave it false.
		/// </summary>
		void SetupOutlineProperties(ShapeProperties shapeProperties, XlsContentBuilder contentBuilder, OfficeArtProperties artProperties, bool isPictureFrame = false) {
			DevExpress.Office.Model.Palette palette = contentBuilder.DocumentModel.StyleSheet.Palette;
			BinaryDrawingImportHelper.SetupOutlineProperties(shapeProperties.Outline, contentBuilder.DocumentModel, palette, artProperties, isPictureFrame);
		}
		void SetupModelShapeFillProperties(ShapeProperties shapeProperties, XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			ModelShapeImportFillHelper.SetupShapeProperties(contentBuilder, shapeProperties, shape.ArtProperties, shape.TertiaryArtProperties);
		}
		void SetupCommonDrawingProtectionProperties(IDrawingLocks drawingLocks, OfficeArtPropertiesBase artProperties) {
			BinaryDrawingImportHelper.SetupDrawingProtectionProperties(drawingLocks, artProperties);
		}
		/// <summary>
		/// The common drawing locks are applied first. The crop lock is set only when the
		/// protection properties mark it as used.
		/// </summary>
		void SetupPictureProtectionProperties(IPictureLocks locks, OfficeArtProperties artProperties) {
			SetupCommonDrawingProtectionProperties(locks, artProperties);
			DrawingBooleanProtectionProperties protectionProperties = artProperties.GetProtectionProperties();
			if (protectionProperties == null)
				return;
			if (protectionProperties.UseLockCropping)
				locks.NoCrop = protectionProperties.LockCropping;
		}
		/// <summary>
		/// Returns the locks of a ModelShape or ConnectionShape, and null for any other shape type.
		/// </summary>
		IDrawingLocks GetShapeLocks(ModelShapeBase shape) {
			ModelShape pShape = shape as ModelShape;
			if (pShape != null)
				return pShape.Locks;
			ConnectionShape cShape = shape as ConnectionShape;
			if (cShape != null)
				return cShape.Locks;
			return null;
		}
		void SetupModelShapeProtectionProperties(IDrawingLocks locks, OfficeArtProperties artProperties) {
			BinaryDrawingImportHelper.SetupShapeProtectionProperties(locks, artProperties);
		}
		void SetupShapeTransform(ModelShapeBase shape, OfficeArtProperties artProperties, OfficeArtShapeRecord shapeRecord) {
			BinaryDrawingImportHelper.SetupTransformProperties(shape.ShapeProperties.Transform2D, artProperties, shapeRecord);
		}
		/// <summary>
		/// PreferRelativeResize is copied only when marked as used. The cropping is applied after
		/// the transform.
		/// </summary>
		void SetupPictureTransform(Picture picture, OfficeArtProperties artProperties, OfficeArtShapeRecord shapeRecord) {
			DrawingShapeBooleanProperties boolProperties = artProperties.GetShapeBooleanProperties();
			if (boolProperties != null && boolProperties.UsePreferRelativeResize)
				picture.Properties.PreferRelativeResize = boolProperties.PreferRelativeResize;
			BinaryDrawingImportHelper.SetupTransformProperties(picture.ShapeProperties.Transform2D, artProperties, shapeRecord);
			SetupPictureSourceRectangle(picture, artProperties);
		}
		/// <summary>
		/// Each crop edge is converted to a percentage. A source rectangle is set only if at least
		/// one edge is non-zero, so an uncropped picture keeps its default fill rectangle. The
		/// constructor takes the edges in bottom, left, right, top order.
		/// </summary>
		void SetupPictureSourceRectangle(Picture picture, OfficeArtProperties artProperties) {
			int left = DrawingValueConverter.ToPercentage(artProperties.CropFromLeft);
			int top = DrawingValueConverter.ToPercentage(artProperties.CropFromTop);
			int right = DrawingValueConverter.ToPercentage(artProperties.CropFromRight);
			int bottom = DrawingValueConverter.ToPercentage(artProperties.CropFromBottom);
			if (left != 0 || top != 0 || right != 0 || bottom != 0)
				picture.PictureFill.SourceRectangle = new DevExpress.Office.Model.RectangleOffset(bottom, left, right, top);
		}
		/// <summary>
		/// Nothing is set when the shape has no hyperlink data or no target can be derived from it.
		/// A hyperlink with a moniker is treated as external.
		/// </summary>
		void SetupHyperlink(DrawingObject drawingObject, XlsContentBuilder contentBuilder, OfficeArtProperties artProperties) {
			DrawingShapeHyperlink hyperlinkProperties = artProperties.GetHyperlinkProperties();
			if (hyperlinkProperties == null)
				return;
			DevExpress.Export.Binary.BinaryHyperlinkObject hyperlink = DevExpress.Export.Binary.BinaryHyperlinkObject.FromData(hyperlinkProperties.HyperlinkData);
			string targetUri = BinaryDrawingImportHelper.GetHyperlinkTargetUri(hyperlink);
			if (targetUri == null)
				return;
			bool isExternal = hyperlink.HasMoniker;
			SetupHyperlink(drawingObject, contentBuilder, hyperlink, targetUri, isExternal);
		}
		/// <summary>
		/// An external target that does not parse as a relative or absolute URI is dropped with a
		/// logged warning. Otherwise any location is appended after '#', e.g. "book.xls" with
		/// location "Sheet1!A1" becomes "book.xls#Sheet1!A1". The three click properties are set
		/// between BeginUpdate and EndUpdate, and the target frame is empty when the link has no
		/// frame name.
		/// </summary>
		void SetupHyperlink(DrawingObject drawingObject, XlsContentBuilder contentBuilder, Export.Binary.BinaryHyperlinkObject hyperlink, string targetUri, bool isExternal) {
			if (isExternal) {
				Uri uri;
				if (!Uri.TryCreate(targetUri, UriKind.RelativeOrAbsolute, out uri)) {
					string message = String.Format(Localization.XtraSpreadsheetLocalizer.GetString(Localization.XtraSpreadsheetStringId.Msg_InvalidHyperlinkRemoved), targetUri);
					contentBuilder.LogMessage(Office.Services.LogCategory.Warning, message);
					return;
				}
				if (hyperlink.HasLocationString)
					targetUri = String.Concat(targetUri, "#", hyperlink.Location);
			}
			drawingObject.BeginUpdate();
			try {
				drawingObject.Properties.HyperlinkClickUrl = targetUri;
				drawingObject.Properties.HyperlinkClickIsExternal = isExternal;
				drawingObject.Properties.HyperlinkClickTargetFrame = hyperlink.HasFrameName ? hyperlink.FrameName : String.Empty;
			}
			finally {
				drawingObject.EndUpdate();
			}
		}
		/// <summary>
		/// Requires a click URL already set by SetupHyperlink, so it must be called after it. The
		/// tooltip text has its trailing NUL characters trimmed.
		/// </summary>
		void SetupHyperlinkTooltip(DrawingObject drawingObject, OfficeArtTertiaryProperties artProperties) {
			if (artProperties == null || String.IsNullOrEmpty(drawingObject.Properties.HyperlinkClickUrl))
				return;
			DrawingShapeTooltip tooltipProperties = OfficeArtPropertiesHelper.GetPropertyByType(artProperties, typeof(DrawingShapeTooltip)) as DrawingShapeTooltip;
			if (tooltipProperties != null)
				drawingObject.Properties.HyperlinkClickTooltip = tooltipProperties.Data.TrimEnd(new char[] { '\0' });
		}
		#endregion
	}
	#endregion
}
