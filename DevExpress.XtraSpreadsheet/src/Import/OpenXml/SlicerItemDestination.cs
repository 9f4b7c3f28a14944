/*
 * Handles one slicer reference in a slicer list by reading its relationship id from the relations
 * namespace and having the OpenXML importer load the part it names.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml
{
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class SlicerItemDestination : LeafElementDestination<SpreadsheetMLBaseImporter>
    {
        public SlicerItemDestination(SpreadsheetMLBaseImporter importer) : base(importer)
        {
        }

        public override void ProcessElementOpen(XmlReader reader)
        {
            string relationId = reader.GetAttribute("id", this.Importer.RelationsNamespace);
            // A missing or empty id is reported through ThrowInvalidFile instead of being passed
            // on.
            if (string.IsNullOrEmpty(relationId))
            {
                this.Importer.ThrowInvalidFile();
            }
            this.Importer.ImportSlicerRelations(relationId);
        }

        /// <summary>
        /// Narrows the importer for RelationsNamespace and ImportSlicerRelations; the cast throws
        /// if another importer type is used.
        /// </summary>
        internal OpenXmlImporter Importer =>
            (OpenXmlImporter) base.Importer;
    }
}
