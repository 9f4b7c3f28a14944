/*
 * Six commands that open the same format cells dialog, each starting on a different tab. Every
 * class holds no state of its own and passes the control straight to FormatCellsCommandBase. Each
 * overrides only four things: the starting tab, its command id, and the string ids for its menu
 * caption and description. Any behaviour the six share therefore comes from the base, and each
 * subclass only picks a tab and names itself.
 */
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	/// <summary>
	/// Opens the format cells dialog on the Number tab.
	/// </summary>
	public class FormatCellsNumberCommand : FormatCellsCommandBase {
		/// <summary>
		/// The constructor adds nothing, so the control reaches the base unchanged.
		/// </summary>
		public FormatCellsNumberCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// This tab value is the only behavioural difference from the sibling commands. The other
		/// three overrides just identify and label the command.
		/// </summary>
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Number; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsNumber; } }
		/// <summary>
		/// These are localization keys, not display text. The caption and description strings are
		/// looked up from them.
		/// </summary>
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsNumber; } }
		/// <summary>
		/// The description key matches the caption key with Description appended, and every class
		/// here keeps that pairing.
		/// </summary>
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsNumberDescription; } }
	}
	/// <summary>
	/// Opens the format cells dialog on the Alignment tab.
	/// </summary>
	public class FormatCellsAlignmentCommand : FormatCellsCommandBase {
		public FormatCellsAlignmentCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Alignment follows the Number pattern: the tab, command id, caption key and description
		/// key all carry the same name.
		/// </summary>
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Alignment; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsAlignment; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsAlignment; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsAlignmentDescription; } }
	}
	/// <summary>
	/// Opens the format cells dialog on the Font tab.
	/// </summary>
	public class FormatCellsFontCommand : FormatCellsCommandBase {
		public FormatCellsFontCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Font; } }
		/// <summary>
		/// Each class returns a different command id, so the commands are told apart by this value
		/// and not by their shared base type.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsFont; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsFont; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsFontDescription; } }
	}
	/// <summary>
	/// Opens the format cells dialog on the Border tab.
	/// </summary>
	public class FormatCellsBorderCommand : FormatCellsCommandBase {
		public FormatCellsBorderCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// A new tab command would need the same four overrides, each naming the same tab, to fit
		/// this pattern.
		/// </summary>
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Border; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsBorderDescription; } }
	}
	/// <summary>
	/// Opens the format cells dialog on the Fill tab.
	/// </summary>
	public class FormatCellsFillCommand : FormatCellsCommandBase {
		public FormatCellsFillCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Fill; } }
		/// <summary>
		/// Fill uses its own command id, distinct from the Font and Border ids above.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsFill; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsFill; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsFillDescription; } }
	}
	/// <summary>
	/// Opens the format cells dialog on the Protection tab. The command and caption ids must match
	/// the tab, or the menu shows one tab and opens another.
	/// </summary>
	public class FormatCellsProtectionCommand : FormatCellsCommandBase {
		public FormatCellsProtectionCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Protection is the last tab covered here and uses the same four-override shape as the
		/// others.
		/// </summary>
		public override FormatCellsFormInitialTabPage InitialTabPage { get { return FormatCellsFormInitialTabPage.Protection; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellsProtection; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsProtection; } }
		/// <summary>
		/// As in each class above, the description key ends in Description and otherwise matches
		/// the caption key.
		/// </summary>
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatCellsProtectionDescription; } }
	}
}
