/*
 * Flags that combine with bitwise OR; Empty is 0, and FocusedNode | Selection gives 5.
 */
using System;

namespace DevExpress.Web.ASPxTreeList.Internal {
    [Flags]
    public enum TreeListPendingChange {
        Empty = 0,
        FocusedNode = 1,
        Selection = 4
    }
}
