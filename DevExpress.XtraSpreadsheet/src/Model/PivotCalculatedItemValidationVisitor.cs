/*
 * Walks a calculated-item formula and raises three flags as it meets SxName tokens: positional or
 * relative references, references to a field outside the given index list, and names that do not
 * resolve to one item. Flags are never cleared, so one instance describes one walk.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCalculatedItemValidationVisitor : ParsedThingVisitor {
		readonly List<int> fieldIndices;
		bool hasPositionalReferences;
		bool hasReferencesToOtherField;
		bool hasReferencesToMultipleItemNames;
		/// <summary>
		/// The list holds the field indices treated as the item's own; any other field index sets
		/// the other-field flag.
		/// </summary>
		public PivotCalculatedItemValidationVisitor(List<int> fieldIndices) {
			this.fieldIndices = fieldIndices;
		}
		#region Properties
		public bool HasPositionalReferences {
			get { return hasPositionalReferences; }
			private set { this.hasPositionalReferences = value; }
		}
		public bool HasReferencesToOtherField {
			get { return hasReferencesToOtherField; }
			private set { this.hasReferencesToOtherField = value; }
		}
		public bool HasReferencesToMultipleItemNames {
			get { return hasReferencesToMultipleItemNames; }
			private set { this.hasReferencesToMultipleItemNames = value; }
		}
		#endregion
		#region Visitors
		public override void Visit(ParsedThingSxName thing) {
			base.Visit(thing);
			ItemPair pair = thing.ItemPair;
			if (pair != null) {
				// Positional, other-field and multiple-names flags all accumulate once set, so
				// a later name does not clear them.
				HasPositionalReferences |= pair.IsRelative || pair.IsPosition;
				// Example: with fieldIndices {2}, a pair whose FieldIndex is 3 sets the
				// other-field flag.
				hasReferencesToOtherField |= !fieldIndices.Contains(pair.FieldIndex);
				// A non-relative pair with a negative item index is counted as a multiple-names
				// reference.
				HasReferencesToMultipleItemNames |= !pair.IsRelative && pair.ItemIndex < 0;
			}
			else {
				// Without an item pair, the token's Index is checked against the field list and
				// the name is always counted as a multiple-names reference.
				hasReferencesToOtherField |= !fieldIndices.Contains(thing.Index);
				HasReferencesToMultipleItemNames = true;
			}
		}
		#endregion
	}
}
