// Stand-in for namespace DevExpress.Office.Services (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Services {
	public enum LogCategory {
		Debug, Info, Warning
	}
}
