namespace DevExpress.XtraSpreadsheet.Model
{
    using System.Runtime.CompilerServices;
    using DevExpress.XtraSpreadsheet.Model.History;

    /// <summary>
    /// Represents a history item that stores a change of the <see cref="P:DevExpress.XtraSpreadsheet.Model.FormControlProperties.FormulaMacro"/> property.
    /// </summary>
    public class FormControlPropertiesFormulaMacroHistoryItem : SpreadsheetParsedExpressionHistoryItem
    {
        private readonly FormControlProperties properties;

        /// <summary>
        /// Creates an instance of the <see cref="T:DevExpress.XtraSpreadsheet.Model.FormControlPropertiesFormulaMacroHistoryItem" /> class.
        /// </summary>
        /// <param name="properties">The form control properties to which the new history item should relate.</param>
        /// <param name="oldValue">The parsed expression that specifies the old formula value.</param>
        /// <param name="newValue">The parsed expression that specifies the new formula value.</param>
        public FormControlPropertiesFormulaMacroHistoryItem(FormControlProperties properties, ParsedExpression oldValue, ParsedExpression newValue) : base(properties.DocumentModel, oldValue, newValue)
        {
            this.properties = properties;
        }

        /// <summary>
        /// Gets the form control properties to which the history item relates.
        /// </summary>
        /// <value>A form control properties instance.</value>
        public FormControlProperties Properties =>
            this.properties;

        /// <summary>
        /// Redo and undo write the field directly through the Core setter, so replaying history
        /// never adds new history items.
        /// </summary>
        protected override void RedoCore()
        {
            this.properties.SetFormulaMacroCore(base.NewExpression);
        }

        /// <summary>
        /// Undo restores the expression that was stored before the change.
        /// </summary>
        protected override void UndoCore()
        {
            this.properties.SetFormulaMacroCore(base.OldExpression);
        }

        public override object GetTargetObject() => 
            this.properties;
    }

    /// <summary>
    /// Represents a history item that stores a change of the <see cref="P:DevExpress.XtraSpreadsheet.Model.FormControlProperties.ListItemsSourceRangeFormula"/> property.
    /// </summary>
    public class FormControlPropertiesListItemsSourceRangeFormulaHistoryItem : SpreadsheetParsedExpressionHistoryItem
    {
        private readonly FormControlProperties properties;

        /// <summary>
        /// Creates an instance of the <see cref="T:DevExpress.XtraSpreadsheet.Model.FormControlPropertiesListItemsSourceRangeFormulaHistoryItem" /> class.
        /// </summary>
        /// <param name="properties">The form control properties to which the new history item should relate.</param>
        /// <param name="oldValue">The parsed expression that specifies the old input range source reference.</param>
        /// <param name="newValue">The parsed expression that specifies the new input range source reference.</param>
        public FormControlPropertiesListItemsSourceRangeFormulaHistoryItem(FormControlProperties properties, ParsedExpression oldValue, ParsedExpression newValue) : base(properties.DocumentModel, oldValue, newValue)
        {
            this.properties = properties;
        }

        /// <summary>
        /// Gets the form control properties to which the history item relates.
        /// </summary>
        /// <value>A form control properties instance.</value>
        public FormControlProperties ConditionalFormatting =>
            this.properties;

        /// <summary>
        /// Writes the field only; the selection is not refreshed on undo or redo.
        /// </summary>
        protected override void RedoCore()
        {
            this.properties.SetListItemsSourceRangeFormulaCore(base.NewExpression);
        }

        protected override void UndoCore()
        {
            this.properties.SetListItemsSourceRangeFormulaCore(base.OldExpression);
        }

        public override object GetTargetObject() => 
            this.properties;
    }

    /// <summary>
    /// Represents a history item that stores a change of the <see cref="P:DevExpress.XtraSpreadsheet.Model.FormControlProperties.LinkedFormula"/> property.
    /// </summary>
    public class FormControlPropertiesLinkedFormulaHistoryItem : SpreadsheetParsedExpressionHistoryItem
    {
        private readonly FormControlProperties properties;

        /// <summary>
        /// Creates an instance of the <see cref="T:DevExpress.XtraSpreadsheet.Model.FormControlPropertiesLinkedFormulaHistoryItem" /> class.
        /// </summary>
        /// <param name="properties">The form control properties to which the new history item should relate.</param>
        /// <param name="oldValue">The parsed expression that specifies the old linked cell reference.</param>
        /// <param name="newValue">The parsed expression that specifies the new linked cell reference.</param>
        public FormControlPropertiesLinkedFormulaHistoryItem(FormControlProperties properties, ParsedExpression oldValue, ParsedExpression newValue) : base(properties.DocumentModel, oldValue, newValue)
        {
            this.properties = properties;
        }

        /// <summary>
        /// Gets the form control properties to which the history item relates.
        /// </summary>
        /// <value>A form control properties instance.</value>
        public FormControlProperties ConditionalFormatting =>
            this.properties;

        /// <summary>
        /// Redo writes the linked cell formula directly, without adding history.
        /// </summary>
        protected override void RedoCore()
        {
            this.properties.SetLinkedFormulaCore(base.NewExpression);
        }

        protected override void UndoCore()
        {
            this.properties.SetLinkedFormulaCore(base.OldExpression);
        }

        public override object GetTargetObject() => 
            this.properties;
    }
}
