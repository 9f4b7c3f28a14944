/*
 * Declares the event-handler delegate types for the tree list's events. Each one takes the raising
 * object and a dedicated event-arguments type, following the standard .NET event pattern, so a
 * handler can be attached to the matching event with += and receives typed data instead of plain
 * EventArgs.
 */
namespace DevExpress.Web.ASPxTreeList {
	/// <summary>
	/// The argument types are not interchangeable: a method written for one delegate compiles
	/// against another only if its second parameter accepts that delegate's argument type.
	/// </summary>
	public delegate void ASPxTreeListAutoFilterEventHandler(object sender, ASPxTreeListAutoFilterEventArgs e);
	public delegate void ASPxTreeListBatchUpdateEventHandler(object sender, ASPxTreeListBatchUpdateEventArgs e);
	public delegate void ASPxTreeListBeforeHeaderFilterFillItemsEventHandler(object sender, ASPxTreeListBeforeHeaderFilterFillItemsEventArgs e);
	public delegate void ASPxTreeListEditorCreateEventHandler(object sender, ASPxTreeListEditorCreateEventArgs e);
	public delegate void ASPxTreeListEditorEventHandler(object sender, ASPxTreeListEditorEventArgs e);
	public delegate void ASPxTreeListHeaderFilterEventHandler(object sender, ASPxTreeListHeaderFilterEventArgs e);
	public delegate void ASPxTreeListOnClickRowFilterEventHandler(object sender, ASPxTreeListOnClickRowFilterEventArgs e);
	/// <summary>
	/// The delegate name omits the Export part that its argument type carries, so a search by one
	/// name does not find the other.
	/// </summary>
	public delegate void ASPxTreeListRenderBrickEventHandler(object sender, ASPxTreeListExportRenderBrickEventArgs e);
	public delegate void ASPxTreeListSearchPanelEditorCreateEventHandler(object sender, ASPxTreeListSearchPanelEditorCreateEventArgs e);
	public delegate void ASPxTreeListSearchPanelEditorEventHandler(object sender, ASPxTreeListSearchPanelEditorEventArgs e);
	public delegate void TreeListColumnEditorEventHandler(object sender, TreeListColumnEditorEventArgs e);
	public delegate void TreeListCustomColumnDisplayTextEventHandler(object sender, TreeListColumnDisplayTextEventArgs e);
	public delegate void TreeListCustomNodeSortEventHandler(object sender, TreeListCustomNodeSortEventArgs e);
	public delegate void TreeListCustomSummaryEventHandler(object sender, TreeListCustomSummaryEventArgs e);
	public delegate void TreeListHtmlDataCellEventHandler(object sender, TreeListHtmlDataCellEventArgs e);
	/// <summary>
	/// Any cancel flag lives on the argument object, so the raiser can read it only after every
	/// attached handler has returned.
	/// </summary>
	public delegate void TreeListNodeCancelEventHandler(object sender, TreeListNodeCancelEventArgs e);
	public delegate void TreeListNodeDragEventHandler(object sender, TreeListNodeDragEventArgs e);
}
