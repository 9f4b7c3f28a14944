/*
 * Reads comment author names and comment run text from SpreadsheetML. Each author element
 * registers its name once in the document model's author list and maps its own position to that
 * list's index. Run text is decoded and stored in the given run.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region CommentAuthorDestination
	public class CommentAuthorDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly int index;
		bool hasValue;
		/// <summary>
		/// The index is the author element's position in the file, which becomes the key in the
		/// importer's CommentAuthorIds map.
		/// </summary>
		public CommentAuthorDestination(SpreadsheetMLBaseImporter importer, int index)
			: base(importer) {
			this.index = index;
		}		 
		public override bool ProcessText(System.Xml.XmlReader reader) {
			AddAuthor(reader.Value);
			return base.ProcessText(reader);
		}
		/// <summary>
		/// Covers an author element that produced no text node: the author is still registered,
		/// using the reader's value at close, so the position keeps a mapping.
		/// </summary>
		public override void ProcessElementClose(System.Xml.XmlReader reader) {
			if (!hasValue)
				AddAuthor(reader.Value);
			base.ProcessElementClose(reader);
		}
		void AddAuthor(string name) {
			// AddIfNotPresent reuses an existing entry, so two elements with the same name both
			// map to one model index.
			int index = Importer.DocumentModel.CommentAuthors.AddIfNotPresent(name);
			(Importer as OpenXmlImporter).CommentAuthorIds.Add(this.index, index);
			hasValue = true;
		}
	}
	#endregion
	#region CommentRunTextDestination
	public class CommentRunTextDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		CommentRun commentRun;
		public CommentRunTextDestination(SpreadsheetMLBaseImporter importer, CommentRun commentRun)
			: base(importer) {
			DevExpress.Utils.Guard.ArgumentNotNull(commentRun, "CommentRun");
			this.commentRun = commentRun;
		}
		public override bool ProcessText(System.Xml.XmlReader reader) {
			string text = reader.Value;
			// Null or empty text leaves the run's Text unchanged; other text has its escape
			// sequences decoded first.
			if (!string.IsNullOrEmpty(text)) {
				text = Utils.EscapedStringHelper.DecodeString(text);
				commentRun.Text = text;
			}
			return true;
		}
	}
	#endregion
}
