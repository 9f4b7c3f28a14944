// Stand-in for namespace DevExpress.SyvoRia.Model (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model {
	public partial class CellErrorFactory {
		public CellErrorFactory() { }
		public static dynamic GetErrorName(DevExpress.SyvoRia.Model.ICellError p0, DevExpress.SyvoRia.Model.NumberFormatContext p1) { return default; }
		public static dynamic GetErrorName(DevExpress.SyvoRia.Model.ICellError p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1) { return default; }
	}
	public partial class CellRangeBase {
		public CellRangeBase() { }
	}
	public partial class ComplexNumberFormat {
		public ComplexNumberFormat() { }
		public virtual DevExpress.SyvoRia.Model.NumberFormatting.SimpleNumberFormat this[int p0] { get { return default; } set { } }
		public virtual int Count { get; set; }
	}
	public partial class DocumentModel {
		public DocumentModel() { }
		public virtual DevExpress.SyvoRia.Model.WorkbookDataContext DataContext { get; set; }
	}
	public partial class Exceptions {
		public Exceptions() { }
		public static void ThrowInternalException() { }
	}
	public partial class FunctionAnnuityBase {
	}
	public partial class FunctionNormDist {
	}
	public enum FunctionParameterOption {
		NonRequired,
		DoNotDereferenceEmptyValueAsZero,
		RequiredUnlimited,
	}
	public partial class HashCodeCalculator {
		public HashCodeCalculator() { }
		public static int CalcHashCode32(int p0, int p1) { return default; }
		public static int CalcHashCode32(int p0, char p1) { return default; }
		public static int CalcHashCode32(int p0, object p1, int p2) { return default; }
		public static dynamic CalcHashCode32(int p0, int p1, int p2, int p3, int p4) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2, object p3) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2, int p3) { return default; }
	}
	public partial interface INumberFormat {
	}
	public partial interface INumberFormatElement {
		void AppendFormat(System.Text.StringBuilder p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1);
		DevExpress.SyvoRia.Model.INumberFormatElement Clone();
		void Format(DevExpress.SyvoRia.Model.VariantValue p0, DevExpress.SyvoRia.Model.NumberFormatContext p1, DevExpress.SyvoRia.Model.NumberFormatResult p2);
		void FormatEmpty(DevExpress.SyvoRia.Model.NumberFormatContext p0, DevExpress.SyvoRia.Model.NumberFormatResult p1);
		DevExpress.SyvoRia.Model.NumberFormatDesignator Designator { get; }
		bool IsDigit { get; }
	}
	public partial interface INumberFormatStringMeasurer {
		int MeasureStringWidth(string p0);
		int MaxDigitWidth { get; }
	}
	public partial class MonthGenitiveNamesProvider {
		public MonthGenitiveNamesProvider() { }
		public static dynamic Instance { get; set; }
	}
	public enum NumberFormatCalendar {
		GregorianLocalized,
	}
	public partial class NumberFormatContext {
		public virtual dynamic MonthNames { get; set; }
	}
	public enum NumberFormatType {
		General,
		DateTime,
		Numeric,
		Text,
	}
	public enum NumeralSystem {
	}
	public enum OperandDataType {
		Value,
	}
	public partial class SharedStringTable {
		public SharedStringTable() { }
	}
	public partial class WorkbookDataContext {
		public virtual bool ImportExportMode { get; set; }
		public virtual dynamic Workbook { get; set; }
	}
	public partial class WorksheetFunctionBase {
	}
	public partial class WorksheetFunctionSingleDoubleArgumentBase {
	}
}
