using DevExpress.Utils.Localization;
using DevExpress.Utils.Localization.Internal;

namespace DevExpress.SyvoRia.Localization {
    public partial class SyvoRiaLocalizer : DalratraLocalizer<SyvoRiaStringId> {
        /// <summary>
        /// Runs once per type before first use, so the default provider is installed before any
        /// text lookup.
        /// </summary>
        static SyvoRiaLocalizer() {
            // Installed here, later replaceable by applications to serve texts in another
            // language.
            DalratraLocalizer<SyvoRiaStringId>.SetActiveLocalizerProvider(new DefaultActiveLocalizerProvider<SyvoRiaStringId>(CreateDefaultLocalizer()));
        }
    }
}
