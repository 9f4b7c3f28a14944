// Stand-in for namespace DevExpress.Office.Localization (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Localization {
	public partial class OfficeStringId {
		public OfficeStringId() { }
		public static DevExpress.Office.Localization.OfficeStringId Format_FontStrikeoutCaption { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Format_FontStrikeoutDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Format_FontUnderlineCaption { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Format_FontUnderlineDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Menu_EncryptFileCommand { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Menu_EncryptFileDescriptionCommand { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FileNew { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FileNewDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatDecreaseFontSize { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatDecreaseFontSizeDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontBold { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontBoldDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontColor { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontColorDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontItalic { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontItalicDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontName { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontNameDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontSize { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_FormatFontSizeDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_ModifyZoomIn { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_ModifyZoomInDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_ModifyZoomOut { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_ModifyZoomOutDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageMarginsNarrow { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageMarginsNarrowDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageMarginsWide { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageMarginsWideDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientation { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientationDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientationLandscape { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientationLandscapeDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientationPortrait { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId MenuCmd_PageOrientationPortraitDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeBringToFrontMenuItemCaption { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeBringToFrontMenuItemDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeSendBackwardMenuItemCaption { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeSendBackwardMenuItemDescription { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeSendToBackMenuItemCaption { get; set; }
		public static DevExpress.Office.Localization.OfficeStringId Ribbon_MenuCmd_ArrangeSendToBackMenuItemDescription { get; set; }
	}
}
