namespace DevExpress.SyvoRia.Model.CopyOperation {
	public class RangeAutoFillOperation {
	}
}
