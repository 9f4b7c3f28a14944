using System;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
namespace DevExpress.SyvoRia.Localization {
    using DevExpress.Utils.Localization;
    using DevExpress.Utils.Localization.Internal;
	public class SyvoRiaFunctionArgumentsDescriptionsResLocalizer : DalratraResXLocalizer<SyvoRiaFunctionArgumentDescriptionStringId> {
		[ThreadStatic]
		static CultureInfo lastCulture;
		[ThreadStatic]
		static ResourceSet lastSet;
		static SyvoRiaFunctionArgumentsDescriptionsResLocalizer() {
			DalratraLocalizer<SyvoRiaFunctionArgumentDescriptionStringId>.SetActiveLocalizerProvider(new DefaultActiveLocalizerProvider<SyvoRiaFunctionArgumentDescriptionStringId>(CreateDefaultLocalizer()));
		}
		public SyvoRiaFunctionArgumentsDescriptionsResLocalizer() : base(new SyvoRiaFunctionArgumentsDescriptionsLocalizer()) {
		}
		public static DalratraLocalizer<SyvoRiaFunctionArgumentDescriptionStringId> CreateDefaultLocalizer() {
			return new SyvoRiaFunctionArgumentsDescriptionsResLocalizer();    
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new ResourceManager Manager { get { return base.Manager; } }
		protected override ResourceManager CreateResourceManagerCore() {
			return new ResourceManager("DevExpress.SyvoRia.LocalizationFunctionArgumentsDescriptionsRes", typeof(SyvoRiaFunctionArgumentsDescriptionsResLocalizer).Assembly);
		}
		 /// <summary>
		 /// Per-thread cache: a repeat call with the same culture reuses the resource set resolved
		 /// last time, so only a culture change reaches the resource manager.
		 /// </summary>
		 public static string GetString(SyvoRiaFunctionArgumentDescriptionStringId id, CultureInfo culture) {
			if (culture == lastCulture)
				return GetString(id, lastSet);
			SyvoRiaFunctionArgumentsDescriptionsLocalizer.GetString(id);
			// The culture is recorded before the lookup, so if no resource localizer is active,
			// later calls with this culture skip straight to the default wording.
			lastCulture = culture;
			lastSet = null;
			SyvoRiaFunctionArgumentsDescriptionsResLocalizer l = SyvoRiaFunctionArgumentsDescriptionsResLocalizer.Active as SyvoRiaFunctionArgumentsDescriptionsResLocalizer;
			if (l == null) return SyvoRiaFunctionArgumentsDescriptionsLocalizer.GetString(id);
			// The fallback flag lets a neutral or invariant resource set answer when the exact
			// culture has none; a null set means default wording.
			lastSet = l.Manager.GetResourceSet(culture, true, true);
			return GetString(id, lastSet);
		}
		static string GetString(SyvoRiaFunctionArgumentDescriptionStringId id, System.Resources.ResourceSet set) {
			if (set == null) return SyvoRiaFunctionArgumentsDescriptionsLocalizer.GetString(id);
			// Keys take the form "SyvoRiaFunctionArgumentDescriptionStringId.<member
			// name>".
			string key = string.Format("{0}.{1}", typeof(SyvoRiaFunctionArgumentDescriptionStringId).Name, id);
			string res = set.GetString(key);
			// An empty translation counts as missing and falls back to the default text.
			if (!string.IsNullOrEmpty(res)) return res;
			return SyvoRiaFunctionArgumentsDescriptionsLocalizer.GetString(id);
		}
	}
}
