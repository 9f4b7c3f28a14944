/*
 * Defines the auto-complete entry kinds: an abstract base that holds the name and three subclasses
 * that each pair that name with the model object behind it (a spreadsheet function, a defined name
 * or a table). Each subclass also reports a fixed ObjectType for its kind. The name is passed in
 * separately and never read from the wrapped object, so the listed text is whatever the caller
 * chose.
 */
namespace DevExpress.XtraSpreadsheet.Model
{
    #region using
    using DevExpress.XtraSpreadsheet.Commands.Internal;
    using DevExpress.Spreadsheet.Functions;
    #endregion
    #region AutoCompleteSuggestedObject (abstract class)
    /// <summary>
    /// One auto-complete entry. Name is what gets listed and matched; ObjectType selects the icon
    /// and breaks ties when sorting.
    /// </summary>
    public abstract class AutoCompleteSuggestedObject
    {
        protected AutoCompleteSuggestedObject(string name)
        {
            Name = name;
        }

        public abstract AutoCompleteSuggestedObjectType ObjectType { get; }

        /// <summary>
        /// The setter is private and used only by the constructor, so an entry's name cannot change
        /// after it is built.
        /// </summary>
        public string Name { get; private set; }
    }
    #endregion

    public class AutoCompleteSuggestedFunction : AutoCompleteSuggestedObject
    {
        /// <summary>
        /// Stored as passed, with no null check, so Function returns null if null was given.
        /// </summary>
        readonly ISpreadsheetFunction function;

        public AutoCompleteSuggestedFunction(string name, ISpreadsheetFunction function)
            : base(name)
        {
            this.function = function;
        }

        /// <summary>
        /// This fixed value is what AutoCompleteSuggestedObjects.Sort compares when two names are
        /// equal.
        /// </summary>
        public override AutoCompleteSuggestedObjectType ObjectType { get { return AutoCompleteSuggestedObjectType.Function; } }

        public ISpreadsheetFunction Function { get { return function; } }
    }

    public class AutoCompleteSuggestedDefinedName : AutoCompleteSuggestedObject
    {
        readonly DefinedName definedName;

        public AutoCompleteSuggestedDefinedName(string name, DefinedName definedName)
            : base(name)
        {
            this.definedName = definedName;
        }

        public override AutoCompleteSuggestedObjectType ObjectType { get { return AutoCompleteSuggestedObjectType.DefinedName; } }

        public DefinedName DefinedName { get { return definedName; } }
    }

    public class AutoCompleteSuggestedTable : AutoCompleteSuggestedObject
    {
        readonly Table table;

        public AutoCompleteSuggestedTable(string name, Table table)
            : base(name)
        {
            this.table = table;
        }

        public override AutoCompleteSuggestedObjectType ObjectType { get { return AutoCompleteSuggestedObjectType.Table; } }

        public Table Table { get { return table; } }
    }
}
