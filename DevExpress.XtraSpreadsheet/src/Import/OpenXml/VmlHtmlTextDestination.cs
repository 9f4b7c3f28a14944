/*
 * Reads the HTML-like text content of a VML text box into a Model.VmlTextBox. The content
 * destination stores the raw style attribute and, on a font child, pushes a font destination that
 * shares the same text box. The font destination reads color, size and face once, sets a flag on
 * the box for each b, i, u, s, sup or sub child, and appends normalized text nodes. Handlers find
 * their instance through the importer's top destination, so they work only while that destination
 * is the current one.
 */
using System;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class VmlTextBoxHtmlContentDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("font", OnFont);
			return result;
		}
		/// <summary>
		/// Casts the importer's current destination, which is this instance while one of this
		/// class's handlers is running.
		/// </summary>
		static VmlTextBoxHtmlContentDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlTextBoxHtmlContentDestination)importer.PeekDestination();
		}
		readonly Model.VmlTextBox textBox;
		public VmlTextBoxHtmlContentDestination(SpreadsheetMLBaseImporter importer, Model.VmlTextBox textBox)
			: base(importer) {
			this.textBox = textBox;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(System.Xml.XmlReader reader) {
			// The style is kept as the raw attribute string and is not parsed here.
			textBox.TextStyle = Importer.ReadAttribute(reader, "style");
		}
		static Destination OnFont(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			// Marks the box as carrying font settings before the font destination fills them in.
			textBox.HasFont = true;
			return new VmlTextBoxFontDestination(importer, textBox);
		}
	}
	#region VmlTextBoxFontDestination
	public class VmlTextBoxFontDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("b", OnBold);
			result.Add("i", OnItalic);
			result.Add("u", OnUnderline);
			result.Add("s", OnStrikeThrough);
			result.Add("sup", OnSuperscript);
			result.Add("sub", OnSubscript);
			result.Add("br", OnNewParagraph);
			return result;
		}
		static VmlTextBoxFontDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (VmlTextBoxFontDestination)importer.PeekDestination();
		}
		readonly Model.VmlTextBox textBox;
		/// <summary>
		/// processed limits attribute reading to the first open; newParagraph is set by a br
		/// handler and consumed by the next text node.
		/// </summary>
		bool processed = false, newParagraph = false;
		public VmlTextBoxFontDestination(SpreadsheetMLBaseImporter importer, Model.VmlTextBox textBox)
			: base(importer) {
			this.textBox = textBox;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		public override void ProcessElementOpen(System.Xml.XmlReader reader) {
			// The style handlers return this same instance, so this may run again for their
			// elements; the flag keeps their missing attributes from overwriting the values
			// already read from the font element.
			if (processed)
				return;
			string color = Importer.ReadAttribute(reader, "color");
			int paletteIndex;
			// A numeric color is a palette index, so "8" gives Palette[8]; any other value is
			// parsed as a VML color, with black as the fallback.
			if (Int32.TryParse(color, out paletteIndex))
				textBox.FontColor = Importer.DocumentModel.StyleSheet.Palette[paletteIndex];
			else textBox.FontColor = Importer.ParseVmlSTColor(color, DevExpress.Utils.DXColor.Black);
			// The size is divided by 20, so a size of 220 gives 11; a missing size gives 0.
			textBox.FontSize = Importer.GetWpSTFloatValue(reader, "size", 0) / 20f;
			textBox.FontFace = Importer.ReadAttribute(reader, "face");
			processed = true;
		}
		public override bool ProcessText(System.Xml.XmlReader reader) {
			string text = reader.Value;
			// After a br, only the next text node is preceded by a line break; the flag is then
			// cleared.
			if (newParagraph) {
				textBox.Text += "\r\n";
				newParagraph = false;
			}
			textBox.Text += NormalizeText(text);
			return true;
		}
		static Destination OnBold(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontBold = true;
			// Returning this instance keeps text inside b attached to the same text box and flags.
			return GetThis(importer);
		}
		static Destination OnItalic(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontItalic = true;
			return GetThis(importer);
		}
		static Destination OnUnderline(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontUnderline = true;
			return GetThis(importer);
		}
		static Destination OnStrikeThrough(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontStrikethrough = true;
			return GetThis(importer);
		}
		static Destination OnSuperscript(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontSuperscript = true;
			return GetThis(importer);
		}
		static Destination OnSubscript(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			Model.VmlTextBox textBox = GetThis(importer).textBox;
			textBox.FontSubscript = true;
			return GetThis(importer);
		}
		static Destination OnNewParagraph(SpreadsheetMLBaseImporter importer, System.Xml.XmlReader reader) {
			VmlTextBoxFontDestination textBoxFontDestination = GetThis(importer);
			textBoxFontDestination.newParagraph = true;
			return textBoxFontDestination;
		}
		static string NormalizeText(string source) {
			// Splits on line feeds, drops empty pieces, trims each piece and joins them with
			// single spaces, so "  Hello\n   world  " becomes "Hello world".
			string[] groups = source.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < groups.Length; i++)
				groups[i] = groups[i].Trim();
			return string.Join(" ", groups);
		}
	}
	#endregion
}
