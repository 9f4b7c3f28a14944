/*
 * Supplies the icon for a linked or unlinked document custom property, loaded from resources
 * embedded in the executing assembly. GetImage picks the SVG or the PNG variant from the static
 * IsSvgAllowed flag, which every caller shares. The SVG variant is rendered to a raster image at
 * the current high-DPI scale factor.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
namespace DevExpress.XtraSpreadsheet {
	public static class DocumentCustomPropertyImages {
		const string resourceSvgPath = "DevExpress.XtraSpreadsheet.Images.Svg.";
		const string linkedSvgImage = "LinkDefinedName.svg";
		const string unlinkedSvgImage = "UnlinkDefinedName.svg";
		const string resourcePath = "DevExpress.XtraSpreadsheet.Images.";
		const string linkedImage = "LinkDefinedName_16x16.png";
		const string unlinkedImage = "UnlinkDefinedName_16x16.png";
		/// <summary>
		/// Defaults to false, so GetImage returns the PNG variant until this is set.
		/// </summary>
		public static bool IsSvgAllowed { get; set; }
		public static Image GetImage(bool isLinked) {
			if (!IsSvgAllowed)
				return GetBitmapImage(isLinked);
			return GetSvgImage(isLinked);
		}
		public static Image GetSvgImage(bool isLinked) {
			string name = isLinked ? linkedSvgImage : unlinkedSvgImage;
			// The manifest resource name is the namespace-style prefix followed by the file name,
			// so both constants must match the embedded resource name exactly.
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceSvgPath + name);
			SvgBitmap svgImage = SvgBitmap.FromStream(stream);
			// The scale factor from HighDpiUnitCalculator sizes the rendered bitmap for the
			// current display DPI.
			return svgImage.Render(null, HighDpiUnitCalculator.GetScaleFactor(), DefaultBoolean.Default, DefaultBoolean.Default);
		}
		public static Image GetBitmapImage(bool isLinked) {
			string name = isLinked ? linkedImage : unlinkedImage;
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath + name);
			return (Bitmap)ImageTool.ImageFromStream(stream);
		}
	}
}
