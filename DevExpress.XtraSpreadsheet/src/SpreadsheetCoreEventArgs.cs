/*
 * Defines an event-args type that reports which groups of document properties changed, and a set
 * of spreadsheet option classes built on one notifying base. Each public option setter returns
 * early when the value is unchanged, otherwise stores it and calls OnChanged with the property
 * name and the old and new values. Construction runs Initialize and then Reset, and each derived
 * constructor calls Reset once more. Reset runs the subclass's ResetCore between BeginUpdate and
 * EndUpdate. CopyFrom goes through the public setters, so only values that differ raise a change
 * notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Serializing;
namespace DevExpress.XtraSpreadsheet {
	#region DocumentPropertiesChangedEventArgs
	[ComVisible(true)]
	public class DocumentPropertiesChangedEventArgs : EventArgs {
		/// <summary>
		/// Internal, so only this assembly creates these arguments; both flags may be true when
		/// built-in and custom properties changed together.
		/// </summary>
		internal DocumentPropertiesChangedEventArgs(bool builtInPropertiesChanged, bool customPropertiesChanged) {
			BuiltInPropertiesChanged = builtInPropertiesChanged;
			CustomPropertiesChanged = customPropertiesChanged;
		}
		public bool BuiltInPropertiesChanged { get; private set; }
		public bool CustomPropertiesChanged { get; private set; }
	}
	#endregion
	#region SpreadsheetNotificationOptions
	/// <summary>
	/// Base for the option classes; a subclass supplies ResetCore with its defaults and raises
	/// change notifications through OnChanged&lt;T&gt;.
	/// </summary>
	public abstract class SpreadsheetNotificationOptions : BaseOptions {
		protected internal abstract void ResetCore();
		/// <summary>
		/// Initialize and Reset are virtual calls made from this constructor, so the derived
		/// overrides run before the derived constructor body; derived field initializers have
		/// already run by then.
		/// </summary>
		protected SpreadsheetNotificationOptions() : base() {
			Initialize();
			Reset();
		}
		/// <summary>
		/// The event hides the inherited Changed with new, but add and remove forward to
		/// ChangedCore, so handlers attached here go to that handler list.
		/// </summary>
		public new event BaseOptionChangedEventHandler Changed { add { ChangedCore += value; } remove { ChangedCore -= value; } }
		protected internal virtual void Initialize() {
		}
		public override void Reset() {
			BeginUpdate();
			try {
				// ResetCore overrides may write fields directly or use setters; the surrounding
				// update bracket applies either way.
				ResetCore();
			}
			finally {
				// In finally, so EndUpdate still runs if ResetCore throws, keeping BeginUpdate and
				// EndUpdate paired.
				EndUpdate();
			}
		}
		/// <summary>
		/// Wraps the name and both values in BaseOptionChangedEventArgs; T lets each setter pass
		/// its own value type, such as bool, int or an enum.
		/// </summary>
		protected internal virtual void OnChanged<T>(string name, T oldValue, T newValue) {
			OnChanged(new BaseOptionChangedEventArgs(name, oldValue, newValue));
		}
		/// <summary>
		/// Returns true for Default or Enabled; any other DocumentCapability value returns false.
		/// </summary>
		protected internal bool IsAllowed(DocumentCapability option) {
			return (option == DocumentCapability.Default) || (option == DocumentCapability.Enabled);
		}
	}
	#endregion
	#region SpreadsheetDataSourceLoadingOptions
	[TypeConverter("DevExpress.XtraSpreadsheet.Design.DataSourceLoadingTypeConverter, DevExpress.XtraSpreadsheet.v18.2.Design")]
	public class SpreadsheetDataSourceLoadingOptions : SpreadsheetNotificationOptions {
		const SpreadsheetCustomAssemblyBehavior defaultCustomAssemblyBehavior = SpreadsheetCustomAssemblyBehavior.NeverLoad;
		/// <summary>
		/// This initializer runs before the base constructor, so the field already holds NeverLoad
		/// when the base constructor's Reset calls ResetCore.
		/// </summary>
		SpreadsheetCustomAssemblyBehavior customAssemblyBehavior = defaultCustomAssemblyBehavior;
		public SpreadsheetDataSourceLoadingOptions() : base() {
			Reset();
		}
		[
			Description("Specifies the behavior when the EFDataSource attempts to load a custom assembly during mail merge."),
			DefaultValue(defaultCustomAssemblyBehavior),
			NotifyParentProperty(true)]
		public SpreadsheetCustomAssemblyBehavior CustomAssemblyBehavior {
			get { return customAssemblyBehavior; }
			set {
				if (customAssemblyBehavior == value)
					return;
				SpreadsheetCustomAssemblyBehavior oldValue = customAssemblyBehavior;
				customAssemblyBehavior = value;
				OnChanged("CustomAssemblyBehavior", oldValue, value);
			}
		}
		/// <summary>
		/// Goes through the property setter, so unlike the other ResetCore overrides here,
		/// resetting from a non-default value raises Changed for CustomAssemblyBehavior.
		/// </summary>
		protected internal override void ResetCore() {
			CustomAssemblyBehavior = defaultCustomAssemblyBehavior;
		}
	}
	#endregion

	#region SpreadsheetCellOptions
	[ComVisible(true)]
	public class SpreadsheetCellOptions : SpreadsheetNotificationOptions, ISupportsCopyFrom<SpreadsheetCellOptions> {
		public SpreadsheetCellOptions() : base() {
			Reset();
		}
		bool autoFitMergedCellRowHeight;
		[
			Description("Gets or sets a value indicating whether the row height can be automatically adjusted for cells merged across a row and containing wrapped text."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool AutoFitMergedCellRowHeight {
			get { return autoFitMergedCellRowHeight; }
			set {
				if (autoFitMergedCellRowHeight == value)
					return;
				bool oldValue = autoFitMergedCellRowHeight;
				autoFitMergedCellRowHeight = value;
				OnChanged("AutoFitMergedCellRowHeight", oldValue, value);
			}
		}
		bool keepCellAlignmentOnShowFormulas;
		[
			Description("Gets or sets a value indicating whether cell alignment should be preserved when the Show Formulas mode is enabled."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool KeepCellAlignmentOnShowFormulas {
			get { return keepCellAlignmentOnShowFormulas; }
			set {
				if (keepCellAlignmentOnShowFormulas == value)
					return;
				bool oldValue = keepCellAlignmentOnShowFormulas;
				keepCellAlignmentOnShowFormulas = value;
				OnChanged("KeepCellAlignmentOnShowFormulas", oldValue, value);
			}
		}
		/// <summary>
		/// Writes the fields directly, bypassing the setters, so the reset itself raises no
		/// per-property Changed notification.
		/// </summary>
		protected internal override void ResetCore() {
			this.autoFitMergedCellRowHeight = false;
			this.keepCellAlignmentOnShowFormulas = false;
		}
		#region ISupportsCopyFrom<SpreadsheetCellOptions> Members
		/// <summary>
		/// Copies through the setters, so each property raises Changed only if its value differs; a
		/// null argument throws NullReferenceException on the first read.
		/// </summary>
		public void CopyFrom(SpreadsheetCellOptions value) {
			this.AutoFitMergedCellRowHeight = value.AutoFitMergedCellRowHeight;
			this.KeepCellAlignmentOnShowFormulas = value.KeepCellAlignmentOnShowFormulas;
		}
		#endregion
	}
	#endregion

	#region RealTimeDataOptions
	[ComVisible(true)]
	public class RealTimeDataOptions : SpreadsheetNotificationOptions {
		const RealTimeDataRefreshMode defaultRefreshMode = RealTimeDataRefreshMode.ByTimer;
		/// <summary>
		/// Default for ThrottleInterval, used by both ResetCore and the DefaultValue attribute.
		/// </summary>
		const int defaultThrottleInterval = 500;
		RealTimeDataRefreshMode refreshMode;
		int throttleInterval;
		public RealTimeDataOptions() : base() {
			Reset();
		}
		#region Properties
		[
			Description("Gets or sets a value that indicates how the update of the real time data is initiated."),
			DefaultValue(RealTimeDataRefreshMode.ByTimer),
			NotifyParentProperty(true)]
		public RealTimeDataRefreshMode RefreshMode {
			get { return refreshMode; }
			set {
				if (refreshMode == value)
					return;
				RealTimeDataRefreshMode oldValue = refreshMode;
				refreshMode = value;
				OnChanged("RefreshMode", oldValue, value);
			}
		}
		/// <summary>
		/// Private and not called in this class; ResetXxx and ShouldSerializeXxx are the name
		/// patterns that System.ComponentModel looks for by reflection for design-time reset and
		/// serialization.
		/// </summary>
		void ResetRefreshMode() {
			RefreshMode = defaultRefreshMode;
		}
		/// <summary>
		/// True only when RefreshMode differs from ByTimer; that non-default value is then written
		/// out.
		/// </summary>
		bool ShouldSerializeRefreshMode() {
			return RefreshMode != defaultRefreshMode;
		}
		[
			Description("Gets or sets the time interval between updates."),
			DefaultValue(defaultThrottleInterval),
			NotifyParentProperty(true)]
		public int ThrottleInterval {
			get { return throttleInterval; }
			set {
				// Clamps the value to at least 1 before comparing. For example, setting 0 or -20
				// stores 1, and if 1 is already stored, no Changed is raised.
				int intInterval = Math.Max(1, value);
				if (throttleInterval == intInterval)
					return;
				int oldValue = throttleInterval;
				throttleInterval = intInterval;
				OnChanged("ThrottleInterval", oldValue, intInterval);
			}
		}
		#endregion
		/// <summary>
		/// Direct field writes, so the default of 500 is not clamped; 500 is already above 1.
		/// </summary>
		protected internal override void ResetCore() {
			this.refreshMode = defaultRefreshMode;
			this.throttleInterval = defaultThrottleInterval;
		}
	}
	#endregion
	#region SpreadsheetClipboardOptions
	[ComVisible(true)]
	public class SpreadsheetClipboardOptions : SpreadsheetNotificationOptions, ISupportsCopyFrom<SpreadsheetClipboardOptions> {
		bool disallowDelimiterWithinFields;
		bool allowFormulasInBiff8;
		bool keepThemeColors;
		bool keepThemeFonts;
		public SpreadsheetClipboardOptions() : base() {
			Reset();
		}
		[
			Description("Gets or sets whether to process double quotes within an inserted tab-delimited text."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool DisallowDelimiterWithinFields {
			get { return disallowDelimiterWithinFields; }
			set {
				if (disallowDelimiterWithinFields == value)
					return;
				bool oldValue = disallowDelimiterWithinFields;
				disallowDelimiterWithinFields = value;
				OnChanged("DisallowDelimiterWithinFields", oldValue, value);
			}
		}
		/// <summary>
		/// Kept out of the property grid, IntelliSense and designer serialization, but still a
		/// public, notifying property.
		/// </summary>
		[
			Description("This member supports the internal infrastructure and is not intended to be used directly from your code."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowFormulasInBiff8 {
			get { return allowFormulasInBiff8; }
			set {
				if (allowFormulasInBiff8 == value)
					return;
				bool oldValue = allowFormulasInBiff8;
				allowFormulasInBiff8 = value;
				OnChanged("AllowFormulasInBiff8", oldValue, value);
			}
		}
		[
			Description("Gets or sets whether to keep the current workbook’s theme colors when its data is copied to an external spreadsheet application."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool KeepThemeColors {
			get { return keepThemeColors; }
			set {
				if (keepThemeColors == value)
					return;
				bool oldValue = keepThemeColors;
				keepThemeColors = value;
				OnChanged("KeepThemeColors", oldValue, value);
			}
		}
		[
			Description("Gets or sets whether to keep the current workbook’s major and minor theme fonts when its data is copied to an external spreadsheet application."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool KeepThemeFonts {
			get { return keepThemeFonts; }
			set {
				if (keepThemeFonts == value)
					return;
				bool oldValue = keepThemeFonts;
				keepThemeFonts = value;
				OnChanged("KeepThemeFonts", oldValue, value);
			}
		}
		/// <summary>
		/// All four clipboard flags return to false without going through their setters.
		/// </summary>
		protected internal override void ResetCore() {
			this.disallowDelimiterWithinFields = false;
			this.allowFormulasInBiff8 = false;
			this.keepThemeColors = false;
			this.keepThemeFonts = false;
		}
		#region ISupportsCopyFrom<SpreadsheetClipboardOptions> Members
		/// <summary>
		/// Copies all four flags, including the hidden AllowFormulasInBiff8.
		/// </summary>
		public void CopyFrom(SpreadsheetClipboardOptions value) {
			this.DisallowDelimiterWithinFields = value.DisallowDelimiterWithinFields;
			this.AllowFormulasInBiff8 = value.AllowFormulasInBiff8;
			this.KeepThemeColors = value.KeepThemeColors;
			this.KeepThemeFonts = value.KeepThemeFonts;
		}
		#endregion
	}
	#endregion
	#region SpreadsheetCopyOptions
	[ComVisible(true)]
	public class SpreadsheetCopyOptions : SpreadsheetNotificationOptions, ISupportsCopyFrom<SpreadsheetCopyOptions> {
		public SpreadsheetCopyOptions() : base() {
			Reset();
		}
		bool keepSourceThemeColors;
		[
			Description("Gets or sets a value indicating whether to keep theme colors for data copied from a workbook with a different theme."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool KeepSourceThemeColors {
			get { return keepSourceThemeColors; }
			set {
				if (keepSourceThemeColors == value)
					return;
				bool oldValue = keepSourceThemeColors;
				keepSourceThemeColors = value;
				OnChanged("KeepSourceThemeColors", oldValue, value);
			}
		}
		bool keepSourceThemeFonts;
		[
			Description("Gets or sets a value indicating whether to keep major and minor theme fonts for data copied from a workbook with a different theme."),
			DefaultValue(false),
			NotifyParentProperty(true)]
		public bool KeepSourceThemeFonts {
			get { return keepSourceThemeFonts; }
			set {
				if (keepSourceThemeFonts == value)
					return;
				bool oldValue = keepSourceThemeFonts;
				keepSourceThemeFonts = value;
				OnChanged("KeepSourceThemeFonts", oldValue, value);
			}
		}
		/// <summary>
		/// True if any of the three flags is set. For example, with both Keep flags false and
		/// ConvertThemeColorsToRGB true, the result is still true.
		/// </summary>
		protected internal bool ConvertSourceTheme { get { return keepSourceThemeColors || keepSourceThemeFonts || ConvertThemeColorsToRGB; } }
		/// <summary>
		/// A plain auto-property with no equality check and no OnChanged call, so setting it never
		/// raises Changed.
		/// </summary>
		protected internal bool ConvertThemeColorsToRGB { get; set; }
		protected internal override void ResetCore() {
			this.keepSourceThemeColors = false;
			this.keepSourceThemeFonts = false;
			// The auto-property is cleared through its setter, which raises nothing, consistent
			// with the direct field writes above.
			this.ConvertThemeColorsToRGB = false;
		}
		#region ISupportsCopyFrom<SpreadsheetCopyOptions> Members
		/// <summary>
		/// The two Keep flags notify through their setters only when they change;
		/// ConvertThemeColorsToRGB is copied silently.
		/// </summary>
		public void CopyFrom(SpreadsheetCopyOptions value) {
			this.KeepSourceThemeColors = value.KeepSourceThemeColors;
			this.KeepSourceThemeFonts = value.KeepSourceThemeFonts;
			this.ConvertThemeColorsToRGB = value.ConvertThemeColorsToRGB;
		}
		#endregion
	}
	#endregion
}
