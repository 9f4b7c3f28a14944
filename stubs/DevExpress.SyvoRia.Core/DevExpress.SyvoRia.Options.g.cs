// Stand-in for namespace DevExpress.SyvoRia.Options (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Options {
	public partial class InnerBehavior : DevExpress.SyvoRia.DocumentCapability {
		public InnerBehavior() { }
		public static explicit operator DevExpress.SyvoRia.Options.InnerBehavior(int p0) { return default; }
		public static implicit operator DevExpress.SyvoRia.DocumentCapability(DevExpress.SyvoRia.Options.InnerBehavior p0) { return default; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior ChangeSettings { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Collapse { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Column { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Copy { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior CreateNew { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Delete { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Encrypt { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Expand { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior FreezePanes { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Group { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Insert { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior MinZoomFactor { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior MoveActiveCellMode { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Print { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Row { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Selection { get; set; }
		public virtual DevExpress.SyvoRia.Options.InnerBehavior Unhide { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Worksheet { get; set; }
		public static DevExpress.SyvoRia.Options.InnerBehavior Zooming { get; set; }
	}
	public partial class UseTemplateSheetNames {
		public UseTemplateSheetNames() { }
	}
}
