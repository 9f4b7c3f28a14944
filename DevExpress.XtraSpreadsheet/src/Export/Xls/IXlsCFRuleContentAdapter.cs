/*
 * Declares a write-only interface that fills in one conditional formatting rule's content one call
 * at a time. It has no getters, so an implementer must keep whatever it is given. The calls pass
 * model-side values such as the rule type, the operator and parsed formulas.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraExport.Xls;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	public interface IXlsCFRuleContentAdapter {
		void SetRuleType(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRuleType ruleType);
		void SetComparisonFunction(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingOperator comparisonFunction);
		void SetRuleTemplate(DevExpress.XtraExport.Xls.XlsCFRuleTemplate ruleTemplate);
		/// <summary>
		/// The first and second formula setters each pair a parsed expression with an
		/// XlsRPNContext.
		/// </summary>
		void SetFirstFormula(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, XlsRPNContext context);
		void SetSecondFormula(DevExpress.XtraSpreadsheet.Model.ParsedExpression expression, XlsRPNContext context);
		void SetFilterTop(bool value);
		void SetFilterPercent(bool value);
		void SetFilterValue(int value);
		void SetTextRule(DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition textRule);
		void SetStdDev(int value);
	}
}
