// Stand-in for DevExpress.Pdf.Core (outside code that can't be had): font parameters for GDI font registration, the
// substitute-font lookup and the Type 1 font file writer DevExpress.Pdf.Drawing's registrators call. Plain stand-ins: the lookup answers
// with the PDF font's own family (or Arial when the caller's filter rejects it); no Type 1 conversion is done.
using System;
using System.IO;

namespace DevExpress.Pdf.Native {
	/// <summary>
	/// LOGFONT lfPitchAndFamily bits (wingdi.h).
	/// </summary>
	[Flags]
	public enum FontPitchAndFamily : byte {
		DefaultPitch = 0, FixedPitch = 1, VariablePitch = 2,
		FamilyDontCare = 0x00, FamilyRoman = 0x10, FamilySwiss = 0x20, FamilyModern = 0x30, FamilyScript = 0x40, FamilyDecorative = 0x50
	}
	public class PdfFontParameters {
		public string Name { get; }
		public int Weight { get; }
		public bool IsItalic { get; }
		public FontPitchAndFamily PitchAndFamily { get; }
		public PdfFontParameters(string name, int weight, bool isItalic, FontPitchAndFamily pitchAndFamily) {
			Name = name;
			Weight = weight;
			IsItalic = isItalic;
			PitchAndFamily = pitchAndFamily;
		}
	}
	/// <summary>
	/// What a registrator hands to GDI: a face by name, weight, style and pitch, optionally with the font's own data.
	/// </summary>
	public class PdfFontRegistrationData {
		public string Name { get; }
		public int Weight { get; }
		public bool IsItalic { get; }
		public FontPitchAndFamily PitchAndFamily { get; }
		public bool IsSymbolic { get; }
		public byte[] FontData { get; }
		public PdfFontRegistrationData(string name, int weight, bool isItalic, FontPitchAndFamily pitchAndFamily, bool isSymbolic, byte[] fontData) {
			Name = name;
			Weight = weight;
			IsItalic = isItalic;
			PitchAndFamily = pitchAndFamily;
			IsSymbolic = isSymbolic;
			FontData = fontData;
		}
	}
	public static class PdfGDIFontSubstitutionHelper {
		const string defaultSubstituteFontName = "Arial";
		/// <summary>
		/// The family is the base font name without a subset prefix ("ABCDEF+") or style suffix (",Bold", "-Italic").
		/// isFamilyAllowed gets the lower-case family; when it refuses, Arial stands in.
		/// </summary>
		public static PdfFontParameters GetSubstituteFontParameters(PdfFont font, Func<string, bool> isFamilyAllowed = null) {
			string name = font.BaseFont ?? string.Empty;
			int plus = name.IndexOf('+');
			if(plus == 6)
				name = name.Substring(plus + 1);
			int styleSeparator = name.IndexOfAny(new[] { ',', '-' });
			if(styleSeparator > 0)
				name = name.Substring(0, styleSeparator);
			if(name.Length == 0 || (isFamilyAllowed != null && !isFamilyAllowed(name.ToLowerInvariant())))
				name = defaultSubstituteFontName;
			return new PdfFontParameters(name, font.Weight, font.IsItalic, FontPitchAndFamily.VariablePitch | FontPitchAndFamily.FamilySwiss);
		}
	}
	/// <summary>
	/// Plain stand-in for the Type 1 to PFM/PFB converter (not shipped): writes empty files and returns the family name.
	/// </summary>
	public static class PdfType1FontFileCreator {
		public static string CreateType1FontFiles(PdfFont font, PdfType1FontProgramFacade fontProgram, string pfmFileName, string pfbFileName) {
			File.WriteAllBytes(pfmFileName, new byte[0]);
			File.WriteAllBytes(pfbFileName, new byte[0]);
			return PdfGDIFontSubstitutionHelper.GetSubstituteFontParameters(font).Name;
		}
	}
}
