/*
 * Visitors that scan a parsed formula for function calls. In ContainsFunctionsPredicateBase,
 * Calculate first lets the subclass load its function codes, then walks the expression starting
 * from True. It turns to False whenever a visited ParsedThingFuncVar matches; the subtotal
 * subclass matches the SUBTOTAL code. ContainsOnlySubtotalFunctionPredicate instead counts the
 * calls it visits and reports whether the formula is a single SUBTOTAL call.
 */
using System.Diagnostics;
namespace DevExpress.XtraSpreadsheet.Model {
	#region ContainsFunctionsPredicateBase
	public abstract class ContainsFunctionsPredicateBase : ParsedThingVisitor {
		ConditionCalculationResult result;
		VariantValue error;
		#region Properties
		protected internal ConditionCalculationResult Result { get { return result; } protected set { result = value; } }
		protected internal VariantValue Error { get { return error; } protected set { error = value; } }
		#endregion
		protected internal ConditionCalculationResult Calculate(ParsedExpression expression) {
			SetFunctionCodes();
			// result is reset before each walk, so a False from an earlier expression does not
			// carry over. True means no matching function was visited.
			result = ConditionCalculationResult.True;
			Process(expression);
			return result;
		}
		protected abstract void SetFunctionCodes();
		protected abstract bool CheckFunctionCodes(ParsedThingFuncVar expression);
		public override void Visit(ParsedThingFuncVar expression) {
			if (CheckFunctionCodes(expression))
				result = ConditionCalculationResult.False;
			base.Visit(expression);
		}
	}
	#endregion
	#region ContainsSubtotalFunctionPredicate
	public class ContainsSubtotalFunctionPredicate : ContainsFunctionsPredicateBase {
		int subtotalCode;
		protected override void SetFunctionCodes() {
			this.subtotalCode = FormulaCalculator.FuncSubtotalCode;
		}
		protected override bool CheckFunctionCodes(ParsedThingFuncVar expression) {
			return (expression.FuncCode == this.subtotalCode);
		}
	}
	#endregion
	#region ContainsOnlySubtotalFunctionPredicate
	public class ContainsOnlySubtotalFunctionPredicate : ParsedThingVisitor {
		/// <summary>
		/// Calculate never resets these fields, so a second call on the same instance adds to the
		/// counts left by the first.
		/// </summary>
		int functionCount;
		bool hasSubtotalFunction;
		public bool Calculate(ParsedExpression expression) {
			ReplaceThingsVisitorResult result = Process(expression);
			if (result.IsValidFormula) {
				int index = result.Expression.Count - 1;
				// Besides requiring exactly one call, which is SUBTOTAL, the last thing of the
				// processed expression must be a ParsedThingFuncVar. A formula in which anything
				// else ends the expression is rejected.
				return (hasSubtotalFunction && functionCount == 1) && (result.Expression[index] is ParsedThingFuncVar);
			}
			return false;
		}
		public override void Visit(ParsedThingFuncVar thing) {
			functionCount++;
			if (thing.FuncCode == FormulaCalculator.FuncSubtotalCode)
				hasSubtotalFunction = true;
			base.Visit(thing);
		}
	}
	#endregion
}
