/*
 * Four form tabs numbered implicitly 0 to 3 in declaration order.
 */
namespace Renvivik.Model.OnlineEditor
{
    public enum FormTab
    {
        TemplateTab,
        RecentTab,
        MyFormsTab,
        AllFormsTab,
    }
}
