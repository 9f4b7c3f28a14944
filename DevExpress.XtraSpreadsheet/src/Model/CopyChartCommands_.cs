/*
 * Copies or moves a chart between worksheets and chartsheets, with each step inside a document
 * update. CopyChartCommandBase builds a new chart on the target worksheet and lets subclasses fill
 * it through CopyChartCore. It then gives the chart the next drawing id, inserts it, and passes
 * the source to RemoveSourceChart, which the copy variant leaves empty and the move variants use
 * to delete the source. MoveChartToNewChartsheetCommand follows its own path, placing the chart in
 * a new or renamed chartsheet, while MoveChartFromChartsheetCommand puts a chartsheet's chart back
 * on a worksheet. The static validators on MoveChartCommand return an error object, or null when
 * the check passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.History;
using DevExpress.Office.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region CopyChartCommandBase (abstract class)
	public abstract class CopyChartCommandBase : ErrorHandledWorksheetCommand {
		#region Fields
		readonly Chart sourceChart;
		readonly Worksheet targetWorksheet;
		#endregion
		/// <summary>
		/// The base command's worksheet is the sheet that holds the source chart, so Worksheet
		/// means the source side and TargetWorksheet the destination.
		/// </summary>
		protected CopyChartCommandBase(Chart chart, Worksheet targetWorksheet, IErrorHandler errorHandler)
			: base(chart.DrawingObject.Sheet, errorHandler) {
			this.sourceChart = chart;
			this.targetWorksheet = targetWorksheet;
		}
		#region Properties
		protected Chart SourceChart { [DebuggerStepThrough] get { return sourceChart; } }
		protected Worksheet TargetWorksheet { [DebuggerStepThrough] get { return targetWorksheet; } }
		#endregion
		/// <summary>
		/// The order matters. The new chart is filled while its updates are suspended, gets its id
		/// only after EndUpdate and is inserted, and only then is the source removed, so an
		/// exception before insertion leaves the source in place.
		/// </summary>
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdate();
			try {
				Chart newChart = new Chart(targetWorksheet);
				newChart.BeginUpdate();
				try {
					CopyChartCore(newChart);
				}
				finally {
					newChart.EndUpdate();
				}
				int maxId = targetWorksheet.DrawingObjects.GetMaxDrawingId();
				// If the target's highest drawing id is 5, the new chart gets 6, one above every
				// id the target sheet reports.
				newChart.DrawingObject.Properties.Id = maxId + 1;
				targetWorksheet.InsertChart(newChart);
				RemoveSourceChart(sourceChart);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		protected abstract void RemoveSourceChart(Chart chart);
		protected virtual void CopyChartCore(Chart newChart) {
			newChart.CopyFrom(sourceChart);
		}
		protected internal override bool Validate() {
			// A target with the same sheet id as the source sheet is rejected, and nothing is
			// reported through the error handler.
			return !(Worksheet.SheetId == targetWorksheet.SheetId);
		}
	}
	#endregion
	#region CopyChartCommand
	public class CopyChartCommand : CopyChartCommandBase {
		public CopyChartCommand(Chart chart, Worksheet targetWorksheet, IErrorHandler errorHandler)
			: base(chart, targetWorksheet, errorHandler) {
		}
		/// <summary>
		/// Left empty so that a copy keeps the source chart where it is.
		/// </summary>
		protected override void RemoveSourceChart(Chart chart) {
		}
	}
	#endregion
	#region MoveChartCommand
	public class MoveChartCommand : CopyChartCommandBase {
		public MoveChartCommand(Chart chart, Worksheet targetWorksheet, IErrorHandler errorHandler)
			: base(chart, targetWorksheet, errorHandler) {
		}
		protected override void RemoveSourceChart(Chart chart) {
			// The selection index is removed first, while the chart still has its position in the
			// drawing collection.
			Worksheet.Selection.SelectedDrawingIndexes.Remove(chart.IndexInCollection);
			Worksheet.RemoveDrawing(chart);
		}
		internal static IModelErrorInfo ValidateSheetName(DocumentModel documentModel, string newChartSheetName) {
			// Without a name-checking service, any name passes.
			DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService service = documentModel.GetService<DevExpress.XtraSpreadsheet.Services.IChartsheetNameCreationService>();
			if (service == null)
				return null;
			// Any result not listed below falls through to default and yields null, so the name is
			// accepted.
			switch (service.VerifyName(newChartSheetName, documentModel.SheetOrderCollection.GetSheetNames())) {
				case DevExpress.XtraSpreadsheet.Services.WorksheetNameError.Blank:
					return new ModelErrorInfo(ModelErrorType.ErrorBlankSheetName);
				case DevExpress.XtraSpreadsheet.Services.WorksheetNameError.Duplicate:
					return new ModelErrorInfo(ModelErrorType.ErrorSheetAlreadyExists);
				case DevExpress.XtraSpreadsheet.Services.WorksheetNameError.ContainsProhibitedCharacters:
					return new ModelErrorInfo(ModelErrorType.ErrorSheetNameContainsNotAllowedCharacters);
				case DevExpress.XtraSpreadsheet.Services.WorksheetNameError.StartOrEndWithSingleQuote:
					return new ModelErrorInfo(ModelErrorType.ErrorSheetNameStartOrEndWithSingleQuote);
				case DevExpress.XtraSpreadsheet.Services.WorksheetNameError.ExceedAllowedLength:
					return new ModelErrorInfo(ModelErrorType.ErrorSheetNameExceedAllowedLength);
				default:
					return null;
			}
		}
		internal static IModelErrorInfo ValidateWorkbookProtection(DocumentModel documentModel) {
			WorkbookProtectionOptions protectionOptions = documentModel.Properties.Protection;
			// Only a workbook that is locked with its structure locked blocks the operation;
			// either flag alone lets it through.
			if (protectionOptions.IsLocked && protectionOptions.LockStructure)
				return new ModelErrorInfo(ModelErrorType.ErrorWorkbookIsProtected);
			return null;
		}
		internal static IModelErrorInfo ValidateSheetProtection(Worksheet worksheet) {
			WorksheetProtectionOptions protectionOptions = worksheet.Properties.Protection;
			// The sheet must be locked and have its objects locked to produce the error; either
			// flag alone returns null.
			if (protectionOptions.SheetLocked && protectionOptions.ObjectsLocked)
				return new ModelErrorInfo(ModelErrorType.ErrorSheetIsProtected);
			return null;
		}
	}
	#endregion
	#region MoveChartExtCommand
	public class MoveChartExtCommand : MoveChartCommand {
		public MoveChartExtCommand(Chart chart, Worksheet targetWorksheet, IErrorHandler errorHandler)
			: base(chart, targetWorksheet, errorHandler) {
		}
		/// <summary>
		/// After the full copy, the anchor takes the source chart's coordinates and size, and the
		/// from and to column and row are all flagged as invalid while those position and size
		/// values stay set.
		/// </summary>
		protected override void CopyChartCore(Chart newChart) {
			base.CopyChartCore(newChart);
			AnchorData anchorData = newChart.DrawingObject.GetAnchorData();
			anchorData.CoordinateX = SourceChart.CoordinateX;
			anchorData.CoordinateY = SourceChart.CoordinateY;
			anchorData.Width = SourceChart.Width;
			anchorData.Height = SourceChart.Height;
			anchorData.InvalidFromColumn = true;
			anchorData.InvalidFromRow = true;
			anchorData.InvalidToColumn = true;
			anchorData.InvalidToRow = true;
		}
	}
	#endregion
	#region MoveChartToNewChartsheetCommand
	public class MoveChartToNewChartsheetCommand : ErrorHandledWorksheetCommand {
		readonly Chart sourceChart;
		readonly string newChartsheetName;
		public MoveChartToNewChartsheetCommand(Chart sourceChart, string newChartsheetName, IErrorHandler errorHandler) 
			: base(sourceChart.DrawingObject.Sheet, errorHandler) {
			this.sourceChart = sourceChart;
			this.newChartsheetName = newChartsheetName;
		}
		public Chartsheet ResultChartsheet { get { return Result as Chartsheet; } }
		#region Validation
		protected internal override bool Validate() {
			// The ?? chain stops at the first failure: workbook protection is checked only when
			// the name passes, and just one error reaches the handler.
			IModelErrorInfo error = MoveChartCommand.ValidateSheetName(DocumentModel, newChartsheetName) ??
				MoveChartCommand.ValidateWorkbookProtection(DocumentModel);
			if (error == null) 
				return true;
			ErrorHandler.HandleError(error);
			return false;
		}
		#endregion
		#region Execution
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdate();
			try {
				Chartsheet resultChartsheet = sourceChart.Container as Chartsheet;
				// Only a chart already hosted by a chartsheet with a different name takes the
				// rename path; every other case builds a new chartsheet.
				if (resultChartsheet != null && resultChartsheet.Name != newChartsheetName) {
					resultChartsheet.Rename(newChartsheetName);
				} else {
					resultChartsheet = DocumentModel.CreateChartsheet(newChartsheetName);
					resultChartsheet.ActiveView.ZoomToFit = true;
					Chart newChart = new Chart(resultChartsheet);
					newChart.BeginUpdate();
					try {
						newChart.CopyFromCore(sourceChart, CellPositionOffset.None);
						resultChartsheet.SetInnerDrawingObject(newChart);
						CopyChartPrintSettings(resultChartsheet, sourceChart);
					} finally {
						newChart.EndUpdate();
					}
					// The source is removed from its worksheet, and its selection index is dropped
					// before the drawing so that the index still matches the chart.
					Worksheet activeSheetWhenExeduteCommand = sourceChart.Worksheet;
					activeSheetWhenExeduteCommand.Selection.SelectedDrawingIndexes.Remove(sourceChart.IndexInCollection);
					activeSheetWhenExeduteCommand.RemoveDrawing(sourceChart);
					// If the source worksheet is at position 2, the chartsheet is inserted at 2
					// and the worksheet moves to 3. The worksheet is made active at 3 without
					// events, the change from worksheet to chartsheet is raised by name, and
					// setting ActiveSheetIndex to 2 then activates the new chartsheet.
					int index = DocumentModel.SheetOrderCollection.IndexOf(activeSheetWhenExeduteCommand);
					DocumentModel.SheetOrderCollection.Insert(index, resultChartsheet);
					int activeSheetIndex = DocumentModel.SheetOrderCollection.IndexOf(activeSheetWhenExeduteCommand);
					DocumentModel.SetActiveSheetIndexWithoutEvents(activeSheetIndex);
					DocumentModel.RaiseInnerActiveSheetChanged(resultChartsheet.Name, activeSheetWhenExeduteCommand.Name);
					DocumentModel.ActiveSheetIndex = index;
				}
				Result = resultChartsheet;
			} finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Margins and header/footer are always copied to the chartsheet, but page setup only when
		/// the chart's setup is not the default, so a default setup leaves the chartsheet's own
		/// setup untouched.
		/// </summary>
		void CopyChartPrintSettings(Chartsheet chartsheet, Chart chart) {
			PrintSettings sourcePrintSettings = chart.PrintSettings; 
			ChartsheetProperties cproperties = chartsheet.Properties;
			cproperties.Margins.CopyFrom(sourcePrintSettings.PageMargins);
			cproperties.HeaderFooter.CopyFrom(sourcePrintSettings.HeaderFooter);
			if (!sourcePrintSettings.PageSetup.IsDefault())
				cproperties.PrintSetup.CopyFrom(sourcePrintSettings.PageSetup);
		}
		#endregion
	}
	#endregion
	#region MoveChartFromChartsheetCommand
	public class MoveChartFromChartsheetCommand : MoveChartCommand {
		public MoveChartFromChartsheetCommand(Chart chart, Worksheet targetWorksheet, IErrorHandler errorHandler) 
			: base(chart, targetWorksheet, errorHandler) {
		}
		/// <summary>
		/// Null when the source chart is not hosted by a chartsheet, which is exactly what Validate
		/// checks.
		/// </summary>
		Chartsheet Chartsheet { get { return SourceChart.Container as Chartsheet; } }
		/// <summary>
		/// When set, this replaces the default placement and receives the target's zoom as a
		/// factor; for example, a zoom scale of 150 is passed as 1.5.
		/// </summary>
		protected internal System.Action<Chart, float> SetupChartDrawingObjectPropertiesAction { get; set; }
		#region Validation
		protected internal override bool Validate() {
			return Chartsheet != null;
		}
		#endregion
		/// <summary>
		/// Makes the target worksheet active by its position in sheet order before deactivating the
		/// chart and removing the chartsheet that held it.
		/// </summary>
		protected override void RemoveSourceChart(Chart chart) {
			int index = DocumentModel.SheetOrderCollection.IndexOf(TargetWorksheet);
			DocumentModel.SetActiveSheetIndex(index, false);
			chart.Deactivate();
			DocumentModel.Chartsheets.Remove(Chartsheet);
		}
		protected override void CopyChartCore(Chart newChart) {
			newChart.CopyFromCore(SourceChart, CellPositionOffset.None);
			// Print settings flow the opposite way to MoveChartToNewChartsheetCommand: from the
			// chartsheet's properties into the chart.
			CopyChartPrintSettings(newChart, Chartsheet);
			SetupDrawingObjectProperties(newChart);
		}
		void CopyChartPrintSettings(Chart newChart, Chartsheet chartsheet) {
			PrintSettings printSettings = newChart.PrintSettings;
			ChartsheetProperties cproperties = chartsheet.Properties;
			printSettings.PageMargins.CopyFrom(cproperties.Margins);
			printSettings.HeaderFooter.CopyFrom(cproperties.HeaderFooter);
			if (!cproperties.PrintSetup.IsDefault())
				printSettings.PageSetup.CopyFrom(cproperties.PrintSetup);
		}
		void SetupDrawingObjectProperties(Chart chart) {
			if (SetupChartDrawingObjectPropertiesAction != null) {
				SetupChartDrawingObjectPropertiesAction(chart, TargetWorksheet.ActiveView.ZoomScale / 100f);
				return;
			}
			DocumentModel documentModel = chart.DocumentModel;
			// The default placement is a two-cell anchor starting at the target view's scrolled
			// top-left cell, 7200 by 4320 twips in size, which at 1440 twips per inch is 5 by 3
			// inches.
			chart.AnchorType = AnchorType.TwoCell;
			CellPosition topLeftCell = TargetWorksheet.ActiveView.ScrolledTopLeftCell;
			chart.From = new AnchorPoint(topLeftCell.ToKey(TargetWorksheet.SheetId));
			DocumentModelUnitConverter unitConverter = documentModel.UnitConverter;
			chart.Width = unitConverter.TwipsToModelUnits(7200);
			chart.Height = unitConverter.TwipsToModelUnits(4320);
		}
	}
	#endregion
	/// <summary>
	/// Plain holder of a chart, a sheet name and a placement kind, all settable after construction.
	/// </summary>
	public class MoveChartInfo : IMoveChartInfo {
		public MoveChartInfo(Chart chart, string sheetName, ChartPlaceType place) {
			Chart = chart;
			SheetName = sheetName;
			Place = place;
		}
		#region IMoveChartInfo
		public ChartPlaceType Place { get; set; }
		public Chart Chart { get; set; }
		public string SheetName { get; set; }
		#endregion
	}
}
