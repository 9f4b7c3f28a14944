// Stand-in for DevExpress.Web (outside code that can't be had): the DevExpress.Utils members its callers use
// (DefaultBoolean, the licence provider base, design/drawing/serializing namespaces).
using System;
using System.ComponentModel;

namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
	public static class DefaultBooleanUtils {
		public static bool ToBoolean(DefaultBoolean value, bool defaultValue) {
			return value == DefaultBoolean.Default ? defaultValue : value == DefaultBoolean.True;
		}
	}
}
namespace DevExpress.Utils.About {
	public enum ProductKind { Default, DevExpressWebForms_ASPxTreeList, DevExpressWebForms_ASPxGridView }
	/// <summary>Licence provider stand-in: there is no licence to be had, so every request is refused.</summary>
	public abstract class DXLicenseProvider : LicenseProvider {
		protected abstract ProductKind Kind { get; }
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			if(allowExceptions)
				throw new LicenseException(type, instance, "No DevExpress licence is available (" + Kind + ").");
			return null;
		}
	}
}
namespace DevExpress.Utils.Design { internal static class NamespaceHolder { } }
namespace DevExpress.Utils.Drawing { internal static class NamespaceHolder { } }
namespace DevExpress.Utils.Serializing { internal static class NamespaceHolder { } }
namespace DevExpress.Utils.Text { internal static class NamespaceHolder { } }
namespace DevExpress.Utils.Zip { internal static class NamespaceHolder { } }
namespace DevExpress.Services { internal static class NamespaceHolder { } }
namespace DevExpress.Printing.ExportHelpers { internal static class NamespaceHolder { } }
namespace DevExpress.Web.Internal.XmlProcessor { internal static class NamespaceHolder { } }
namespace DevExpress.Web.Resources { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Async { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Async.Helpers { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Selection { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Helpers { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Utils { internal static class NamespaceHolder { } }
namespace DevExpress.Data.Filtering.Helpers { internal static class NamespaceHolder { } }
