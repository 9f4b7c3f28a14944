// Stand-in for DevExpress.Web (outside code that can't be had): the column base shared by the grid view and
// the tree list (caption, name, visibility and order, width, change notification).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	/// <summary>
	/// Columns keep caption, name, visibility, visible index and width in the item property store,
	/// and setting Caption, Visible or VisibleIndex signals a change. A non-negative index also
	/// unhides a column. The collection finds columns by name or caption and orders visible ones by
	/// SortKey, with unset indexes last.
	/// </summary>
	public abstract class WebColumnBase : CollectionItem {
		public string Caption { get { return GetStringProperty("Caption", ""); } set { SetStringProperty("Caption", "", value); OnColumnChanged(); } }
		public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
		public string ToolTip { get { return GetStringProperty("ToolTip", ""); } set { SetStringProperty("ToolTip", "", value); } }
		public virtual bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); OnColumnChanged(); } }
		/// <summary>Position among visible columns; -1 when hidden or not set (then the collection order counts).</summary>
		public virtual int VisibleIndex { get { return Visible ? GetIntProperty("VisibleIndex", -1) : -1; } set { SetIntProperty("VisibleIndex", -1, value); if(value >= 0 && !Visible) SetBoolProperty("Visible", true, true); OnColumnChanged(); } }
		public Unit Width { get { return (Unit)GetObjectProperty("Width", Unit.Empty); } set { SetObjectProperty("Width", Unit.Empty, value); } }
		public bool ShowInCustomizationForm { get { return GetBoolProperty("ShowInCustomizationForm", true); } set { SetBoolProperty("ShowInCustomizationForm", true, value); } }
		public bool ShowInFilterControlInternal { get { return true; } }
		public virtual void OnColumnChanged() { Changed(); }
		protected virtual string GetDesignTimeCaption() { return Caption; }
		protected virtual int GetDesignTimeVisibleIndex() { return VisibleIndex; }
		protected virtual void SetDesignTimeVisibleIndex(int index) { VisibleIndex = index; }
		protected virtual bool GetDesignTimeVisible() { return Visible; }
		protected virtual void SetDesignTimeVisible(bool visible) { Visible = visible; }
		protected virtual string[] GetDesignTimeHiddenPropertyNames() { return new string[0]; }
		public override void Assign(CollectionItem source) { base.Assign(source); }
		public override string ToString() { return !string.IsNullOrEmpty(Caption) ? Caption : !string.IsNullOrEmpty(Name) ? Name : GetType().Name; }
		internal int SortKey { get { int vi = GetIntProperty("VisibleIndex", -1); return vi >= 0 ? vi : 100000 + Index; } }
	}
	public class WebColumnCollectionBase : Collection {
		public WebColumnCollectionBase(IWebControlObject owner) : base(owner) { }
		public WebColumnBase this[string key] { get { return this.Cast<WebColumnBase>().FirstOrDefault(c => c.Name == key || c.Caption == key); } }
		/// <summary>Visible columns ordered by VisibleIndex (unset ones after, in collection order).</summary>
		public List<T> GetVisible<T>() where T : WebColumnBase {
			return this.OfType<T>().Where(c => c.Visible).OrderBy(c => c.SortKey).ToList();
		}
	}
}
