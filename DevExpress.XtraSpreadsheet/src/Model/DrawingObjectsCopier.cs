/*
 * Copies the drawing objects of a source container into a target container that belongs to a
 * target sheet. Execute walks the source objects and double-dispatches each one through Visit,
 * where the matching overload builds a new object of the same kind around a fresh DrawingObject
 * from CreateDrawingObject, copies the source into it and stores it in targetObject. Execute then
 * may replace form control ids and inserts the copy at the source's collection index and z-order.
 * The optional reference processor rewires chart references and resolves slicers, and the optional
 * id generator is also handed to group shapes for their children.
 */
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.DrawingObjects;
using DevExpress.Office.Drawing;

namespace DevExpress.XtraSpreadsheet.Model {
	#region DrawingObjectsCopier
	internal class DrawingObjectsCopier : IDrawingObjectVisitor {
		readonly IDrawingObjectsContainer source;
		readonly IDrawingObjectsContainer target;
		readonly DevExpress.XtraSpreadsheet.Model.CopyOperation.IRangeCopyReferenceProcessor referenceProcessor;
		readonly DrawingObjectIdGenerator idGenerator;
		readonly InternalSheetBase targetSheet;
		/// <summary>
		/// Per-object result slot: each Visit overload stores its copy here, and Execute reads it
		/// right after the Visit call returns.
		/// </summary>
		IDrawingObject targetObject;
		#region Ctors
		/// <summary>
		/// Passes a null id generator, so CorrectDrawingObjectId makes no id changes for copies
		/// made by this instance.
		/// </summary>
		public DrawingObjectsCopier(InternalSheetBase targetSheet, IDrawingObjectsContainer target, IDrawingObjectsContainer source,
			DevExpress.XtraSpreadsheet.Model.CopyOperation.IRangeCopyReferenceProcessor referenceProcessor)
			: this(targetSheet, target, source, referenceProcessor, null) {
		}
		public DrawingObjectsCopier(InternalSheetBase targetSheet, IDrawingObjectsContainer target, IDrawingObjectsContainer source,
			DevExpress.XtraSpreadsheet.Model.CopyOperation.IRangeCopyReferenceProcessor referenceProcessor, DrawingObjectIdGenerator idGenerator) {
			Guard.ArgumentNotNull(targetSheet, "targetSheet");
			Guard.ArgumentNotNull(target, "target");
			Guard.ArgumentNotNull(source, "source");
			this.targetSheet = targetSheet;
			this.target = target;
			this.source = source;
			// The reference processor is not checked for null; when it is null, chart references
			// are left exactly as copied.
			this.referenceProcessor = referenceProcessor;
			this.idGenerator = idGenerator;
		}
		#endregion
		public void Execute() {
			foreach (IDrawingObject sourceObject in source.DrawingObjects) {
				// Index and z-order come from the source so the copy lands at the same position
				// and stacking order in the target.
				int index = sourceObject.IndexInCollection;
				int zorder = source.GetZOrder(sourceObject);
				// Cleared before each visit so that, if a visit produces nothing, the copy left
				// from the previous object is not inserted a second time.
				targetObject = null;
				sourceObject.Visit(this);
				if (targetObject != null) {
					// Ids are fixed before insertion, so the target collection never holds the
					// copy with its old form control id.
					CorrectDrawingObjectId();
					target.DrawingObjects.Insert(index, targetObject, zorder);
				}
			}
		}
		void CorrectDrawingObjectId() {
			// Only form controls get fresh ids, and only when a generator was supplied; other
			// kinds keep whatever their CopyFrom set.
			if (idGenerator != null && targetObject.DrawingType == DrawingObjectType.FormControl)
				targetObject.DrawingObject.Properties.Id = idGenerator.CreateNewFormControlId();
		}
		#region IDrawingObjectVisitor Members
		public void Visit(Picture picture) {
			DevExpress.XtraSpreadsheet.Model.DrawingObjects.Picture targetPicture = new DevExpress.XtraSpreadsheet.Model.DrawingObjects.Picture(CreateDrawingObject());
			targetPicture.CopyFrom(picture);
			targetObject = targetPicture;
		}
		public void Visit(Chart chart) {
			DevExpress.XtraSpreadsheet.Model.DrawingObjects.Chart targetChart = new DevExpress.XtraSpreadsheet.Model.DrawingObjects.Chart(CreateDrawingObject());
			targetChart.CopyFrom(chart);
			// Without a processor the chart's references keep pointing where the source chart's
			// did.
			if (referenceProcessor != null)
				referenceProcessor.UpdateChartReferences(targetChart);
			targetObject = targetChart;
		}
		public void Visit(ModelShape shape) {
			ModelShape targetShape = new ModelShape(CreateDrawingObject());
			targetShape.CopyFrom(shape);
			targetObject = targetShape;
		}
		public void Visit(GroupShape groupShape) {
			GroupShape targetGroupShape = new GroupShape(CreateDrawingObject());
			// The processor and generator are passed down so nested children are copied with the
			// same reference and id handling.
			targetGroupShape.CopyFrom(groupShape, referenceProcessor, idGenerator);
			targetObject = targetGroupShape;
		}
		public void Visit(ConnectionShape connectionShape) {
			ConnectionShape targetConnectionShape = new ConnectionShape(CreateDrawingObject());
			targetConnectionShape.CopyFrom(connectionShape);
			targetObject = targetConnectionShape;
		}
		public void Visit(FormControlBase formControl) {
			// A new properties object tied to the target sheet's workbook is handed to the new
			// control, and CopyFrom then fills it from the source control.
			FormControlProperties properties = new FormControlProperties(targetSheet.Workbook);
			FormControlBase targetFormControl = CreateFormControl(formControl.FormControlType, CreateDrawingObject(), properties);
			targetFormControl.CopyFrom(formControl);
			targetObject = targetFormControl;
		}
		public void Visit(SmartArtDiagram smartArt) {
			SmartArtDiagram targetSmartArt = new SmartArtDiagram(CreateDrawingObject());
			targetSmartArt.CopyFrom(smartArt);
			targetObject = targetSmartArt;
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
			SlicerFloatingObject targetSlicerFloatingObject = new SlicerFloatingObject(CreateDrawingObject(), targetSheet as Worksheet);
			targetSlicerFloatingObject.CopyFrom(slicerFloatingObject);
			// The slicer is resolved by the source slicer's name, binding the copy to the matching
			// slicer on the target side.
			Slicer targetSlicer = referenceProcessor.GetTargetSlicerBySourceSlicerName(slicerFloatingObject.Slicer.Name);
			targetSlicerFloatingObject.Slicer = targetSlicer;
			targetObject = targetSlicerFloatingObject;
		}
		public void Visit(ChartEx chartEx) {
			ChartEx targetChartEx = new ChartEx(CreateDrawingObject());
			targetChartEx.CopyFrom(chartEx);
			targetObject = targetChartEx;
		}
		public void Visit(SimpleTextBox simpleTextBox) {
			SimpleTextBox targetSimpleTextBox = new SimpleTextBox(CreateDrawingObject());
			targetSimpleTextBox.CopyFrom(simpleTextBox);
			targetObject = targetSimpleTextBox;
		}
		#endregion
		DrawingObject CreateDrawingObject() {
			// When the target is also a floating container, new drawing objects are parented to
			// it; otherwise they are attached to the sheet alone.
			IFloatingContainer targetContainer = target as IFloatingContainer;
			if (targetContainer != null)
				return new DrawingObject(targetSheet, targetContainer);
			return new DrawingObject(targetSheet);
		}
		FormControlBase CreateFormControl(FormControlType formControlType, DrawingObject drawingObject, FormControlProperties properties) {
			InternalSheetBase sheet = drawingObject.Sheet;
			switch (formControlType) {
				case FormControlType.Button:
					return new ButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.ComboBox:
					return new ComboBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.CheckBox:
					return new CheckBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.SpinButton:
					return new SpinButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.ListBox:
					return new ListBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.OptionButton:
					return new OptionButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.GroupBox:
					return new GroupBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.Label:
					return new LabelFormControl(drawingObject, sheet, properties);
				case FormControlType.ScrollBar:
					return new ScrollBarFormControl(drawingObject, sheet, properties);
				case FormControlType.ActiveX:
					return new ActiveXFormControl(drawingObject, sheet as Worksheet, properties);
				// Form control types not listed above yield null.
				default:
					break;
			}
			return null;
		}
	}
	#endregion
}
