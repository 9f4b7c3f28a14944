/*
 * Collects the fonts an XLS export needs by walking every sheet in workbook sheet order and
 * recording them in the shared ExportXlsStyleSheet. RegisterFontBySheetWalker dispatches on the
 * sheet kind. Worksheets contribute the text runs of their comments and then their drawing
 * objects. Chartsheets that have a chart contribute that chart and then their drawing objects.
 * RegisterFontObjectsWalker visits the drawing objects: it passes charts to the style sheet,
 * recurses into groups, and turns each text run of shapes and form controls into a numbered
 * RunFontInfo in ModelShapeFontTable. Nothing is returned; the result is the state left in the
 * style sheet.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region RegisterFontBySheetWalker
	internal class RegisterFontBySheetWalker : ISheetVisitor {
		#region Fields
		readonly ExportXlsStyleSheet styleSheet;
		/// <summary>
		/// A single drawing-object walker serves every sheet; its only state is the style sheet
		/// reference.
		/// </summary>
		readonly RegisterFontObjectsWalker sheetWalker;
		#endregion
		public RegisterFontBySheetWalker(ExportXlsStyleSheet styleSheet) {
			this.styleSheet = styleSheet;
			sheetWalker = new RegisterFontObjectsWalker(styleSheet);
		}
		#region Properties
		DocumentModel Workbook { get { return styleSheet.Workbook; } }
		#endregion
		public void RegisterFonts() {
			foreach (InternalSheetBase sheet in Workbook.SheetOrderCollection) {
				sheet.Visit(this);
			}
		}
		#region ISheetVisitor Members
		void ISheetVisitor.Visit(Worksheet worksheet) {
			RegisterCommentsFonts(worksheet);
			sheetWalker.RegisterFontsFromDrawingObjectsContainer(worksheet);
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			// A chartsheet without a chart contributes no fonts, not even from its drawing
			// objects.
			if (chartsheet.InnerChart == null)
				return;
			// The inner chart is visited on its own first, then the chartsheet's drawing objects
			// are walked.
			sheetWalker.RegisterFromDrawingObject(chartsheet.InnerChart);
			sheetWalker.RegisterFontsFromDrawingObjectsContainer(chartsheet);
		}
		#endregion
		void RegisterCommentsFonts(Worksheet worksheet) {
			foreach (Comment comment in worksheet.Comments) {
				// Comments whose reference falls outside XLS limits are skipped, so the fonts of
				// their runs are never registered.
				if (!Internal.XlsLimits.OutOfLimits(comment.Reference)) {
					CommentRunCollection runs = comment.Runs;
					foreach (CommentRun run in runs) {
						styleSheet.RegisterRunFontInfo(run.Info);
					}
				}
			}
		}
	}
	#endregion
	#region RegisterFontObjectsWalker
	internal class RegisterFontObjectsWalker : IDrawingObjectVisitor {
		readonly ExportXlsStyleSheet styleSheet;
		public RegisterFontObjectsWalker(ExportXlsStyleSheet styleSheet) {
			this.styleSheet = styleSheet;
		}
		#region Properties
		DocumentModel Workbook { get { return styleSheet.Workbook; } }
		/// <summary>
		/// Maps each distinct shape or form-control text font to the index it was given when first
		/// seen.
		/// </summary>
		Dictionary<RunFontInfo, int> ModelShapeFontTable { get { return styleSheet.ModelShapeFontTable; } }
		#endregion
		public void RegisterFontsFromDrawingObjectsContainer(IDrawingObjectsContainer container) {
			foreach (IDrawingObject drawingObject in container.DrawingObjects) {
				drawingObject.Visit(this);
			}
		}
		public void RegisterFromDrawingObject(IDrawingObject drawingObject) {
			drawingObject.Visit(this);
		}
		#region IDrawingObjectVisitor members
		/// <summary>
		/// Pictures, connection shapes, SmartArt, slicers, ChartEx objects and simple text boxes
		/// register no fonts.
		/// </summary>
		void IDrawingObjectVisitor.Visit(Picture picture) {
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
			styleSheet.RegisterChartFonts(chart);
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
			if (shape.HasTextProperties)
				RegisterFontsFromShapeTextProperties(shape.TextProperties);
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			// Recursing through groups finds shape fonts at any nesting depth.
			RegisterFontsFromDrawingObjectsContainer(groupShape);
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
			if (formControl.HasTextProperties)
				RegisterFontsFromShapeTextProperties(formControl.TextProperties);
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
		void RegisterFontsFromShapeTextProperties(TextProperties textProperties) {
			foreach (DevExpress.Office.Drawing.DrawingTextParagraph paragraph in textProperties.Paragraphs) {
				foreach (DevExpress.Office.Drawing.IDrawingTextRun drawingTextRun in paragraph.Runs) {
					// The run font combines the run's own properties with its paragraph
					// properties, and colors are resolved through the workbook palette.
					RunFontInfo info = Import.Xls.XlsCharacterPropertiesHelper.GetRunFontInfo(
					drawingTextRun.RunProperties,
					paragraph.ParagraphProperties,
					Workbook.StyleSheet.Palette);
					// Indexes start at 1 and follow first-seen order. With two fonts already
					// stored, a new distinct font gets 3, and a font equal to a stored one keeps
					// its existing index.
					if (!ModelShapeFontTable.ContainsKey(info))
						ModelShapeFontTable.Add(info,
							ModelShapeFontTable.Count + 1);
				}
			}
		}
	}
	#endregion

}
