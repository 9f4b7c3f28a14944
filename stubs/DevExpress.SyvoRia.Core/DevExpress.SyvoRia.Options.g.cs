// Stand-in for namespace DevExpress.SyvoRia.Options (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Options {
	public enum InnerBehavior {
		FreezePanes,
		Group,
		Copy,
		Worksheet,
		CreateNew,
		Column,
		Row,
		Encrypt,
		Selection,
		Print,
		MinZoomFactor,
		Zooming,
		Insert,
		Expand,
		ChangeSettings,
		Collapse,
		MoveActiveCellMode,
		Unhide,
		Delete,
	}
	public partial class UseTemplateSheetNames {
		public UseTemplateSheetNames() { }
	}
}
