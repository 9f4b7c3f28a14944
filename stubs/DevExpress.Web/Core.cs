// Stand-in for DevExpress.Web (outside code that can't be had): the state-keeping base classes
// (properties, collection items, collections) the controls and DevExpress.Web.ASPxTreeList's tree list are built on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using DevExpress.Utils;

namespace DevExpress.Web {
	public interface IPropertiesOwner {
		void Changed(PropertiesBase properties);
	}
	public interface IWebControlObject {
		bool IsDesignMode();
		bool IsLoading();
		bool IsRendering();
		void LayoutChanged();
		void TemplatesChanged();
	}
	public interface IWebColumnsOwner {
		void OnColumnCollectionChanged();
	}

	/// <summary>Keeps named values in a view-state bag; the base of settings, items and styles containers.</summary>
	public abstract class StateManager : IStateManager {
		StateBag viewState;
		bool tracking;
		protected internal StateBag ViewState {
			get {
				if(viewState == null) {
					viewState = new StateBag();
					if(tracking) ((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}
		protected virtual IStateManager[] GetStateManagedObjects() { return new IStateManager[0]; }
		protected object GetObjectProperty(string name, object defaultValue) { object v = ViewState[name]; return v ?? defaultValue; }
		protected void SetObjectProperty(string name, object defaultValue, object value) {
			if(Equals(value, defaultValue)) ViewState.Remove(name); else ViewState[name] = value;
		}
		protected int GetIntProperty(string name, int defaultValue) { return (int)GetObjectProperty(name, defaultValue); }
		protected void SetIntProperty(string name, int defaultValue, int value) { SetObjectProperty(name, defaultValue, value); }
		protected bool GetBoolProperty(string name, bool defaultValue) { return (bool)GetObjectProperty(name, defaultValue); }
		protected void SetBoolProperty(string name, bool defaultValue, bool value) { SetObjectProperty(name, defaultValue, value); }
		protected string GetStringProperty(string name, string defaultValue) { return (string)GetObjectProperty(name, defaultValue); }
		protected void SetStringProperty(string name, string defaultValue, string value) { SetObjectProperty(name, defaultValue, value); }
		protected object GetEnumProperty(string name, object defaultValue) {
			object v = ViewState[name];
			if(v == null) return defaultValue;
			return defaultValue != null && defaultValue.GetType().IsEnum ? Enum.ToObject(defaultValue.GetType(), v) : v;
		}
		protected void SetEnumProperty(string name, object defaultValue, object value) {
			if(Convert.ToInt32(value) == Convert.ToInt32(defaultValue)) ViewState.Remove(name); else ViewState[name] = Convert.ToInt32(value);
		}
		protected DefaultBoolean GetDefaultBooleanProperty(string name, DefaultBoolean defaultValue) { return (DefaultBoolean)GetEnumProperty(name, defaultValue); }
		protected void SetDefaultBooleanProperty(string name, DefaultBoolean defaultValue, DefaultBoolean value) { SetEnumProperty(name, defaultValue, value); }
		protected void CopyStateFrom(StateManager source) {
			if(source == null || source.viewState == null) return;
			foreach(string key in source.viewState.Keys) ViewState[key] = source.viewState[key];
		}

		bool IStateManager.IsTrackingViewState { get { return tracking; } }
		void IStateManager.TrackViewState() {
			tracking = true;
			if(viewState != null) ((IStateManager)viewState).TrackViewState();
			foreach(IStateManager o in GetStateManagedObjects()) if(o != null) o.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			var objs = GetStateManagedObjects();
			object[] state = new object[objs.Length + 1];
			state[0] = viewState != null ? ((IStateManager)viewState).SaveViewState() : null;
			bool any = state[0] != null;
			for(int i = 0; i < objs.Length; i++) { state[i + 1] = objs[i] != null ? objs[i].SaveViewState() : null; any |= state[i + 1] != null; }
			return any ? state : null;
		}
		void IStateManager.LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state == null) return;
			if(state[0] != null) ((IStateManager)ViewState).LoadViewState(state[0]);
			var objs = GetStateManagedObjects();
			for(int i = 0; i < objs.Length && i + 1 < state.Length; i++) if(objs[i] != null && state[i + 1] != null) objs[i].LoadViewState(state[i + 1]);
		}
	}

	public class PropertiesBase : StateManager {
		public PropertiesBase() { }
		public PropertiesBase(IPropertiesOwner owner) { Owner = owner; }
		protected internal IPropertiesOwner Owner { get; private set; }
		protected virtual void Changed() { if(Owner != null) Owner.Changed(this); }
		public virtual void Assign(PropertiesBase source) { if(source != null && source != this) CopyStateFrom(source); }
	}

	public abstract class CollectionItem : StateManager, IPropertiesOwner {
		protected CollectionItem() { }
		[Browsable(false)]
		public Collection Collection { get; internal set; }
		[Browsable(false)]
		public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } set { if(Collection != null) Collection.MoveItem(this, value); } }
		protected internal IWebControlObject OwnerControl { get { return Collection == null ? null : Collection.Owner; } }
		public virtual void Assign(CollectionItem source) { if(source != null && source != this) CopyStateFrom(source); }
		protected virtual void Changed() { if(Collection != null) Collection.ItemChanged(this); }
		protected void TemplatesChanged() { if(OwnerControl != null) OwnerControl.TemplatesChanged(); }
		protected void LayoutChanged() { if(OwnerControl != null) OwnerControl.LayoutChanged(); }
		void IPropertiesOwner.Changed(PropertiesBase properties) { Changed(); }
		protected virtual PropertiesBase GetDesignTimeItemEditProperties() { return null; }
	}

