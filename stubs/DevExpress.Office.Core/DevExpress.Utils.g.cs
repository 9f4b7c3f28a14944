// Stand-in for namespace DevExpress.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils {
	public static partial class ArrayHelper {
		public static void ForEach<T>(System.Collections.Generic.IEnumerable<T> items, System.Action<T> action) {
			foreach (T item in items)
				action(item);
		}
	}
	public partial class Algorithms {
		public Algorithms() { }
		public static int BinarySearch(object p0, object p1, int p2, int p3) { return default; }
		// List.BinarySearch over a list by a probe that compares itself with each item (positive: the item lies after the probe).
		public static int BinarySearch<T>(System.Collections.Generic.IList<T> list, System.IComparable<T> probe) {
			int lo = 0, hi = list.Count - 1;
			while (lo <= hi) {
				int mid = lo + (hi - lo) / 2;
				int order = probe.CompareTo(list[mid]);
				if (order == 0)
					return mid;
				if (order < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return ~lo;
		}
		public static dynamic BinarySearchReverseOrder<TArg>(object p0, object p1, int p2, int p3) { return default; }
		public static dynamic BinarySearchReverseOrder<TArg>(object p0, object p1) { return default; }
		public static int BinarySearchReverseOrder(object p0, object p1) { return default; }
	}
	public partial class Command {
		public virtual bool CanExecute() { return default; }
		public virtual void Execute() { }
		public Command() { }
	}
	public enum DXCollectionUniquenessProviderType {
		HashtableProvider,
	}
	public partial class DXColor {
		public DXColor() { }
		public static System.Drawing.Color Blend(object p0, object p1) { return default; }
		public static System.Drawing.Color FromArgb(int p0) { return default; }
		public static bool IsEmpty(System.Drawing.Color p0) { return default; }
		public static bool IsEmpty(object p0) { return default; }
		public static bool IsTransparentColor(System.Drawing.Color p0) { return default; }
		public static bool IsTransparentOrEmpty(System.Drawing.Color p0) { return default; }
		public static bool IsTransparentOrEmpty(object p0) { return default; }
		public static dynamic Black { get; set; }
		public static System.Drawing.Color Empty { get; set; }
		public static System.Drawing.Color Red { get; set; }
		public static dynamic Transparent { get; set; }
		public static dynamic White { get; set; }
	}
	public static partial class DXEncoding {
		// The ANSI code page the spreadsheet's CHAR and CODE work in (Windows-1252).
		public static System.Text.Encoding Default { get; } = System.Text.Encoding.GetEncoding(1252);
	}
	public partial class DXMarshal {
		public DXMarshal() { }
		public static int SizeOf(System.Type p0) { return default; }
	}
	public partial class EncryptionOptions {
		public EncryptionOptions() { }
	}
	public partial class EncryptionType {
		public EncryptionType() { }
	}
	public partial class GradientRectBrick : DevExpress.XtraPrinting.VisualBrick {
		public GradientRectBrick() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic GradientFillInfo { get; set; }
		public virtual bool NoClip { get; set; }
	}
	public partial class Guard {
		public Guard() { }
		public static void ArgumentIsInRange(int p0, int p1, int p2, string p3) { }
		public static void ArgumentIsNotNullOrEmpty(string p0, string p1) { }
		public static void ArgumentNonNegative(short p0, string p1) { }
		public static void ArgumentNonNegative(int p0, string p1) { }
		public static void ArgumentNonNegative(float p0, string p1) { }
		public static void ArgumentNotNull(object p0, string p1) { }
		public static void ArgumentPositive(int p0, string p1) { }
		public static void ArgumentPositive(object p0, string p1) { }
		public static void ArgumentPositive(float p0, string p1) { }
	}
	public partial class HashCodeHelper {
		public HashCodeHelper() { }
		public static int CalcHashCode(int[] p0) { return default; }
		public static int CalcHashCode32(int p0, int p1) { return default; }
		public static int Calculate(int p0, byte p1) { return default; }
		public static int CombineInt32List(int p0, System.Collections.Generic.List<int> p1) { return default; }
	}
	public partial interface IBatchUpdateable {
		dynamic ActualBorder { get; }
		dynamic Border { get; }
	}
	public partial interface IBatchUpdateHandler {
	}
	public enum RealTimeDataRefreshMode {
		ByTimer,
	}
	public partial class SafeXml {
		public SafeXml() { }
		public static dynamic CreateDocument(string p0, object p1) { return default; }
		public static dynamic CreateDocument(System.IO.MemoryStream p0, System.Xml.XmlResolver p1, System.Action<System.Xml.XmlReaderSettings> p2) { return default; }
	}
	public static partial class StringExtensions {
		public static int CompareInvariantCulture(this string p0, string p1) { return string.Compare(p0, p1, System.StringComparison.InvariantCulture); }
		public static int CompareInvariantCultureIgnoreCase(this string p0, string p1) { return string.Compare(p0, p1, System.StringComparison.InvariantCultureIgnoreCase); }
		public static bool StartsWithInvariantCultureIgnoreCase(this string p0, string p1) { return p0.StartsWith(p1, System.StringComparison.InvariantCultureIgnoreCase); }
		public static System.StringComparer ComparerInvariantCultureIgnoreCase { get { return System.StringComparer.InvariantCultureIgnoreCase; } }
	}
	public partial class SvgBitmap {
		public SvgBitmap() { }
		public static DevExpress.Utils.SvgBitmap FromStream(System.IO.Stream p0) { return default; }
		public virtual System.Drawing.Image Render(object p0, object p1, object p2, object p3) { return default; }
		public virtual System.Drawing.Image Render(System.Drawing.Size p0, object p1, object p2, object p3) { return default; }
	}
}
