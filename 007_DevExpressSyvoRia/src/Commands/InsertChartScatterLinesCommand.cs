using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.SyvoRia.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterLinesCommand
	[SubstituteImageName("ScatterWithStraightLines")]
	public class InsertChartScatterLinesCommand : InsertChartScatterCommandBase {
		public InsertChartScatterLinesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterLines; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterLines; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterLinesDescription; } }
		public override string ImageName { get { return "CreateScatterChartLines"; } }
		/// <summary>
		/// Line draws straight segments without markers. LineMarker adds markers to the same
		/// segments, and Smooth curves them instead.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.Line; } }
		#endregion
	}
	#endregion
}
