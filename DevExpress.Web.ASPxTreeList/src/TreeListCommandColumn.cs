/*
 * Defines a tree list command column that owns eight built-in command buttons (edit, new, delete,
 * update, cancel, apply filter, clear filter, recover) and a collection of custom buttons. The
 * column creates every button itself and exposes each through a read-only property, so settings
 * are changed in place on those instances. Setting changes flow back to the column: column
 * properties call OnColumnChanged directly, custom buttons and their collection call it through
 * the owning column, and built-in buttons call their base Changed. Assign copies all of this from
 * another command column, and GetStateManagedObjects adds the nested settings objects to the
 * column's view state. Custom buttons decide per row whether they show, and fall back between ID
 * and Text for identity and label.
 */
namespace DevExpress.Web.ASPxTreeList {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DevExpress.Utils;
    using DevExpress.Utils.Design;
    using DevExpress.Web;
    using DevExpress.Web.Internal;
    using DevExpress.Data;
    using DevExpress.Data.Node;

    /// <summary>
    /// A column whose cells hold command buttons instead of field values; its caption falls back to
    /// "#" when none is set.
    /// </summary>
    public class TreeListCommandColumn : TreeListColumn {
        /// <summary>
        /// Each built-in button field is set once in the constructor and never reassigned, so the
        /// properties below always return the same instance for the life of the column.
        /// </summary>
        private TreeListCommandColumnButton editButton;
        private TreeListCommandColumnButton newButton;
        private TreeListCommandColumnButton deleteButton;
        private TreeListCommandColumnButton updateButton;
        private TreeListCommandColumnButton cancelButton;
        private TreeListCommandColumnButton applyFilterButton;
        private TreeListCommandColumnButton clearFilterButton;
        private TreeListCommandColumnButton recoverButton;
        /// <summary>
        /// Owned by this column; the collection keeps a back reference used to report add, remove
        /// and item changes to the column.
        /// </summary>
        private TreeListCommandColumnCustomButtonCollection customButtons;
        /// <summary>
        /// Delegates with an empty caption, so GetCaption returns "#" until a caption is assigned.
        /// </summary>
        public TreeListCommandColumn() : this(string.Empty) { }
        /// <summary>
        /// Update, cancel, both filter buttons and recover use subclasses whose only difference is
        /// that Visible defaults to true; edit, new and delete use the base class, where Visible
        /// defaults to false.
        /// </summary>
        public TreeListCommandColumn(string caption) {
            // Each button gets this column as its owner, and the base button constructor reads
            // column.TreeList for its styles.
            this.editButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Edit);
            this.newButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.New);
            this.deleteButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Delete);
            this.updateButton = new TreeListCommandColumnUpdateButton(this);
            this.cancelButton = new TreeListCommandColumnCancelButton(this);
            this.applyFilterButton = new TreeListCommandColumnApplyFilterButton(this);
            this.clearFilterButton = new TreeListCommandColumnClearFilterButton(this);
            this.recoverButton = new TreeListCommandColumnRecoverButton(this);
            this.Caption = caption;
            // The custom button collection is built last; it stores this column so that its
            // OnChanged can call OnColumnChanged.
            this.customButtons = new TreeListCommandColumnCustomButtonCollection(this);
        }
        [
        DefaultValue(System.Web.UI.WebControls.ButtonType.Link),
        NotifyParentProperty(true),
        Category("Buttons"),
        Description("Gets or sets the command button’s type."),
        AutoFormatDisable()
        ]
        public ButtonType ButtonType {
            // Link is the fallback when nothing is stored, matching the DefaultValue attribute
            // above.
            get { return (ButtonType)GetEnumProperty("ButtonType", ButtonType.Link); }
            set {
                // Only a real change is stored and reported, so setting the current value again
                // does not raise OnColumnChanged.
                if(value != ButtonType) {
                    SetEnumProperty("ButtonType", ButtonType.Link, value);
                    OnColumnChanged();
                }
            }
        }
        [
        DefaultValue(false),
        NotifyParentProperty(true),
        Category("Buttons"),
        Description("Gets or sets whether the New button is displayed within the command column’s header."),
        AutoFormatDisable()
        ]
        public bool ShowNewButtonInHeader {
            // False is the fallback when nothing is stored, so by default the header holds no New
            // button.
            get { return GetBoolProperty("ShowNewButtonInHeader", false); }
            set {
                if(value != ShowNewButtonInHeader) {
                    SetBoolProperty("ShowNewButtonInHeader", false, value);
                    OnColumnChanged();
                }
            }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Edit button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton EditButton {
            get { return editButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the New button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton NewButton {
            get { return newButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Delete button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton DeleteButton {
            get { return deleteButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Update button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton UpdateButton {
            get { return updateButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Cancel button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton CancelButton {
            get { return cancelButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Applyl command button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton ApplyFilterButton {
            get { return applyFilterButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Clear button settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton ClearFilterButton {
            get { return clearFilterButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the Recover button’s settings."),
        AutoFormatDisable(),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeListCommandColumnButton RecoverButton {
            get { return recoverButton; }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Buttons"),
        Description("Gets the collection of custom buttons."),
        AutoFormatDisable(),
        MergableProperty(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverter(typeof(UniversalCollectionTypeConverter))
        ]
        public TreeListCommandColumnCustomButtonCollection CustomButtons { get { return customButtons; } }
        /// <summary>
        /// Copies base column settings first, then button settings, flags and custom buttons from
        /// another command column.
        /// </summary>
        public override void Assign(CollectionItem source) {
            base.Assign(source);
            TreeListCommandColumn src = source as TreeListCommandColumn;
            // When the source is a plain column, only the base settings copied above apply, and
            // the button settings stay as they are.
            if(src == null) return;
            // Each built-in button copies its settings into the existing instance, because the
            // button fields here cannot be replaced.
            this.EditButton.Assign(src.EditButton);
            this.NewButton.Assign(src.NewButton);
            this.DeleteButton.Assign(src.DeleteButton);
            this.UpdateButton.Assign(src.UpdateButton);
            this.CancelButton.Assign(src.CancelButton);
            this.ApplyFilterButton.Assign(src.ApplyFilterButton);
            this.ClearFilterButton.Assign(src.ClearFilterButton);
            this.RecoverButton.Assign(src.RecoverButton);
            // These go through the public setters, so OnColumnChanged fires only for values that
            // differ from the current ones.
            this.ShowNewButtonInHeader = src.ShowNewButtonInHeader;
            this.ButtonType = src.ButtonType;
            this.CustomButtons.Assign(src.CustomButtons);
        }
        /// <summary>
        /// Adds every nested button and the custom button collection to the column's state objects;
        /// a new nested settings object must be listed here as well, or it is not part of the
        /// merged state.
        /// </summary>
        protected override IStateManager[] GetStateManagedObjects() {
            return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
                EditButton, NewButton, DeleteButton,
                UpdateButton, CancelButton, ApplyFilterButton, ClearFilterButton, CustomButtons, RecoverButton);
        }
        /// <summary>
        /// An explicit caption wins; for example, Caption "Actions" gives "Actions", while an empty
        /// or null caption gives "#".
        /// </summary>
        protected internal override string GetCaption() {
            if(!string.IsNullOrEmpty(Caption)) return Caption;
            return "#";
        }
    }

    /// <summary>
    /// Settings for one built-in command button: fixed type, image, styles, text and visibility,
    /// owned by a command column.
    /// </summary>
    public class TreeListCommandColumnButton : PropertiesBase {
        private TreeListCommandColumnButtonType type;
        private ImageProperties image;
        private ButtonControlStyles styles;
        /// <summary>
        /// The column argument must not be null, because its TreeList is read immediately to build
        /// the button styles.
        /// </summary>
        public TreeListCommandColumnButton(TreeListCommandColumn column, TreeListCommandColumnButtonType type)
            : base(column) {
            this.type = type;
            this.image = new ImageProperties();
            this.styles = new ButtonControlStyles(column.TreeList);
        }
        /// <summary>
        /// The button type is chosen only by the constructor and has no setter; it is hidden from
        /// the property browser and from designer serialization.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public TreeListCommandColumnButtonType Type { get { return type; } }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Appearance"),
        Description("Gets the settings of an image displayed within the button."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)        
        ]
        public ImageProperties Image { get { return image; } }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Appearance"),
        Description("Provides access to the style settings that control the appearance of command buttons."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public ButtonControlStyles Styles { get { return styles; } }
        [
        NotifyParentProperty(true),
        DefaultValue(""),
        Category("Appearance"),
        Description("Gets or sets the button’s text."),
        Localizable(true)
        ]
        public string Text {
            // Empty is the fallback text; the setter below stores and reports only a changed
            // value.
            get { return GetStringProperty("Text", string.Empty); }
            set {
                if(value != Text) {
                    SetStringProperty("Text", string.Empty, value);
                    Changed();
                }
            }
        }
        [
        NotifyParentProperty(true),
        DefaultValue(false),
        Category("Appearance"),
        Description("Gets or sets whether the button is displayed within command column cells.")
        ]
        public virtual bool Visible {
            // Base default is false, so edit, new and delete buttons stay hidden until Visible is
            // set; subclasses override this with a default of true.
            get { return GetBoolProperty("Visible", false); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", false, value);
                    Changed();
                }
            }
        }
        /// <summary>
        /// Yields null when the owner is not a command column.
        /// </summary>
        protected TreeListCommandColumn Column { get { return Owner as TreeListCommandColumn; } }
        /// <summary>
        /// Copies base settings, then image, styles, visibility and text, from another command
        /// button; the button type is not copied and keeps its constructor value.
        /// </summary>
        public override void Assign(PropertiesBase source) {
            base.Assign(source);
            TreeListCommandColumnButton src = source as TreeListCommandColumnButton;
            // A source of another PropertiesBase type contributes only the base settings.
            if(src == null) return;
            this.Image.Assign(src.Image);
            this.Styles.CopyFrom(src.Styles);
            this.Visible = src.Visible;
            this.Text = src.Text;
        }
        /// <summary>
        /// Includes the image and style objects in this button's state, alongside the base state.
        /// </summary>
        protected override IStateManager[] GetStateManagedObjects() {
            return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
                Image, Styles);
        }
        /// <summary>
        /// Returns an empty string instead of the type name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }

    /// <summary>
    /// Update button: identical to the base button except that Visible defaults to true.
    /// </summary>
    public class TreeListCommandColumnUpdateButton : TreeListCommandColumnButton {
        public TreeListCommandColumnUpdateButton(TreeListCommandColumn column)
            : base(column, TreeListCommandColumnButtonType.Update) {
        }
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Category("Appearance"),
        Description("Gets or sets whether the update button is displayed within command column cells.")
        ]
        public override bool Visible {
            // The getter, setter and DefaultValue attribute must all use true, so a value equal to
            // true reads the same whether stored or not.
            get { return GetBoolProperty("Visible", true); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", true, value);
                    Changed();
                }
            }
        }
    }
    /// <summary>
    /// Cancel button: identical to the base button except that Visible defaults to true.
    /// </summary>
    public class TreeListCommandColumnCancelButton : TreeListCommandColumnButton {
        public TreeListCommandColumnCancelButton(TreeListCommandColumn column)
            : base(column, TreeListCommandColumnButtonType.Cancel) {
        }
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Category("Appearance"),
        Description("Gets or sets whether the cancel button is displayed within command column cells.")
        ]
        public override bool Visible {
            get { return GetBoolProperty("Visible", true); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", true, value);
                    Changed();
                }
            }
        }
    }
    /// <summary>
    /// Recover button: identical to the base button except that Visible defaults to true.
    /// </summary>
    public class TreeListCommandColumnRecoverButton : TreeListCommandColumnButton {
        public TreeListCommandColumnRecoverButton(TreeListCommandColumn column)
            : base(column, TreeListCommandColumnButtonType.Recover) {
        }
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Category("Appearance"),
        Description("Specifies the Recover command button’s visibility state.")
        ]
        public override bool Visible {
            get { return GetBoolProperty("Visible", true); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", true, value);
                    Changed();
                }
            }
        }
    }    
    /// <summary>
    /// Apply filter button: identical to the base button except that Visible defaults to true.
    /// </summary>
    public class TreeListCommandColumnApplyFilterButton : TreeListCommandColumnButton {
        public TreeListCommandColumnApplyFilterButton(TreeListCommandColumn column)
            : base(column, TreeListCommandColumnButtonType.ApplyFilter) {
        }
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Category("Appearance"),
        Description("Gets or sets whether the Apply button is displayed within command column cells.")
        ]
        public override bool Visible {
            get { return GetBoolProperty("Visible", true); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", true, value);
                    Changed();
                }
            }
        }
    }
    /// <summary>
    /// Clear filter button: identical to the base button except that Visible defaults to true.
    /// </summary>
    public class TreeListCommandColumnClearFilterButton : TreeListCommandColumnButton {
        public TreeListCommandColumnClearFilterButton(TreeListCommandColumn column)
            : base(column, TreeListCommandColumnButtonType.ClearFilter) {
        }
        [
        NotifyParentProperty(true),
        DefaultValue(true),
        Category("Appearance"),
        Description("Gets or sets whether the Clear button is displayed within command column cells.")
        ]
        public override bool Visible {
            get { return GetBoolProperty("Visible", true); }
            set {
                if(value != Visible) {
                    SetBoolProperty("Visible", true, value);
                    Changed();
                }
            }
        }
    }

    /// <summary>
    /// A user-defined button kept in a command column's custom button collection, with per-row
    /// visibility, text, ID, image and styles.
    /// </summary>
    public class TreeListCommandColumnCustomButton : CollectionItem {
        private ImageProperties image;
        private ButtonControlStyles styles;
        public TreeListCommandColumnCustomButton()
            : base() {
            this.image = new ImageProperties(this);
            // Unlike the built-in buttons, these styles are built with a null tree list, since the
            // button has no column at construction time.
            this.styles = new ButtonControlStyles(null);
        }
        [
        NotifyParentProperty(true),
        DefaultValue(TreeListCustomButtonVisibility.BrowsableNode),
        Category("Appearance"),
        Description("Gets or sets a value that specifies in which nodes the custom button is displayed."),
        ]
        public TreeListCustomButtonVisibility Visibility {
            // BrowsableNode is the fallback, so by default a custom button shows only on rows not
            // being edited.
            get { return (TreeListCustomButtonVisibility)GetEnumProperty("Visibility", TreeListCustomButtonVisibility.BrowsableNode); }
            set {
                // Changes are reported through the local Changed method, which reaches the column
                // only once the button is inside a collection.
                if(value != Visibility) {
                    SetEnumProperty("Visibility", TreeListCustomButtonVisibility.BrowsableNode, value);
                    Changed();
                }
            }
        }
        [
        NotifyParentProperty(true),
        DefaultValue(""),
        Category("Appearance"),
        Description("Gets or sets the button’s text."),
        Localizable(true)
        ]
        public string Text {
            get { return GetStringProperty("Text", string.Empty); }
            set {
                if(value != Text) {
                    SetStringProperty("Text", string.Empty, value);
                    Changed();
                }
            }
        }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Appearance"),
        Description("Gets the settings of an image displayed within the custom button."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public ImageProperties Image { get { return image; } }
        [
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        Category("Appearance"),
        Description("Provides access to the style settings that control the appearance of custom command buttons."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public ButtonControlStyles Styles { get { return styles; } }

        /// <summary>
        /// Maps Visibility to a yes or no for one row; for example, EditableNode with isEditRow
        /// false gives false, and BrowsableNode with isEditRow false gives true.
        /// </summary>
        protected internal bool IsVisible(bool isEditRow) {
            switch(Visibility) {
                case TreeListCustomButtonVisibility.Hidden:
                    return false;
                case TreeListCustomButtonVisibility.EditableNode:
                    return isEditRow;
                case TreeListCustomButtonVisibility.BrowsableNode:
                    return !isEditRow;
                // Every value not named above makes the button visible on both edit and non-edit
                // rows.
                default:
                    return true;
            }
        }
        [
        NotifyParentProperty(true),
        DefaultValue(""),
        Category("Behavior"),
        Description("Gets or sets a value that identifies the custom button."),
        Localizable(false)
        ]
        public string ID {
            // Empty is the fallback; GetID falls back to Text when ID is empty.
            get { return GetStringProperty("ID", string.Empty); }
            set {
                if(value != ID) {
                    SetStringProperty("ID", string.Empty, value);
                    Changed();
                }
            }
        }

        /// <summary>
        /// Includes the image and style objects in this custom button's state, alongside the base
        /// state.
        /// </summary>
        protected override IStateManager[] GetStateManagedObjects() {
            return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
                Image, Styles);
        }
        /// <summary>
        /// Copies visibility, text, ID, image and styles from another custom button after the base
        /// settings.
        /// </summary>
        public override void Assign(CollectionItem source) {
            base.Assign(source);
            TreeListCommandColumnCustomButton src = source as TreeListCommandColumnCustomButton;
            // A source of another CollectionItem type contributes only the base settings.
            if(src == null) return;
            this.Visibility = src.Visibility;
            this.Text = src.Text;
            this.ID = src.ID;
            this.Image.Assign(src.Image);
            this.Styles.CopyFrom(src.Styles);
        }
        /// <summary>
        /// Reports a property change to the owning column; a button not yet added to a collection
        /// has no column, so the change is not reported.
        /// </summary>
        void Changed() {
            TreeListCommandColumnCustomButtonCollection buttons = Collection as TreeListCommandColumnCustomButtonCollection;
            if(buttons != null)
                buttons.Column.OnColumnChanged();
        }
        /// <summary>
        /// ID takes priority; for example, ID empty and Text "Approve" gives "Approve", while ID
        /// "approve" gives "approve" whatever the text.
        /// </summary>
        protected internal string GetID() {
            if(!string.IsNullOrEmpty(ID)) return ID;
            return Text;
        }
        /// <summary>
        /// The reverse of GetID: Text takes priority, and ID is used only when Text is null or
        /// empty.
        /// </summary>
        protected internal string GetText() {
            if(!string.IsNullOrEmpty(Text)) return Text;
            return ID;
        }
    }

    /// <summary>
    /// Holds a command column's custom buttons and tells that column whenever the collection
    /// changes.
    /// </summary>
    public class TreeListCommandColumnCustomButtonCollection : Collection<TreeListCommandColumnCustomButton> {
        TreeListCommandColumn column;
        /// <summary>
        /// The column is fixed at construction; Column is read-only and must not be null, because
        /// OnChanged calls into it.
        /// </summary>
        public TreeListCommandColumnCustomButtonCollection(TreeListCommandColumn column) {
            this.column = column;
        }
        [ Description("Gets a command column that owns this collection.")]
        public TreeListCommandColumn Column { get { return this.column; } }
        /// <summary>
        /// Returns an empty string instead of the type name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
        /// <summary>
        /// Runs the base change handling first, then notifies the owning column.
        /// </summary>
        protected override void OnChanged() {
            base.OnChanged();
            Column.OnColumnChanged();
        }
    }
}