	/// <summary>A list of collection items kept in order, owned by a control.</summary>
	public class Collection : IList, IStateManager {
		readonly List<CollectionItem> items = new List<CollectionItem>();
		bool tracking;
		public Collection() { }
		public Collection(IWebControlObject owner) { Owner = owner; }
		[Browsable(false)]
		public IWebControlObject Owner { get; protected set; }
		public int Count { get { return items.Count; } }
		protected CollectionItem GetItem(int index) { return items[index]; }
		public CollectionItem this[int index] { get { return items[index]; } }
		object IList.this[int index] { get { return items[index]; } set { items[index] = (CollectionItem)value; } }
		public int IndexOf(CollectionItem item) { return items.IndexOf(item); }
		public void Clear() { foreach(var i in items) i.Collection = null; items.Clear(); OnChanged(); }
		public void RemoveAt(int index) { var i = items[index]; items.RemoveAt(index); i.Collection = null; OnChanged(); }
		public void Move(int oldIndex, int newIndex) { var i = items[oldIndex]; items.RemoveAt(oldIndex); items.Insert(newIndex, i); OnChanged(); }
		internal virtual void MoveItem(CollectionItem item, int newIndex) { Move(IndexOf(item), newIndex); }
		public void Assign(Collection source) {
			Clear();
			if(source == null) return;
			foreach(CollectionItem item in source) {
				var copy = (CollectionItem)Activator.CreateInstance(item.GetType());
				copy.Assign(item);
				((IList)this).Add(copy);
			}
		}
		protected virtual Type GetKnownType() { return typeof(CollectionItem); }
		protected virtual Type[] GetKnownTypes() { return new[] { GetKnownType() }; }
		protected virtual void OnInsertComplete(int index, object value) { }
		protected virtual void OnRemoveComplete(int index, object value) { }
		protected virtual void OnChanged() { }
		protected void Changed() { OnChanged(); }
		internal void ItemChanged(CollectionItem item) { OnChanged(); }
		int IList.Add(object value) { InsertCore(items.Count, (CollectionItem)value); return items.Count - 1; }
		void IList.Insert(int index, object value) { InsertCore(index, (CollectionItem)value); }
		protected void InsertCore(int index, CollectionItem item) {
			if(item.Collection != null && item.Collection != this) item.Collection.items.Remove(item);
			items.Insert(index, item);
			item.Collection = this;
			if(tracking) ((IStateManager)item).TrackViewState();
			OnInsertComplete(index, item);
			OnChanged();
		}
		void IList.Remove(object value) { int i = items.IndexOf((CollectionItem)value); if(i >= 0) RemoveAt(i); }
		bool IList.Contains(object value) { return items.Contains(value as CollectionItem); }
		int IList.IndexOf(object value) { return items.IndexOf(value as CollectionItem); }
		bool IList.IsReadOnly { get { return false; } }
		bool IList.IsFixedSize { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		object ICollection.SyncRoot { get { return this; } }
		bool ICollection.IsSynchronized { get { return false; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		bool IStateManager.IsTrackingViewState { get { return tracking; } }
		void IStateManager.TrackViewState() { tracking = true; foreach(IStateManager i in items) i.TrackViewState(); }
		object IStateManager.SaveViewState() {
			var state = items.Select(i => ((IStateManager)i).SaveViewState()).ToArray();
			return state.Any(s => s != null) ? state : null;
		}
		void IStateManager.LoadViewState(object state) {
			var arr = state as object[];
			if(arr == null) return;
			for(int i = 0; i < arr.Length && i < items.Count; i++) if(arr[i] != null) ((IStateManager)items[i]).LoadViewState(arr[i]);
		}
	}
	public class Collection<T> : Collection, IEnumerable<T> where T : CollectionItem {
		public Collection() { }
		public Collection(IWebControlObject owner) : base(owner) { }
		public new T this[int index] { get { return (T)GetItem(index); } }
		public void Add(T item) { InsertCore(Count, item); }
		public T Add() { T item = Activator.CreateInstance<T>(); Add(item); return item; }
		public void Insert(int index, T item) { InsertCore(index, item); }
		public void Remove(T item) { ((IList)this).Remove(item); }
		public int IndexOf(T item) { return base.IndexOf(item); }
		public void AddRange(IEnumerable<T> items) { foreach(var i in items) Add(i); }
		IEnumerator<T> IEnumerable<T>.GetEnumerator() { foreach(T i in (IEnumerable)this) yield return i; }
		public T Find(Predicate<T> match) { return ((IEnumerable<T>)this).FirstOrDefault(i => match(i)); }
		public List<T> FindAll(Predicate<T> match) { return ((IEnumerable<T>)this).Where(i => match(i)).ToList(); }
		protected override Type GetKnownType() { return typeof(T); }
	}

	public static class ViewStateUtils {
		public static IStateManager[] GetMergedStateManagedObjects(IStateManager[] baseObjects, params IStateManager[] objects) {
			return (baseObjects ?? new IStateManager[0]).Concat(objects ?? new IStateManager[0]).ToArray();
		}
	}
	public static class CommonUtils {
		public static void CheckNegativeValue(int value, string name) {
			if(value < 0) throw new ArgumentOutOfRangeException(name);
		}
		public static void CheckNegativeValue(double value, string name) {
			if(value < 0) throw new ArgumentOutOfRangeException(name);
		}
		public static string SplitPascalCaseString(string value) {
			if(string.IsNullOrEmpty(value)) return value;
			var sb = new System.Text.StringBuilder();
			for(int i = 0; i < value.Length; i++) {
				if(i > 0 && char.IsUpper(value[i]) && !char.IsUpper(value[i - 1])) sb.Append(' ');
				sb.Append(value[i] == '_' ? ' ' : value[i]);
			}
			return sb.ToString();
		}
	}
	public static class DataUtils {
		public static string[] MergeStringArrays(string[] a, string[] b) { return (a ?? new string[0]).Concat(b ?? new string[0]).ToArray(); }
		public static bool IsFloatType(Type type) { type = Nullable.GetUnderlyingType(type) ?? type; return type == typeof(float) || type == typeof(double) || type == typeof(decimal); }
		public static string FixFloatingPoint(string value, IFormatProvider provider) {
			var sep = ((System.Globalization.CultureInfo)provider).NumberFormat.NumberDecimalSeparator;
			return value.Replace(",", sep).Replace(".", sep);
		}
	}

	[AttributeUsage(AttributeTargets.All)] public sealed class AutoFormatDisableAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class AutoFormatEnableAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class AutoFormatUrlPropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class DXDescriptionAttribute : DescriptionAttribute { public DXDescriptionAttribute(string id) : base(id) { } }
	[AttributeUsage(AttributeTargets.All)] public sealed class DXCategoryAttribute : CategoryAttribute { public DXCategoryAttribute(string name) : base(name) { } }
	public static class CategoryNames {
		public const string Appearance = "Appearance", Styles = "Styles", Behavior = "Behavior", Data = "Data", Layout = "Layout", Misc = "Misc", Images = "Images", Client = "Client-Side", Paging = "Paging", Editing = "Editing";
	}
	public static class AssemblyInfo {
		public const string SRAssemblyWebDesignFull = "DevExpress.Web.Design";
		public const string SRAssemblyWeb = "DevExpress.Web";
	}
	public class UniversalCollectionTypeConverter : TypeConverter { }
}
