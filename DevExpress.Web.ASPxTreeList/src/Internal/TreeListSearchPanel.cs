/*
 * Tree list pieces built on shared grid classes. The search panel gets its Apply and Clear buttons
 * from the tree list's command button factory. The batch edit container takes its editors from the
 * tree list's editor registrator and its styles from the render helper. The registrator itself is
 * a control that renders nothing. After building its hierarchy, the batch container hides the
 * editors of data columns that are not being edited.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using DevExpress.Utils;
	using DevExpress.Web;
	using DevExpress.Web.Internal;
	using DevExpress.Web.Rendering;

public class TreeListSearchPanel: GridHtmlSearchPanelBase {
	const string SearchPanelID = "DXSearchPanel";
	public TreeListSearchPanel(IFilterHelperOwner owner) : base(owner) { 
		ID = SearchPanelID;
	}
	public ASPxTreeList TreeList {
		get { return (ASPxTreeList)Owner.Control; }
	}
	public TreeListRenderHelper RenderHelper {
		get { return TreeList.RenderHelper; }
	}
	/// <summary>
	/// Maps the base class's button name to a command button type, builds the button through
	/// TreeListButtonInfo with null arguments, and takes its caption from the tree list's text
	/// settings.
	/// </summary>
	override protected WebControl CreateCommandButtonControl(string buttonType) {
		TreeListCommandColumnButtonType type = GetGridCommandButtonType(buttonType);
		ASPxButton button = TreeListButtonInfo.Create(RenderHelper, null, type, null).CreateControl();
		button.Text = TreeList.SettingsText.GetCommandButtonText(type);
		return button;
	}
	TreeListCommandColumnButtonType GetGridCommandButtonType(string buttonType) {
		if(buttonType == "Apply")
			return TreeListCommandColumnButtonType.ApplySearchPanelFilter;
		if(buttonType == "Clear")
			return TreeListCommandColumnButtonType.ClearSearchPanelFilter;
		// Only "Apply" and "Clear" are recognized; any other name throws ArgumentException.
		throw new ArgumentException();
	}
	}
	public class TreeListBatchEditorsContainer : BatchEditorsContainer {
		public TreeListBatchEditorsContainer(TreeListBatchEditHelper helper)
			: base(helper) {
		}
		public ASPxTreeList TreeList { get { return Owner as ASPxTreeList; } }
		public TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		protected override List<ASPxEditBase> GetEditorsList() {
			return TreeList.EditorRegistrator.Controls.OfType<ASPxEditBase>().ToList();
		}
		protected override ImageProperties GetBatchEditErrorCellImage() {
			return RenderHelper.GetBatchEditErrorCellImage();
		}
		protected override string GetBatchEditTextCellClassName() {
			return "dxtlTextCell";
		}
		protected override string BatchEditErrorCellClassName() {
			return "dxtlErrorCell";
		}
		protected override AppearanceStyleBase GetDataCellStyle(IWebGridColumn column) {
			return RenderHelper.GetCellStyle(column as TreeListColumn);
		}
		protected override void CreateControlHierarchy() {
			base.CreateControlHierarchy();
			// Runs after the base hierarchy is built; each data column not in EditColumns gets its
			// editor hidden through the data guard.
			foreach(IWebGridDataColumnBase column in TreeList.Columns.OfType<TreeListDataColumn>().Except(EditColumns))
				TreeList.DataGuard.SetEditorVisible(column, false);
		}
	}

	[ToolboxItem(false)]
	public class TreeListEditorRegistrator : Control, INamingContainer {
		/// <summary>
		/// Writes nothing, so neither the registrator nor its child editors emit markup through
		/// this control.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
		}
	}
}
