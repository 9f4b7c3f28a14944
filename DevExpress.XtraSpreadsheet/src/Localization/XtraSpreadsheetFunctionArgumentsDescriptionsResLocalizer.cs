/*
 * Supplies localized descriptions of spreadsheet function arguments from embedded resources,
 * falling back to the built-in localizer's text. The static constructor registers a provider built
 * around a new instance of this class as the active localizer. The static GetString keeps, per
 * thread, the last culture and its resource set, and reuses them while the same culture is
 * requested.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
namespace DevExpress.XtraSpreadsheet.Localization {
    using DevExpress.Utils.Localization;
    using DevExpress.Utils.Localization.Internal;
	public class XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer : XtraResXLocalizer<XtraSpreadsheetFunctionArgumentDescriptionStringId> {
		/// <summary>
		/// ThreadStatic gives each thread its own culture/set pair, starting as null, so the cache
		/// needs no locking.
		/// </summary>
		[ThreadStatic]
		static CultureInfo lastCulture;
		[ThreadStatic]
		static ResourceSet lastSet;
		static XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer() {
			XtraLocalizer<XtraSpreadsheetFunctionArgumentDescriptionStringId>.SetActiveLocalizerProvider(new DefaultActiveLocalizerProvider<XtraSpreadsheetFunctionArgumentDescriptionStringId>(CreateDefaultLocalizer()));
		}
		public XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer() : base(new XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer()) {
		}
		public static XtraLocalizer<XtraSpreadsheetFunctionArgumentDescriptionStringId> CreateDefaultLocalizer() {
			return new XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer();    
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new ResourceManager Manager { get { return base.Manager; } }
		protected override ResourceManager CreateResourceManagerCore() {
			return new ResourceManager("DevExpress.XtraSpreadsheet.LocalizationFunctionArgumentsDescriptionsRes", typeof(XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer).Assembly);
		}
		 /// <summary>
		 /// A null culture matches the initial null lastCulture, so a thread's first call with null
		 /// returns the built-in text.
		 /// </summary>
		 public static string GetString(XtraSpreadsheetFunctionArgumentDescriptionStringId id, CultureInfo culture) {
			if (culture == lastCulture)
				return GetString(id, lastSet);
			XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer.GetString(id);
			lastCulture = culture;
			// Clearing lastSet first means that, when the active localizer is another type, later
			// calls with this culture use the fallback.
			lastSet = null;
			XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer l = XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer.Active as XtraSpreadsheetFunctionArgumentsDescriptionsResLocalizer;
			if (l == null) return XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer.GetString(id);
			// Looks in parent cultures too; a null set leads to the built-in text.
			lastSet = l.Manager.GetResourceSet(culture, true, true);
			return GetString(id, lastSet);
		}
		static string GetString(XtraSpreadsheetFunctionArgumentDescriptionStringId id, System.Resources.ResourceSet set) {
			if (set == null) return XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer.GetString(id);
			// For a member named Abc, the key is
			// "XtraSpreadsheetFunctionArgumentDescriptionStringId.Abc".
			string key = string.Format("{0}.{1}", typeof(XtraSpreadsheetFunctionArgumentDescriptionStringId).Name, id);
			string res = set.GetString(key);
			// A missing or empty resource value falls back to the built-in text.
			if (!string.IsNullOrEmpty(res)) return res;
			return XtraSpreadsheetFunctionArgumentsDescriptionsLocalizer.GetString(id);
		}
	}
}
