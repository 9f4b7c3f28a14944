// Namespaces 007 imports with using directives whose types it never names: each gets an empty marker so the using lines resolve.
namespace DevExpress.SyvoRia.Localization { static class NamespaceMarker { } }
namespace DevExpress.SyvoRia.Model.OfficeMath { static class NamespaceMarker { } }
namespace DevExpress.SyvoRia.Utils.Commands.Internal { static class NamespaceMarker { } }
