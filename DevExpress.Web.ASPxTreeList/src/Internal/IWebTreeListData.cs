/*
 * Contract for a tree list's per-node view state, with nodes addressed by string keys. It covers
 * focus, selection, expansion, check state, paging to a node and editing values, plus registering
 * used field names and types. Filter mode and applied-filter status are exposed as read-only
 * properties.
 */
using System;
using DevExpress.Data;

namespace DevExpress.Web.ASPxTreeList.Internal {
    public interface IWebTreeListData {
        string FocusedNodeKey { get; set; }
        bool IsFilterApplied { get; }
        bool IsNodeSelected(string key);
        /// <summary>
        /// filterAware is optional, and it is false whenever the caller omits it.
        /// </summary>
        void SetNodeSelected(string key, bool value, bool filterAware = false);
        bool IsNodeExpanded(string key);
        void SetNodeExpanded(string key, bool value);
        CheckState GetNodeCheckState(string key, bool filterAware = false);
        void RegisterUsedFieldName(string fieldName);
        void RegisterFieldType(string name, Type type);
        void PageToNode(string key);
        string EditingKey { get; }
        object GetEditingValue(string fieldName, object defaultValue);
        void ResetVisibleData();
        TreeListFilterMode FilterMode { get; }
        /// <summary>
        /// Follows the Try pattern: the bool result tells whether a value was found, and the value
        /// itself comes back through the out parameter.
        /// </summary>
        bool TryGetUnboundValue(TreeListNodeDataItem dataItem, string fieldName, out object value);
    }
}
