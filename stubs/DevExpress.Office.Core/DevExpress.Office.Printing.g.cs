// Stand-in for namespace DevExpress.Office.Printing (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Printing {
	public partial class OfficeImageBrick {
		public OfficeImageBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual bool DisposeImage { get; set; }
		public virtual System.Drawing.Image Image { get; set; }
		public virtual dynamic SizeMode { get; set; }
	}
	public partial class OfficeRectBrick {
		public OfficeRectBrick() { }
		public virtual System.Drawing.Color BackColor { get; set; }
		public virtual dynamic BorderColor { get; set; }
		public virtual dynamic BorderDashStyle { get; set; }
		public virtual dynamic BorderStyle { get; set; }
		public virtual dynamic BorderWidth { get; set; }
		public virtual bool NoClip { get; set; }
		public virtual dynamic Sides { get; set; }
	}
}
