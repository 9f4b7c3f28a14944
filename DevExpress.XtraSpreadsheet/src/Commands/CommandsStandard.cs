/*
 * Defines chart-insertion commands for the spreadsheet control, one class per chart variant: a
 * percent-stacked cylinder column, five line variants, three radar variants and two stock
 * variants. No class holds state or adds a method. Each one passes the control to its base
 * constructor and overrides properties with constant values. Through those overrides,
 * InsertChartColumn3DCommandBase, InsertChartLineCommandBase, InsertChartRadarCommandBase and
 * InsertChartStockCommandBase receive a command id, localized caption and description ids, an
 * image name and the few chart settings that set one variant apart from its siblings. A new
 * variant is added by deriving from the matching base and overriding the same set of properties
 * with new constants.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertChartCylinderPercentStackedCommand
	/// <summary>
	/// The attribute's string and the ImageName override below are two separate literals set per
	/// class, and they differ here, so editing one leaves the other unchanged.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedCylinder")]
	public class InsertChartCylinderPercentStackedCommand : InsertChartColumn3DCommandBase {
		/// <summary>
		/// The constructor only forwards the control; no field is declared, so every instance
		/// returns the same constants from all its properties.
		/// </summary>
		public InsertChartCylinderPercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Each class in this file returns a different SpreadsheetCommandId member; copying an id
		/// into a new class would give two commands the same identity.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCylinderPercentStacked; } }
		/// <summary>
		/// Caption and description ids come in pairs: the description id is the caption id's name
		/// with a Description suffix, and every class here keeps that pattern.
		/// </summary>
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderPercentStacked; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderPercentStackedDescription; } }
		public override string ImageName { get { return "CreateCylinderFullStackedBar3DChart"; } }
		/// <summary>
		/// The property type comes from the column base and is the bar-specific BarChartGrouping,
		/// not the ChartGrouping used by the line commands, so values cannot be copied between the
		/// two families unchanged.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.BarChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.BarChartGrouping.PercentStacked; } }
		protected override DevExpress.XtraSpreadsheet.Model.BarChartDirection BarDirection { get { return DevExpress.XtraSpreadsheet.Model.BarChartDirection.Column; } }
		/// <summary>
		/// Percent-stacked grouping, column direction and cylinder shape together set this variant
		/// apart; all three are fixed constants, so the command cannot produce any other bar
		/// layout.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.BarShape Shape { get { return DevExpress.XtraSpreadsheet.Model.BarShape.Cylinder; } }
		#endregion
	}
	#endregion
	#region InsertChartLineCommand
	/// <summary>
	/// As in the other classes, the attribute name is given independently of ImageName; here it
	/// differs from "CreateLineChartNoMarkers".
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("LineWithoutMarkers")]
	public class InsertChartLineCommand : InsertChartLineCommandBase {
		public InsertChartLineCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartLine; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLine; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLineDescription; } }
		public override string ImageName { get { return "CreateLineChartNoMarkers"; } }
		/// <summary>
		/// Standard grouping plus ShowMarkers false is the one combination of the five line classes
		/// that yields an unstacked line without markers.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.ChartGrouping.Standard; } }
		/// <summary>
		/// Apart from its id, strings and image names, this value is the only difference from
		/// InsertChartLineWithMarkersCommand, which returns true.
		/// </summary>
		protected override bool ShowMarkers { get { return false; } }
		#endregion
	}
	#endregion
	#region InsertChartLineWithMarkersCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("LineWithMarkers")]
	public class InsertChartLineWithMarkersCommand : InsertChartLineCommandBase {
		public InsertChartLineWithMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLineWithMarkersDescription; } }
		public override string ImageName { get { return "CreateLineChart"; } }
		/// <summary>
		/// Same grouping as InsertChartLineCommand; the marker flag below is what separates the
		/// two.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.ChartGrouping.Standard; } }
		protected override bool ShowMarkers { get { return true; } }
		#endregion
	}
	#endregion
	#region InsertChartPercentStackedLineWithMarkersCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedLineWithMarkers")]
	public class InsertChartPercentStackedLineWithMarkersCommand : InsertChartLineCommandBase {
		public InsertChartPercentStackedLineWithMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPercentStackedLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedLineWithMarkersDescription; } }
		public override string ImageName { get { return "CreateFullStackedLineChart"; } }
		/// <summary>
		/// PercentStacked appears only in this class among the line commands, and it is paired only
		/// with markers on; no percent-stacked line command without markers is defined in this
		/// file.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.ChartGrouping.PercentStacked; } }
		protected override bool ShowMarkers { get { return true; } }
		#endregion
	}
	#endregion
	#region InsertChartStackedLineCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedLineWithoutMarkers")]
	public class InsertChartStackedLineCommand : InsertChartLineCommandBase {
		public InsertChartStackedLineCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStackedLine; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStackedLine; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStackedLineDescription; } }
		public override string ImageName { get { return "CreateStackedLineChartNoMarkers"; } }
		/// <summary>
		/// Stacked grouping is shared with InsertChartStackedLineWithMarkersCommand; the two differ
		/// only in ShowMarkers and their id, strings and images.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.ChartGrouping.Stacked; } }
		protected override bool ShowMarkers { get { return false; } }
		#endregion
	}
	#endregion
	#region InsertChartStackedLineWithMarkersCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedLineWithMarkers")]
	public class InsertChartStackedLineWithMarkersCommand : InsertChartLineCommandBase {
		public InsertChartStackedLineWithMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStackedLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStackedLineWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStackedLineWithMarkersDescription; } }
		public override string ImageName { get { return "CreateStackedLineChart"; } }
		protected override DevExpress.XtraSpreadsheet.Model.ChartGrouping Grouping { get { return DevExpress.XtraSpreadsheet.Model.ChartGrouping.Stacked; } }
		/// <summary>
		/// Together with Stacked grouping this gives a stacked line with markers, the fourth of the
		/// five grouping and marker combinations set among the line classes here.
		/// </summary>
		protected override bool ShowMarkers { get { return true; } }
		#endregion
	}
	#endregion
	#region InsertChartRadarCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("RadarWithoutMarkers")]
	public class InsertChartRadarCommand : InsertChartRadarCommandBase {
		public InsertChartRadarCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartRadar; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadar; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarDescription; } }
		public override string ImageName { get { return "CreateRadarLineChartNoMarkers"; } }
		/// <summary>
		/// Radar commands take their style from the RadarChartStyle enum and use HasMarkers rather
		/// than the line base's ShowMarkers, so the flag name must match the radar base when adding
		/// a variant.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.RadarChartStyle RadarStyle { get { return DevExpress.XtraSpreadsheet.Model.RadarChartStyle.Standard; } }
		/// <summary>
		/// Standard style with HasMarkers false is the plain radar without markers; compare
		/// InsertChartRadarWithMarkersCommand, which changes both values.
		/// </summary>
		protected override bool HasMarkers { get { return false; } }
		#endregion
	}
	#endregion
	#region InsertChartRadarFilledCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FilledRadarWithoutMarkers")]
	public class InsertChartRadarFilledCommand : InsertChartRadarCommandBase {
		public InsertChartRadarFilledCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartRadarFilled; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarFilled; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarFilledDescription; } }
		public override string ImageName { get { return "CreateRadarLineChartFilled"; } }
		/// <summary>
		/// Filled style is paired with HasMarkers false; both the style and the flag are set, so
		/// the filled look does not depend on the marker flag alone.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.RadarChartStyle RadarStyle { get { return DevExpress.XtraSpreadsheet.Model.RadarChartStyle.Filled; } }
		protected override bool HasMarkers { get { return false; } }
		#endregion
	}
	#endregion
	#region InsertChartRadarWithMarkersCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("RadarWithMarkers")]
	public class InsertChartRadarWithMarkersCommand : InsertChartRadarCommandBase {
		public InsertChartRadarWithMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartRadarWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarWithMarkers; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarWithMarkersDescription; } }
		public override string ImageName { get { return "CreateRadarLineChart"; } }
		/// <summary>
		/// This class sets the Marker style and also returns true from HasMarkers; the style and
		/// the flag are separate overrides and both are set per class.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.RadarChartStyle RadarStyle { get { return DevExpress.XtraSpreadsheet.Model.RadarChartStyle.Marker; } }
		/// <summary>
		/// Among the three radar classes, only this one returns true.
		/// </summary>
		protected override bool HasMarkers { get { return true; } }
		#endregion
	}
	#endregion
	#region InsertChartStockHighLowCloseCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("HighLowClose")]
	public class InsertChartStockHighLowCloseCommand : InsertChartStockCommandBase {
		public InsertChartStockHighLowCloseCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStockHighLowClose; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockHighLowClose; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockHighLowCloseDescription; } }
		/// <summary>
		/// Both stock commands share the base InsertChartStockCommandBase and differ only in the
		/// two flags below, besides id, strings and images.
		/// </summary>
		public override string ImageName { get { return "CreateStockChartHighLowClose"; } }
		/// <summary>
		/// Up/down bars are turned off for the high-low-close variant, while the high-low lines
		/// stay on.
		/// </summary>
		protected override bool ShowUpDownBars { get { return false; } }
		protected override bool ShowHiLowLines { get { return true; } }
		#endregion
	}
	#endregion
	#region InsertChartStockOpenHighLowCloseCommand
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("OpenHighLowCloseCandleStick")]
	public class InsertChartStockOpenHighLowCloseCommand : InsertChartStockCommandBase {
		public InsertChartStockOpenHighLowCloseCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStockOpenHighLowClose; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockOpenHighLowClose; } }
		public override XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockOpenHighLowCloseDescription; } }
		public override string ImageName { get { return "CreateStockChartOpenHighLowClose"; } }
		/// <summary>
		/// Unlike InsertChartStockHighLowCloseCommand, this variant returns true for up/down bars;
		/// the high-low line flag is true in both stock classes.
		/// </summary>
		protected override bool ShowUpDownBars { get { return true; } }
		/// <summary>
		/// ShowHiLowLines is true in every stock command here, so only ShowUpDownBars varies
		/// between the two.
		/// </summary>
		protected override bool ShowHiLowLines { get { return true; } }
		#endregion
	}
	#endregion
}
