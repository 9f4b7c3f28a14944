/*
 * Walks drawing objects as a visitor and appends solver rules to a shared
 * OfficeArtSolverContainer. It adds a callout rule for each shape whose preset is in a fixed
 * callout list, and a connection rule for each connector. Model ids are translated through the
 * supplied shape-id table, and a shape missing from that table produces no rule. Rule ids come
 * from one counter that starts at 1 and keeps rising across every visit on the same walker. Group
 * shapes are walked recursively, and all other object kinds are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Export.Xls {
	public class OfficeArtSolverWalker : IDrawingObjectVisitor {
		/// <summary>
		/// Only shapes whose ShapeType is one of these sixteen presets get a callout rule.
		/// </summary>
		readonly static List<ShapePreset> calloutPresets = GetCalloutPresets();
		static List<ShapePreset> GetCalloutPresets() {
			List<ShapePreset> list = new List<ShapePreset>();
			list.Add(ShapePreset.WedgeRectCallout);
			list.Add(ShapePreset.WedgeRoundRectCallout);
			list.Add(ShapePreset.WedgeEllipseCallout);
			list.Add(ShapePreset.CloudCallout);
			list.Add(ShapePreset.Callout1);
			list.Add(ShapePreset.Callout2);
			list.Add(ShapePreset.Callout3);
			list.Add(ShapePreset.LineCallout1);
			list.Add(ShapePreset.LineCallout2);
			list.Add(ShapePreset.LineCallout3);
			list.Add(ShapePreset.AccentCallout1);
			list.Add(ShapePreset.AccentCallout2);
			list.Add(ShapePreset.AccentCallout3);
			list.Add(ShapePreset.BorderCallout1);
			list.Add(ShapePreset.BorderCallout2);
			list.Add(ShapePreset.BorderCallout3);
			return list;
		}
		/// <summary>
		/// Next rule id to hand out; it is incremented after each rule is created, so the ids run
		/// 1, 2, 3 in visit order.
		/// </summary>
		int ruleId;
		readonly OfficeArtSolverContainer solverContainer;
		readonly Dictionary<int, int> shapeIdsTable;
		public OfficeArtSolverWalker(OfficeArtSolverContainer solverContainer, Dictionary<int, int> shapeIdsTable) {
			this.ruleId = 1;
			this.solverContainer = solverContainer;
			this.shapeIdsTable = shapeIdsTable;
		}
		#region IDrawingObjectVisitor Members
		public void Visit(Picture picture) {
		}
		public void Visit(Chart chart) {
		}
		/// <summary>
		/// A shape gets a rule only when both checks pass: its preset is a callout and its id is in
		/// the table.
		/// </summary>
		public void Visit(ModelShape shape) {
			if (!calloutPresets.Contains(shape.ShapeProperties.ShapeType))
				return;
			int shapeId;
			if (!this.shapeIdsTable.TryGetValue(shape.DrawingObject.Properties.Id, out shapeId))
				return;
			OfficeArtFCalloutRule calloutRule = new OfficeArtFCalloutRule(this.ruleId++, shapeId);
			this.solverContainer.Items.Add(calloutRule);
		}
		/// <summary>
		/// Recursing through the children lets callouts and connectors nested inside groups get
		/// rules as well.
		/// </summary>
		public void Visit(GroupShape groupShape) {
			groupShape.DrawingObjects.ForEach(delegate(IDrawingObject drawingObject) { drawingObject.Visit(this); });
		}
		public void Visit(ConnectionShape connectionShape) {
			int shapeId;
			if (!this.shapeIdsTable.TryGetValue(connectionShape.DrawingObject.Properties.Id, out shapeId))
				return;
			int startShapeId, endShapeId;
			// An unresolved start or end connection is written as shape id 0 rather than skipping
			// the rule, so a connector attached at only one end still gets a rule.
			startShapeId = this.shapeIdsTable.TryGetValue(connectionShape.StartConnectionId, out startShapeId) ? startShapeId : 0;
			endShapeId = this.shapeIdsTable.TryGetValue(connectionShape.EndConnectionId, out endShapeId) ? endShapeId : 0;
			int startIdx = connectionShape.StartConnectionIdx;
			int endIdx = connectionShape.EndConnectionIdx;
			OfficeArtFConnectionRule connectionRule = new OfficeArtFConnectionRule(this.ruleId++, startShapeId, endShapeId, shapeId, startIdx, endIdx);
			this.solverContainer.Items.Add(connectionRule);
		}
		public void Visit(FormControlBase formControl) {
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
	}
}
