// Stand-in for namespace DevExpress.XtraPrinting.Native (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.Native {
	public partial class FontMetrics {
		public FontMetrics() { }
		public FontMetrics(System.Drawing.Font p0, System.Drawing.GraphicsUnit p1) { }
		public virtual float CalculateHeight(int p0) { return default; }
	}
	public partial class GraphicsModifier {
		public GraphicsModifier() { }
	}
	public partial class Measurer {
		public Measurer() { }
	}
	public partial class TextFormatter {
		public TextFormatter() { }
		public static float CalculateHeightOfLines(System.Drawing.Font p0, int p1, System.Drawing.GraphicsUnit p2) { return default; }
	}
	public partial class Word {
		public Word() { }
		public Word(string p0) { }
		public Word(string p0, int p1) { }
		public Word(object p0, int p1) { }
		public Word(object p0, object p1) { }
		public virtual void DecrementLeadSpaceCount() { }
		public virtual void IncrementLeadSpaceCount() { }
		public virtual int LeadSpaceCount { get; set; }
		public virtual string Text { get; set; }
		public virtual dynamic TextWithSpaces { get; set; }
	}
}
