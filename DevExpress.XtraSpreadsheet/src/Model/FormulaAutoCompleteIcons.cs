/*
 * Loads 16x16 icons for autocomplete suggestion types from resources embedded in the executing
 * assembly. The static IsSvgAllowed flag picks the path: SVG files are rendered, PNG files are
 * decoded. Both paths map Function, Table and DefinedName to slots 0, 1 and 2 of parallel name
 * arrays. They then add a resource folder prefix and open the manifest resource stream. Nothing is
 * cached, so every call reads and builds a new image.
 */
namespace DevExpress.XtraSpreadsheet.Model
{
    #region using
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using DevExpress.Data.Utils;
    using DevExpress.Utils;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraSpreadsheet;
    using DevExpress.XtraSpreadsheet.Localization;
    #endregion
    public static class FormulaAutoCompleteIcons
    {
        /// <summary>
        /// Process-wide static switch shared by all callers; it defaults to false, so bitmaps are
        /// used until it is set.
        /// </summary>
        public static bool IsSvgAllowed { get; set; }
        private const string resourceSvgPath = "DevExpress.XtraSpreadsheet.Images.Svg.";
        private const string resourcePath = "DevExpress.XtraSpreadsheet.Images.";
        /// <summary>
        /// The order must match the switch indexes in GetSvgImage and the order of imageStrings.
        /// </summary>
        private static string[] svgImageStrings = new string[] { 
            "FormulaBarInsertFunction.svg", 
            "InsertTable.svg", 
            "DefineName.svg"};

        private static string[] imageStrings = new string[] {
            "FormulaBarInsertFunction_16x16.png", 
            "InsertTable_16x16.png",
            "DefineName_16x16.png" };

        /// <summary>
        /// The output size of the SVG render, matching the 16x16 PNG variants.
        /// </summary>
        static Size svgImageSize = new Size(16, 16);

        public static Image GetImage(AutoCompleteSuggestedObjectType type)
        {
            if (!IsSvgAllowed)
                return GetBitmapImage(type);
            else
                return GetSvgImage(type);
        }

        public static Image GetSvgImage(AutoCompleteSuggestedObjectType type)
        {
            string name;

            switch (type)
            {
                case AutoCompleteSuggestedObjectType.Function:
                    name = svgImageStrings[0];
                    break;
                case AutoCompleteSuggestedObjectType.Table:
                    name = svgImageStrings[1];
                    break;
                case AutoCompleteSuggestedObjectType.DefinedName:
                    name = svgImageStrings[2];
                    break;
                default:
                    name = string.Empty;
                    break;
            }

            // The resource name is the SVG folder prefix followed by the file name chosen above.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceSvgPath + name);
            SvgBitmap svg = SvgBitmap.FromStream(stream);
            return svg.Render(svgImageSize, null, DefaultBoolean.Default, DefaultBoolean.Default);
        }

        public static Image GetBitmapImage(AutoCompleteSuggestedObjectType type)
        {
            string name;

            switch (type)
            {
                case AutoCompleteSuggestedObjectType.Function:
                    name = imageStrings[0];
                    break;
                case AutoCompleteSuggestedObjectType.Table:
                    name = imageStrings[1];
                    break;
                case AutoCompleteSuggestedObjectType.DefinedName:
                    name = imageStrings[2];
                    break;
                default:
                    name = string.Empty;
                    break;
            }

            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath + name);
            // The decoded image is cast to Bitmap before it is returned as an Image.
            return ((Bitmap)ImageTool.ImageFromStream(stream));
        }
    }
}
