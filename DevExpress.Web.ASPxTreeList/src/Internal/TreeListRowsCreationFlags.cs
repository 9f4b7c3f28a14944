/*
 * Combinable row-creation flags; IgnorePaging | ExpandAll gives 3, and Empty (0) sets neither.
 */
using System;

namespace DevExpress.Web.ASPxTreeList.Internal {
    [Flags]
    public enum TreeListRowsCreationFlags {
        Empty = 0,
        IgnorePaging = 0x0001,
        ExpandAll = 0x0002
    }
}
