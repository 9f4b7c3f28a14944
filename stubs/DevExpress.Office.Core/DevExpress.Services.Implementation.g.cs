// Stand-in for namespace DevExpress.Services.Implementation (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Services.Implementation {
	public partial class OfficeThemePreset {
		public OfficeThemePreset() { }
		public static dynamic Office2007 { get; set; }
	}
}
