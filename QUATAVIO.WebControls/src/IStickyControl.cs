/*
 * Declares a non-generic base contract exposing switches, configuration keys, a read-only session
 * key and the underlying WebControl. It also declares a generic contract that extends it with a
 * typed default, a value getter and an apply method for T.
 */
using System.Diagnostics.CodeAnalysis;
using System.Web.UI.WebControls;
using Renvivik.Interface;
// ReSharper disable UnusedMemberInSuper.Global
namespace QUATAVIO.WebControls
{
    public interface IStickyControlBase
    {
        bool StickyFlag { get; set; }
        bool StickyEnableAjax { get; set; }
        bool StickyHandleSaveManually { get; set; }
        string StickyConfigKey { get; set; }
        string OverrideStickyConfigKey { get; set; }
        string StickySessionKey { get; }
        WebControl Control { get; }
    }

    public interface IStickyControl<T> : IStickyControlBase
    {
        void ApplyStickyConfigKey(T aValue);
        T StickyDefaultValue { get; set; }
        T GetStickyControlValue();
    }
}
