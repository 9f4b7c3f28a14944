/*
 * Holds header and footer images keyed by HeaderFooterType, with a lookup by that type.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Zip;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Forms {
	public interface IHFPictureOwner {
		void Add(OfficeImage image, HeaderFooterType type);
		bool ContainsKey(HeaderFooterType type);
	}
}
