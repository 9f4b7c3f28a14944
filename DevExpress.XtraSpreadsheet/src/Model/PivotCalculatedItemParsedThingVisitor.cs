/*
 * Collects the item reference of each SxName token in a parsed expression, starting a new list on
 * every call.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCalculatedItemParsedThingVisitor : ParsedThingVisitor {
		List<PivotItemReference> result;
		public List<PivotItemReference> CalculateReferences(ParsedExpression expression) {
			this.result = new List<PivotItemReference>();
			Process(expression);
			return result;
		}
		public override void Visit(ParsedThingSxName thing) {
			// The base visit runs first, then the reference is added.
			base.Visit(thing);
			result.Add(thing.GetItemReference());
		}
	}
}
