/*
 * Provides the send-backward arrange command for a selected drawing object. It reports its command
 * id and takes its menu caption, description and image name from Office-level resources. It then
 * supplies the one step its z-order base leaves open: reordering the drawing within its parent
 * container's z-order collections.
 */
using DevExpress.Data.Utils;
using DevExpress.Office;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils.Commands;
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class ArrangeSendBackwardCommand : SpreadsheetDrawingZOrderCommandBase {
		public ArrangeSendBackwardCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ArrangeSendBackward; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.Ribbon_MenuCmd_ArrangeSendBackwardMenuItemCaption; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.Ribbon_MenuCmd_ArrangeSendBackwardMenuItemDescription; } }
		public override string ImageName { get { return "FloatingObjectSendBackward"; } }
		/// <summary>
		/// The base passes in the drawing's own parent container, so the reorder applies within
		/// that container's z-order collections, among the objects that share it.
		/// </summary>
		protected override void ModifyZOrder(IDrawingObjectsContainer container, IDrawingObject drawing) {
			container.DrawingObjectsByZOrderCollections.SendBackward(drawing);
		}
	}
}
