/*
 * Extends the data-guard provider contract with a lookup of a field's initial value, found by node
 * key and field name.
 */
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList.Internal {
    public interface ITreeListDataGuardInfoProvider : IDataGuardInfoProvider {
        object GetFieldInitialValue(string nodeKey, string fieldName);
    }
}
