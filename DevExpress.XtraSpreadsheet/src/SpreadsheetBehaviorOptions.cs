/*
 * Holds per-feature capability settings for spreadsheet comments, data validation, outline
 * grouping and protection, plus an exception type for unsupported formats. Each options class
 * keeps one DocumentCapability per feature in a private field. It exposes that field through a
 * property whose setter calls OnChanged with the property name, old value and new value, and only
 * does so when the value actually differs. A read-only bool beside each property turns the
 * capability into a yes/no answer. ResetCore returns every property to Default through the
 * setters, and Assign copies a same-typed instance through the setters after the base copy.
 * CopyFrom overwrites the fields directly and raises no change notification.
 */
namespace DevExpress.XtraSpreadsheet
{
    using DevExpress.Office;
    using DevExpress.Utils.Controls;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Seven comment-related capabilities, each paired with a derived bool; all the setters share
    /// the same compare, store and notify sequence, so a change to one setter's pattern should be
    /// mirrored in the rest.
    /// </summary>
    [ComVisible(true)]
    public class SpreadsheetCommentBehaviorOptions : SpreadsheetNotificationOptions
    {
        /// <summary>
        /// None of the fields is initialized here, so each holds the enum's zero value until a
        /// setter, ResetCore, Assign or CopyFrom writes it.
        /// </summary>
        private DocumentCapability insert;
        private DocumentCapability edit;
        private DocumentCapability delete;
        private DocumentCapability showHide;
        private DocumentCapability move;
        private DocumentCapability resize;
        private DocumentCapability showOnHover;

        /// <summary>
        /// DefaultValue tells the designer that Default need not be serialized and is what a
        /// property-grid reset restores; NotifyParentProperty makes the grid refresh the owning
        /// options object when this value changes.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to add new comments."), NotifyParentProperty(true)]
        public DocumentCapability Insert
        {
            get => 
                this.insert;
            set
            {
                // Assigning the value already stored does nothing, so listeners see only real
                // transitions and repeated assignments cost no notification.
                if (this.insert != value)
                {
                    // The old value is captured before the overwrite because OnChanged needs both;
                    // for example, going from Disabled to Enabled reports ("Insert", Disabled,
                    // Enabled).
                    DocumentCapability insert = this.insert;
                    // The field is written before the notification, so any handler that reads
                    // Insert during OnChanged already sees the new value.
                    this.insert = value;
                    // The string argument is what the notification reports as the changed member,
                    // so it has to stay identical to the property name if the property is renamed.
                    base.OnChanged<DocumentCapability>("Insert", insert, value);
                }
            }
        }

        /// <summary>
        /// The flag is hidden from the property grid and never written by the designer because it
        /// has no storage of its own; it is recomputed from Insert through the inherited IsAllowed
        /// on every read.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InsertAllowed =>
            this.IsAllowed(this.Insert);

