/*
 * Resolves a clash between a defined name being added and the names already in use. A validator
 * classifies a candidate name, a provider keeps rewriting the name until the validator reports it
 * unique, and the resolve service joins them. The service puts the suggestion into event args and
 * raises the model's conflict-resolving event, so handlers can change the result before it is
 * returned.
 */
namespace DevExpress.XtraSpreadsheet.Services.Implementation {
	using System;
	using System.Linq;
	using DevExpress.Spreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	#region DefinedNameValidator
	public class DefinedNameValidator : IDefinedNameValidator {
		#region IDefinedNameValidator
		/// <summary>
		/// Checks run in a fixed order, so a name that is both a defined name and a table name
		/// reports ExistingName, and an invalid identifier reports InvalidName before any lookup.
		/// </summary>
		public virtual DefinedNameStatus Validate(string name, IUsedNameSet usedNames) {
			if (!WorkbookDataContext.IsIdent(name))
				return DefinedNameStatus.InvalidName;
			if (usedNames.ContainsDefinedName(name))
				return DefinedNameStatus.ExistingName;
			if (usedNames.TableNames.Contains(name))
				return DefinedNameStatus.TableName;
			return DefinedNameStatus.UniqueName;
		}
		#endregion
	}
	#endregion
	#region UniqueDefinedNameProvider
	public class UniqueDefinedNameProvider : IUniqueDefinedNameProvider {
		/// <summary>
		/// The format is applied to the result of the previous try, so "Total" becomes "Total_2",
		/// then "Total_2_2".
		/// </summary>
		public const string DefaultFormat = "{0}_2";
		int MaxTries = 8;
		public UniqueDefinedNameProvider() {
			Format = DefaultFormat;
		}
		#region Properties
		public string Format { get; set; }
		#endregion
		#region IUniqueDefinedNameProvider
		/// <summary>
		/// Only InvalidName results use up one of the MaxTries attempts. ExistingName and TableName
		/// results keep the loop going without counting, and each pass appends to the name again.
		/// </summary>
		public string GetNextUniqueName(string name, IUsedNameSet state, IDefinedNameValidator validator) {
			int tryCount = MaxTries;
			string currentName = name;
			DefinedNameStatus definedNameStatus = DefinedNameStatus.UniqueName;
			do {
				currentName = string.Format(Format, currentName);
				definedNameStatus = validator.Validate(currentName, state);
				if (definedNameStatus == DefinedNameStatus.InvalidName)
					tryCount--;
			} while ((tryCount > 0) && (definedNameStatus != DefinedNameStatus.UniqueName));
			// Reached when eight formatted names in a row fail the identifier check, for example
			// with a Format that adds characters not allowed in a name.
			if (tryCount <= 0)
				throw new InvalidOperationException(string.Format("A specified Format leads to incorrect definedName after {0} tries", MaxTries.ToString()));
			return currentName;
		}
		#endregion
	}
	#endregion
	#region ConflictNameResolveService
	public class ConflictNameResolveService : IConflictNameResolveService {
		#region IConflictNameResolveService
		/// <summary>
		/// The suggested name is computed before the event is raised, so handlers see it in
		/// args.NewName and may replace it. An empty return value means the handler chose
		/// UseExistingName.
		/// </summary>
		public virtual string Resolve(string name, bool conflictWithExistingTable, DocumentModel targetModel, IUsedNameSet usedNames) {
			IDefinedNameValidator validator = CreateDefinedNameValidator();
			IUniqueDefinedNameProvider nameProvider = CreateUniqueDefinedNameProvider();
			DefinedNameStatus status = conflictWithExistingTable ? DefinedNameStatus.TableName : DefinedNameStatus.ExistingName;
			DefinedNameConflictResolvingEventArgs args = new DefinedNameConflictResolvingEventArgs(name, validator, status, usedNames);
			args.NewName = nameProvider.GetNextUniqueName(name, usedNames, validator);
			targetModel.RaiseDefinedNameConflictResolving(args);
			if (args.UseExistingName)
				return string.Empty;
			return args.NewName;
		}
		#endregion
		/// <summary>
		/// These factories are virtual so that a derived service can plug in its own validation or
		/// naming scheme.
		/// </summary>
		public virtual IDefinedNameValidator CreateDefinedNameValidator() {
			return new DefinedNameValidator();
		}
		public virtual IUniqueDefinedNameProvider CreateUniqueDefinedNameProvider() {
			return new UniqueDefinedNameProvider();
		}
	}
	#endregion
}
