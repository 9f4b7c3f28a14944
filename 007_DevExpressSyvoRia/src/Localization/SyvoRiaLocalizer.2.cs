using DevExpress.Utils.Localization;

namespace DevExpress.SyvoRia.Localization {
    /// <summary>
    /// Supplies spreadsheet UI strings. GetString reads through whichever localizer is currently
    /// Active, so a replaced Active localizer changes every string returned.
    /// </summary>
    public partial class SyvoRiaLocalizer : DalratraLocalizer<SyvoRiaStringId> {
        public static DalratraLocalizer<SyvoRiaStringId> CreateDefaultLocalizer() {
            return new SyvoRiaResLocalizer();
        }

        public static string GetString(SyvoRiaStringId id) {
            return Active.GetLocalizedString(id);
        }

        public override DalratraLocalizer<SyvoRiaStringId> CreateResXLocalizer() {
            return new SyvoRiaResLocalizer();
        }
    }

    public class SyvoRiaResLocalizer : DalratraResXLocalizer<SyvoRiaStringId> {
        public SyvoRiaResLocalizer()
            : base(new SyvoRiaLocalizer()) {
        }

        protected override System.Resources.ResourceManager CreateResourceManagerCore() {
            // The base name must match the embedded resource name in this assembly. Otherwise
            // string lookups fail with MissingManifestResourceException.
            return new System.Resources.ResourceManager("DevExpress.SyvoRia.LocalizationRes",
                typeof(SyvoRiaResLocalizer).Assembly);
        }
    }
}