        /// <summary>
        /// Same guarded store-then-notify sequence as Insert, reporting under the name "Edit".
        /// </summary>
        [DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to edit the existing comments."), NotifyParentProperty(true)]
        public DocumentCapability Edit
        {
            get => 
                this.edit;
            set
            {
                if (this.edit != value)
                {
                    DocumentCapability edit = this.edit;
                    this.edit = value;
                    base.OnChanged<DocumentCapability>("Edit", edit, value);
                }
            }
        }

        /// <summary>
        /// Derived from Edit on each read, so setting Edit changes this result immediately without
        /// any extra bookkeeping.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditAllowed =>
            this.IsAllowed(this.Edit);

        /// <summary>
        /// Attribute order differs from the neighbouring properties, but the attribute set is the
        /// same, so designer behaviour matches Insert and Edit.
        /// </summary>
        [Description("Gets or sets the document’s capability to delete comments."), DefaultValue(DocumentCapability.Default), NotifyParentProperty(true)]
        public DocumentCapability Delete
        {
            get => 
                this.delete;
            set
            {
                if (this.delete != value)
                {
                    DocumentCapability delete = this.delete;
                    this.delete = value;
                    base.OnChanged<DocumentCapability>("Delete", delete, value);
                }
            }
        }

        /// <summary>
        /// Hidden and not serialized for the same reason as InsertAllowed; it depends only on
        /// Delete.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeleteAllowed =>
            this.IsAllowed(this.Delete);

        /// <summary>
        /// A single capability governs both showing and hiding existing comments; there is no
        /// separate setting for each direction.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to display or hide the existing comments."), NotifyParentProperty(true)]
        public DocumentCapability ShowHide
        {
            get => 
                this.showHide;
            set
            {
                if (this.showHide != value)
                {
                    DocumentCapability showHide = this.showHide;
                    this.showHide = value;
                    base.OnChanged<DocumentCapability>("ShowHide", showHide, value);
                }
            }
        }

        /// <summary>
        /// Read-only view of ShowHide through IsAllowed; assigning ShowHide is the only way to
        /// change it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ShowHideAllowed =>
            this.IsAllowed(this.ShowHide);

        /// <summary>
        /// Controls dragging a comment box to a new place, separately from Resize, so one can be
        /// disabled while the other stays available.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), NotifyParentProperty(true), Description("Gets or sets the document’s capability to drag comments to a new location.")]
        public DocumentCapability Move
        {
            get => 
                this.move;
            set
            {
                if (this.move != value)
                {
                    DocumentCapability move = this.move;
                    this.move = value;
                    base.OnChanged<DocumentCapability>("Move", move, value);
                }
            }
        }

        /// <summary>
        /// Derived from Move on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool MoveAllowed =>
            this.IsAllowed(this.Move);

        /// <summary>
        /// Reports under the name "Resize"; the guard and ordering match the other setters in this
        /// class.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to change the size of the comment box.")]
        public DocumentCapability Resize
        {
            get => 
                this.resize;
            set
            {
                if (this.resize != value)
                {
                    DocumentCapability resize = this.resize;
                    this.resize = value;
                    base.OnChanged<DocumentCapability>("Resize", resize, value);
                }
            }
        }

        /// <summary>
        /// Derived from Resize on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ResizeAllowed =>
            this.IsAllowed(this.Resize);

        /// <summary>
        /// Governs showing a comment while the pointer rests over a cell that has a comment
        /// indicator.
        /// </summary>
        [NotifyParentProperty(true), Description("Gets or sets the document’s capability to display a comment when the mouse hovers over a cell with a comment indicator."), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability ShowOnHover
        {
            get => 
                this.showOnHover;
            set
            {
                if (this.showOnHover != value)
                {
                    DocumentCapability showOnHover = this.showOnHover;
                    this.showOnHover = value;
                    base.OnChanged<DocumentCapability>("ShowOnHover", showOnHover, value);
                }
            }
        }

        /// <summary>
        /// Unlike the other derived flags, this one is internal and carries no designer attributes,
        /// so it is reachable only inside the assembly and never reaches the property grid.
        /// </summary>
        internal bool ShowOnHoverAllowed =>
            this.IsAllowed(this.ShowOnHover);

        /// <summary>
        /// Goes through the public setters, so each property not already Default raises its own
        /// OnChanged and the ones already Default stay silent; if only Move were Disabled,
        /// resetting would produce exactly one notification, for "Move".
        /// </summary>
        protected internal override void ResetCore()
        {
            this.Insert = DocumentCapability.Default;
            this.Edit = DocumentCapability.Default;
            this.Delete = DocumentCapability.Default;
            this.ShowHide = DocumentCapability.Default;
            this.Move = DocumentCapability.Default;
            this.Resize = DocumentCapability.Default;
            this.ShowOnHover = DocumentCapability.Default;
        }

        /// <summary>
        /// Writes the backing fields directly, so none of the seven changes is reported to
        /// listeners. A null argument throws NullReferenceException on the first read, before any
        /// field has been changed.
        /// </summary>
        protected internal void CopyFrom(SpreadsheetCommentBehaviorOptions value)
        {
            this.insert = value.Insert;
            this.edit = value.Edit;
            this.delete = value.Delete;
            this.showHide = value.ShowHide;
            this.move = value.Move;
            this.resize = value.Resize;
            this.showOnHover = value.ShowOnHover;
        }

        /// <summary>
        /// The base part is copied first, then the seven capabilities, each through its setter, so
        /// only values that differ from the current ones raise OnChanged.
        /// </summary>
        public override void Assign(BaseOptions options)
        {
            base.Assign(options);
            // The as-cast yields null both for a null argument and for any other BaseOptions
            // subtype, so in those cases only the base copy applies and the seven capabilities
            // keep their current values.
            SpreadsheetCommentBehaviorOptions local1 = options as SpreadsheetCommentBehaviorOptions;
            if (local1 != null)
            {
                this.Insert = local1.Insert;
                this.Edit = local1.Edit;
                this.Delete = local1.Delete;
                this.ShowHide = local1.ShowHide;
                this.Move = local1.Move;
                this.Resize = local1.Resize;
                this.ShowOnHover = local1.ShowOnHover;
            }
        }
    }

    /// <summary>
    /// Three data-validation capabilities with derived bools, following the same store-then-notify
    /// pattern as the comment options.
    /// </summary>
    [ComVisible(true)]
    public class SpreadsheetDataValidationBehaviorOptions : SpreadsheetNotificationOptions
    {
        /// <summary>
        /// Uninitialized like the comment fields; they hold the enum's zero value until first
        /// written.
        /// </summary>
        private DocumentCapability modifyValidationRules;
        private DocumentCapability circleInvalidData;
        private DocumentCapability clearValidationCircles;

        /// <summary>
        /// One capability covers creating, modifying and clearing validation rules together, so
        /// disabling it blocks all three.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to create, modify or clear data validation rules.")]
        public DocumentCapability ModifyValidationRules
        {
            get => 
                this.modifyValidationRules;
            set
            {
                if (this.modifyValidationRules != value)
                {
                    DocumentCapability modifyValidationRules = this.modifyValidationRules;
                    this.modifyValidationRules = value;
                    this.OnChanged<DocumentCapability>("ModifyValidationRules", modifyValidationRules, value);
                }
            }
        }

        /// <summary>
        /// Computed through IsAllowed from ModifyValidationRules on every read, so it is neither
        /// shown in the grid nor serialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ModifyValidationRulesAllowed =>
            this.IsAllowed(this.ModifyValidationRules);

        /// <summary>
        /// Drawing circles around invalid values is controlled apart from removing them, so
        /// CircleInvalidData and ClearValidationCircles can be set independently.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), NotifyParentProperty(true), Description("Gets or sets the document’s capability to display circles around incorrect values entered into validated cells.")]
        public DocumentCapability CircleInvalidData
        {
            get => 
                this.circleInvalidData;
            set
            {
                if (this.circleInvalidData != value)
                {
                    DocumentCapability circleInvalidData = this.circleInvalidData;
                    this.circleInvalidData = value;
                    this.OnChanged<DocumentCapability>("CircleInvalidData", circleInvalidData, value);
                }
            }
        }

        /// <summary>
        /// Derived from CircleInvalidData on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool CircleInvalidDataAllowed =>
            this.IsAllowed(this.CircleInvalidData);

        /// <summary>
        /// Reports under the name "ClearValidationCircles" when the stored value actually changes.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to hide data validation circles."), NotifyParentProperty(true)]
        public DocumentCapability ClearValidationCircles
        {
            get => 
                this.clearValidationCircles;
            set
            {
                if (this.clearValidationCircles != value)
                {
                    DocumentCapability clearValidationCircles = this.clearValidationCircles;
                    this.clearValidationCircles = value;
                    this.OnChanged<DocumentCapability>("ClearValidationCircles", clearValidationCircles, value);
                }
            }
        }

        /// <summary>
        /// Derived from ClearValidationCircles on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ClearValidationCirclesAllowed =>
            this.IsAllowed(this.ClearValidationCircles);

        /// <summary>
        /// Each assignment goes through its setter, so only properties not already Default produce
        /// a notification.
        /// </summary>
        protected internal override void ResetCore()
        {
            this.ModifyValidationRules = DocumentCapability.Default;
            this.CircleInvalidData = DocumentCapability.Default;
            this.ClearValidationCircles = DocumentCapability.Default;
        }

        /// <summary>
        /// Field-level copy with no notifications; a null argument throws before any field has been
        /// written.
        /// </summary>
        protected internal void CopyFrom(SpreadsheetDataValidationBehaviorOptions value)
        {
            this.modifyValidationRules = value.ModifyValidationRules;
            this.circleInvalidData = value.CircleInvalidData;
            this.clearValidationCircles = value.ClearValidationCircles;
        }

        /// <summary>
        /// Copies the base part, then the three capabilities through their setters when options is
        /// of this same type; any other type leaves them unchanged.
        /// </summary>
        public override void Assign(BaseOptions options)
        {
            base.Assign(options);
            SpreadsheetDataValidationBehaviorOptions local1 = options as SpreadsheetDataValidationBehaviorOptions;
            if (local1 != null)
            {
                this.ModifyValidationRules = local1.ModifyValidationRules;
                this.CircleInvalidData = local1.CircleInvalidData;
                this.ClearValidationCircles = local1.ClearValidationCircles;
            }
        }
    }

    /// <summary>
    /// Seven outline-group capabilities. Five of their derived bools use IsAllowed, while the two
    /// collapse/expand overrides use a strict Enabled test.
    /// </summary>
    [ComVisible(true)]
    public class SpreadsheetGroupBehaviorOptions : SpreadsheetNotificationOptions
    {
        /// <summary>
        /// Uninitialized fields holding the enum's zero value until first written.
        /// </summary>
        private DocumentCapability group;
        private DocumentCapability ungroup;
        private DocumentCapability collapse;
        private DocumentCapability expand;
        private DocumentCapability changeSettings;
        private DocumentCapability collapseExpandOnProtectedSheet;
        private DocumentCapability collapseExpandOnReadOnlyControl;

        /// <summary>
        /// Governs creating groups; Ungroup is a separate capability, so grouping can be allowed
        /// while ungrouping is blocked.
        /// </summary>
        [Description("Gets or sets whether end-users can group data."), NotifyParentProperty(true), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability Group
        {
            get => 
                this.group;
            set
            {
                if (this.group != value)
                {
                    DocumentCapability group = this.group;
                    this.group = value;
                    this.OnChanged<DocumentCapability>("Group", group, value);
                }
            }
        }

        /// <summary>
        /// Derived from Group on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GroupAllowed =>
            this.IsAllowed(this.Group);

        /// <summary>
        /// Same guarded store-then-notify sequence, reporting under the name "Ungroup".
        /// </summary>
        [NotifyParentProperty(true), Description("Gets or sets whether end-users can ungroup data."), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability Ungroup
        {
            get => 
                this.ungroup;
            set
            {
                if (this.ungroup != value)
                {
                    DocumentCapability ungroup = this.ungroup;
                    this.ungroup = value;
                    this.OnChanged<DocumentCapability>("Ungroup", ungroup, value);
                }
            }
        }

        /// <summary>
        /// Derived from Ungroup on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UngroupAllowed =>
            this.IsAllowed(this.Ungroup);

        /// <summary>
        /// Collapse and Expand are stored separately, so one direction can be disabled without
        /// affecting the other.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets whether end-users can collapse groups.")]
        public DocumentCapability Collapse
        {
            get => 
                this.collapse;
            set
            {
                if (this.collapse != value)
                {
                    DocumentCapability collapse = this.collapse;
                    this.collapse = value;
                    this.OnChanged<DocumentCapability>("Collapse", collapse, value);
                }
            }
        }

        /// <summary>
        /// Derived from Collapse on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool CollapseAllowed =>
            this.IsAllowed(this.Collapse);

        /// <summary>
        /// Reports under the name "Expand" when the stored value actually changes.
        /// </summary>
        [NotifyParentProperty(true), Description("Gets or sets whether end-users can expand groups."), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability Expand
        {
            get => 
                this.expand;
            set
            {
                if (this.expand != value)
                {
                    DocumentCapability expand = this.expand;
                    this.expand = value;
                    this.OnChanged<DocumentCapability>("Expand", expand, value);
                }
            }
        }

        /// <summary>
        /// Derived from Expand on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExpandAllowed =>
            this.IsAllowed(this.Expand);

        /// <summary>
        /// Governs changing group settings, independently of the group, ungroup, collapse and
        /// expand capabilities.
        /// </summary>
        [DefaultValue(DocumentCapability.Default), NotifyParentProperty(true), Description("Gets or sets whether end-users can change group settings.")]
        public DocumentCapability ChangeSettings
        {
            get => 
                this.changeSettings;
            set
            {
                if (this.changeSettings != value)
                {
                    DocumentCapability changeSettings = this.changeSettings;
                    this.changeSettings = value;
                    this.OnChanged<DocumentCapability>("ChangeSettings", changeSettings, value);
                }
            }
        }

        /// <summary>
        /// Derived from ChangeSettings on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ChangeSettingsAllowed =>
            this.IsAllowed(this.ChangeSettings);

        /// <summary>
        /// Governs collapsing and expanding on a protected worksheet, separately from the general
        /// Collapse and Expand capabilities.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets whether end-users can collapse or expand groups located on a protected worksheet.")]
        public DocumentCapability CollapseExpandOnProtectedSheet
        {
            get => 
                this.collapseExpandOnProtectedSheet;
            set
            {
                if (this.collapseExpandOnProtectedSheet != value)
                {
                    DocumentCapability collapseExpandOnProtectedSheet = this.collapseExpandOnProtectedSheet;
                    this.collapseExpandOnProtectedSheet = value;
                    this.OnChanged<DocumentCapability>("CollapseExpandOnProtectedSheet", collapseExpandOnProtectedSheet, value);
                }
            }
        }

        /// <summary>
        /// Compares strictly with Enabled instead of calling IsAllowed, so this is opt-in: Enabled
        /// gives true, while both Default and Disabled give false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool CollapseExpandOnProtectedSheetAllowed =>
            this.CollapseExpandOnProtectedSheet == DocumentCapability.Enabled;

        /// <summary>
        /// Governs collapsing and expanding while the control is read-only; like the
        /// protected-sheet setting, its derived flag ignores IsAllowed.
        /// </summary>
        [NotifyParentProperty(true), Description("Gets or sets whether end-users can collapse or expand groups when the SpreadsheetControl’s ReadOnly property is set to true."), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability CollapseExpandOnReadOnlyControl
        {
            get => 
                this.collapseExpandOnReadOnlyControl;
            set
            {
                if (this.collapseExpandOnReadOnlyControl != value)
                {
                    DocumentCapability collapseExpandOnReadOnlyControl = this.collapseExpandOnReadOnlyControl;
                    this.collapseExpandOnReadOnlyControl = value;
                    this.OnChanged<DocumentCapability>("CollapseExpandOnReadOnlyControl", collapseExpandOnReadOnlyControl, value);
                }
            }
        }

        /// <summary>
        /// Same strict Enabled test as the protected-sheet flag, so leaving the property at Default
        /// keeps collapse/expand unavailable in this case.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CollapseExpandOnReadOnlyControlAllowed =>
            this.CollapseExpandOnReadOnlyControl == DocumentCapability.Enabled;

        /// <summary>
        /// Resetting both override properties to Default turns their derived flags false, because
        /// those flags accept only Enabled.
        /// </summary>
        protected internal override void ResetCore()
        {
            this.Group = DocumentCapability.Default;
            this.Ungroup = DocumentCapability.Default;
            this.Collapse = DocumentCapability.Default;
            this.Expand = DocumentCapability.Default;
            this.ChangeSettings = DocumentCapability.Default;
            this.CollapseExpandOnProtectedSheet = DocumentCapability.Default;
            this.CollapseExpandOnReadOnlyControl = DocumentCapability.Default;
        }

        /// <summary>
        /// Field-level copy of all seven capabilities with no notifications; a null argument throws
        /// before any field has been written.
        /// </summary>
        protected internal void CopyFrom(SpreadsheetGroupBehaviorOptions value)
        {
            this.group = value.Group;
            this.ungroup = value.Ungroup;
            this.collapse = value.Collapse;
            this.expand = value.Expand;
            this.changeSettings = value.ChangeSettings;
            this.collapseExpandOnProtectedSheet = value.CollapseExpandOnProtectedSheet;
            this.collapseExpandOnReadOnlyControl = value.CollapseExpandOnReadOnlyControl;
        }

        /// <summary>
        /// Copies through the setters after the base copy, and only when options is of this same
        /// type, so each differing value raises its own OnChanged.
        /// </summary>
        public override void Assign(BaseOptions options)
        {
            base.Assign(options);
            SpreadsheetGroupBehaviorOptions local1 = options as SpreadsheetGroupBehaviorOptions;
            if (local1 != null)
            {
                this.Group = local1.Group;
                this.Ungroup = local1.Ungroup;
                this.Collapse = local1.Collapse;
                this.Expand = local1.Expand;
                this.ChangeSettings = local1.ChangeSettings;
                this.CollapseExpandOnProtectedSheet = local1.CollapseExpandOnProtectedSheet;
                this.CollapseExpandOnReadOnlyControl = local1.CollapseExpandOnReadOnlyControl;
            }
        }
    }

    /// <summary>
    /// Five protection capabilities with derived bools, all resolved through IsAllowed and all
    /// following the same guarded setter pattern.
    /// </summary>
    [ComVisible(true)]
    public class SpreadsheetProtectionBehaviorOptions : SpreadsheetNotificationOptions
    {
        /// <summary>
        /// Uninitialized fields holding the enum's zero value until first written.
        /// </summary>
        private DocumentCapability protectSheet;
        private DocumentCapability protectWorkbook;
        private DocumentCapability unprotectSheet;
        private DocumentCapability unprotectWorkbook;
        private DocumentCapability allowUsersToEditRange;

        /// <summary>
        /// Protecting a sheet and removing sheet protection are separate capabilities, so one can
        /// be enabled while the other is disabled.
        /// </summary>
        [Description("Gets or sets the document’s capability to protect a worksheet."), NotifyParentProperty(true), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability ProtectSheet
        {
            get => 
                this.protectSheet;
            set
            {
                if (this.protectSheet != value)
                {
                    DocumentCapability protectSheet = this.protectSheet;
                    this.protectSheet = value;
                    this.OnChanged<DocumentCapability>("ProtectSheet", protectSheet, value);
                }
            }
        }

        /// <summary>
        /// Derived from ProtectSheet on each read through IsAllowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ProtectSheetAllowed =>
            this.IsAllowed(this.ProtectSheet);

        /// <summary>
        /// Workbook-level protection is stored apart from sheet-level protection.
        /// </summary>
        [Description("Gets or sets the document’s capability to protect a workbook."), NotifyParentProperty(true), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability ProtectWorkbook
        {
            get => 
                this.protectWorkbook;
            set
            {
                if (this.protectWorkbook != value)
                {
                    DocumentCapability protectWorkbook = this.protectWorkbook;
                    this.protectWorkbook = value;
                    this.OnChanged<DocumentCapability>("ProtectWorkbook", protectWorkbook, value);
                }
            }
        }

        /// <summary>
        /// Derived from ProtectWorkbook on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ProtectWorkbookAllowed =>
            this.IsAllowed(this.ProtectWorkbook);

        /// <summary>
        /// Reports under the name "UnprotectSheet" when the stored value actually changes.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to remove the worksheet protection.")]
        public DocumentCapability UnprotectSheet
        {
            get => 
                this.unprotectSheet;
            set
            {
                if (this.unprotectSheet != value)
                {
                    DocumentCapability unprotectSheet = this.unprotectSheet;
                    this.unprotectSheet = value;
                    this.OnChanged<DocumentCapability>("UnprotectSheet", unprotectSheet, value);
                }
            }
        }

        /// <summary>
        /// Derived from UnprotectSheet on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UnprotectSheetAllowed =>
            this.IsAllowed(this.UnprotectSheet);

        /// <summary>
        /// Governs removing workbook protection, independently of ProtectWorkbook.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(DocumentCapability.Default), Description("Gets or sets the document’s capability to remove the workbook protection.")]
        public DocumentCapability UnprotectWorkbook
        {
            get => 
                this.unprotectWorkbook;
            set
            {
                if (this.unprotectWorkbook != value)
                {
                    DocumentCapability unprotectWorkbook = this.unprotectWorkbook;
                    this.unprotectWorkbook = value;
                    this.OnChanged<DocumentCapability>("UnprotectWorkbook", unprotectWorkbook, value);
                }
            }
        }

        /// <summary>
        /// Derived from UnprotectWorkbook on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UnprotectWorkbookAllowed =>
            this.IsAllowed(this.UnprotectWorkbook);

        /// <summary>
        /// Governs unlocking ranges for editing inside a protected worksheet, apart from the
        /// sheet-level protect and unprotect capabilities.
        /// </summary>
        [NotifyParentProperty(true), Description("Gets or sets the document’s capability to unlock ranges in a protected worksheet for editing by authenticated users."), DefaultValue(DocumentCapability.Default)]
        public DocumentCapability AllowUsersToEditRange
        {
            get => 
                this.allowUsersToEditRange;
            set
            {
                if (this.allowUsersToEditRange != value)
                {
                    DocumentCapability allowUsersToEditRange = this.allowUsersToEditRange;
                    this.allowUsersToEditRange = value;
                    this.OnChanged<DocumentCapability>("AllowUsersToEditRange", allowUsersToEditRange, value);
                }
            }
        }

        /// <summary>
        /// Derived from AllowUsersToEditRange on each read through IsAllowed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowUsersToEditRangeAllowed =>
            this.IsAllowed(this.AllowUsersToEditRange);

        /// <summary>
        /// Each property that differs from Default raises a notification as it is reset; the others
        /// stay silent.
        /// </summary>
        protected internal override void ResetCore()
        {
            this.ProtectSheet = DocumentCapability.Default;
            this.ProtectWorkbook = DocumentCapability.Default;
            this.UnprotectSheet = DocumentCapability.Default;
            this.UnprotectWorkbook = DocumentCapability.Default;
            this.AllowUsersToEditRange = DocumentCapability.Default;
        }

        /// <summary>
        /// Field-level copy of all five capabilities with no notifications; a null argument throws
        /// before any field has been written.
        /// </summary>
        protected internal void CopyFrom(SpreadsheetProtectionBehaviorOptions value)
        {
            this.protectSheet = value.ProtectSheet;
            this.protectWorkbook = value.ProtectWorkbook;
            this.unprotectSheet = value.UnprotectSheet;
            this.unprotectWorkbook = value.UnprotectWorkbook;
            this.allowUsersToEditRange = value.AllowUsersToEditRange;
        }

        /// <summary>
        /// Copies the base part, then the five capabilities through their setters, only when
        /// options is a SpreadsheetProtectionBehaviorOptions.
        /// </summary>
        public override void Assign(BaseOptions options)
        {
            base.Assign(options);
            SpreadsheetProtectionBehaviorOptions local1 = options as SpreadsheetProtectionBehaviorOptions;
            if (local1 != null)
            {
                this.ProtectSheet = local1.ProtectSheet;
                this.ProtectWorkbook = local1.ProtectWorkbook;
                this.UnprotectSheet = local1.UnprotectSheet;
                this.UnprotectWorkbook = local1.UnprotectWorkbook;
                this.AllowUsersToEditRange = local1.AllowUsersToEditRange;
            }
        }
    }

    /// <summary>
    /// Exception signalling an unsupported format; it adds no members beyond its fixed message.
    /// </summary>
    public class SpreadsheetUnsupportedFormatException : Exception
    {
        /// <summary>
        /// The only constructor, so every instance carries the same fixed message and no inner
        /// exception.
        /// </summary>
        public SpreadsheetUnsupportedFormatException() : base("unsupported")
        {
        }
    }
}
