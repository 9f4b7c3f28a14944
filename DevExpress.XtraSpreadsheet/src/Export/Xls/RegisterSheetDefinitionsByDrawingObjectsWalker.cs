/*
 * Hands every formula referenced by the drawing objects of one container to
 * SheetDefinitionWalkerXls.Process. Walk visits each top-level object, OneStep visits a single
 * given object, and group shapes recurse into their children. Pictures pass their picture formula.
 * Charts pass the references of series text, arguments, values, bubble sizes and data labels, plus
 * those of chart and axis titles. Form controls pass their macro, linked and list-source formulas.
 * Each of these three kinds is gated by its own DocumentCapabilities flag, and all other kinds
 * pass nothing.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Utils;
	internal class RegisterSheetDefinitionsByDrawingObjectsWalker : IDrawingObjectVisitor {
		readonly DocumentModel documentModel;
		readonly IDrawingObjectsContainer container;
		readonly SheetDefinitionWalkerXls sheetDefinitionWalker;
		public RegisterSheetDefinitionsByDrawingObjectsWalker(DocumentModel documentModel, IDrawingObjectsContainer container, SheetDefinitionWalkerXls sheetDefinitionWalker) {
			// All three dependencies are required; a null argument is rejected at construction.
			Guard.ArgumentNotNull(documentModel, "documentModel");
			Guard.ArgumentNotNull(container, "container");
			Guard.ArgumentNotNull(sheetDefinitionWalker, "sheetDefinitionWalker");
			this.documentModel = documentModel;
			this.container = container;
			this.sheetDefinitionWalker = sheetDefinitionWalker;
		}
		public void Walk() {
			container.DrawingObjects.ForEach(drawingObject => drawingObject.Visit(this));
		}
		/// <summary>
		/// Lets a caller process one object on its own, as the chartsheet path does for its inner
		/// chart before calling Walk.
		/// </summary>
		public void OneStep(IDrawingObject drawingObject) {
			drawingObject.Visit(this);
		}
		#region IDrawingObjectVisitor Members	
		public void Visit(Picture picture) {
			if (documentModel.DocumentCapabilities.PicturesAllowed)
				RegisterSheetDefinitions(picture, sheetDefinitionWalker);
		}
		public void Visit(Chart chart) {
			if (documentModel.DocumentCapabilities.ChartsAllowed)
				RegisterSheetDefinitions(chart, sheetDefinitionWalker);
		}
		public void Visit(ModelShape shape) {
		}
		/// <summary>
		/// Groups are not gated by any capability; each child is checked by its own visit.
		/// </summary>
		public void Visit(GroupShape groupShape) {
			groupShape.DrawingObjects.ForEach(drawingObject => drawingObject.Visit(this));
		}
		public void Visit(ConnectionShape connectionShape) {
		}
		public void Visit(FormControlBase formControl) {
			// Form controls are gated by ShapesAllowed, not by a separate flag.
			if (documentModel.DocumentCapabilities.ShapesAllowed)
				RegisterSheetDefinitions(formControl, sheetDefinitionWalker);
		}
		public void Visit(SmartArtDiagram smartArt) {
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		public void Visit(ChartEx chartEx) {
		}
		public void Visit(SimpleTextBox simpleTextBox) {
		}
		#endregion
		protected internal void RegisterSheetDefinitions(Picture picture, SheetDefinitionWalkerXls walker) {
			// A null picture, or one without a picture formula, has nothing to process.
			if ((picture == null) || (picture.PictureFormula == null))
				return;
			walker.Process(picture.PictureFormula);
		}
		protected internal void RegisterSheetDefinitions(Chart chart, SheetDefinitionWalkerXls walker) {
			if (chart == null)
				return;
			foreach (IChartView view in chart.Views) {
				RegisterSheetDefinitions(view, walker);
			}
			// A title whose text is not a ChartTextRef becomes null through the as cast and is
			// then skipped by the ChartTextRef overload.
			RegisterSheetDefinitions(chart.Title.Text as ChartTextRef, walker);
			foreach (AxisBase axis in chart.PrimaryAxes) {
				RegisterSheetDefinitions(axis.Title.Text as ChartTextRef, walker);
			}
			foreach (AxisBase axis in chart.SecondaryAxes) {
				RegisterSheetDefinitions(axis.Title.Text as ChartTextRef, walker);
			}
		}
		protected internal void RegisterSheetDefinitions(IChartView view, SheetDefinitionWalkerXls walker) {
			foreach (ISeries series in view.Series) {
				RegisterSheetDefinitions(series as SeriesBase, walker);
			}
		}
		protected internal void RegisterSheetDefinitions(SeriesBase series, SheetDefinitionWalkerXls walker) {
			RegisterSheetDefinitions(series.Text as ChartTextRef, walker);
			RegisterSheetDefinitions(series.Arguments as ChartDataReference, walker);
			RegisterSheetDefinitions(series.Values as ChartDataReference, walker);
			// Bubble-size references exist only on bubble series, so other series skip this step.
			BubbleSeries bubbleSeries = series as BubbleSeries;
			if (bubbleSeries != null)
				RegisterSheetDefinitions(bubbleSeries.BubbleSize as ChartDataReference, walker);
			SeriesWithDataLabelsAndPoints seriesWithDataLabelsAndPoints = series as SeriesWithDataLabelsAndPoints;
			// Each data label's text reference is processed, but only for series that carry data
			// labels and points.
			if (seriesWithDataLabelsAndPoints != null)
				foreach (DataLabel dataLabel in seriesWithDataLabelsAndPoints.DataLabels.Labels) {
					RegisterSheetDefinitions(dataLabel.Text as ChartTextRef, walker);
				}
		}
		protected internal void RegisterSheetDefinitions(ChartTextRef textRef, SheetDefinitionWalkerXls walker) {
			// Both the reference and its expression must be present; a literal or missing value is
			// skipped.
			if (textRef != null && textRef.Expression != null)
				walker.Process(textRef.Expression);
		}
		protected internal void RegisterSheetDefinitions(ChartDataReference dataRef, SheetDefinitionWalkerXls walker) {
			if (dataRef != null && dataRef.Expression != null)
				walker.Process(dataRef.Expression);
		}
		protected internal void RegisterSheetDefinitions(FormControlBase formControl, SheetDefinitionWalkerXls walker) {
			// The three formulas are checked independently and processed in order macro, linked
			// cell, list source, skipping any that are null.
			if (formControl.Macro != null)
				walker.Process(formControl.Macro);
			if (formControl.Properties.LinkedFormula != null)
				walker.Process(formControl.Properties.LinkedFormula);
			if (formControl.Properties.ListItemsSourceRangeFormula != null)
				walker.Process(formControl.Properties.ListItemsSourceRangeFormula);
		}
	}
}
