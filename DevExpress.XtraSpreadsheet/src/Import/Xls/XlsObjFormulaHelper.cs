/*
 * Reduces an object's parsed formula to a single token: the first one whose exact type is in a
 * lazily built set of table, name, error, reference and area kinds. PrepareObjectParsedFormula
 * always returns a new expression. It is empty when the input is null or holds none of those
 * types.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	static class XlsObjFormulaHelper {
		static HashSet<Type> parsedThingTypes;
		static HashSet<Type> ParsedThingTypes { get { return parsedThingTypes ?? (parsedThingTypes = CreateParsedThingTypes()); } }
		static HashSet<Type> CreateParsedThingTypes() {
			HashSet<Type> result = new HashSet<Type>();
			result.Add(typeof(ParsedThingTable));
			result.Add(typeof(ParsedThingDataTable));
			result.Add(typeof(ParsedThingName));
			result.Add(typeof(ParsedThingNameX));
			result.Add(typeof(ParsedThingError));
			result.Add(typeof(ParsedThingRef));
			result.Add(typeof(ParsedThingRefErr));
			result.Add(typeof(ParsedThingRef3d));
			result.Add(typeof(ParsedThingErr3d));
			result.Add(typeof(ParsedThingArea));
			result.Add(typeof(ParsedThingAreaErr));
			result.Add(typeof(ParsedThingArea3d));
			result.Add(typeof(ParsedThingAreaErr3d));
			return result;
		}
		#region PrepareObjectParsedFormula
		public static ParsedExpression PrepareObjectParsedFormula(ParsedExpression expression) {
			ParsedExpression result = new ParsedExpression();
			if (expression == null) return result;
			foreach (IParsedThing item in expression) {
				// Matching compares the runtime type exactly, so subclasses of listed types are
				// skipped. The break keeps only the first hit, so a name token followed by an area
				// token yields just the name token.
				if(ParsedThingTypes.Contains(item.GetType())) {
					result.Add(item);
					break;
				}
			}
			return result;
		}
		#endregion
	}
}
