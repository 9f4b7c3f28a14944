using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Import.Xls;
using DevExpress.DalratraExport.Xls;
namespace DevExpress.SyvoRia.Export.Xls {
	/// <summary>
	/// Receives the parts of a conditional formatting rule one at a time while it is written to a
	/// legacy binary workbook. Formulas need the RPN context to be encoded.
	/// </summary>
	public interface IXlsCFRuleContentAdapter {
		void SetRuleType(DevExpress.SyvoRia.Model.ConditionalFormattingRuleType ruleType);
		void SetComparisonFunction(DevExpress.SyvoRia.Model.ConditionalFormattingOperator comparisonFunction);
		void SetRuleTemplate(DevExpress.DalratraExport.Xls.XlsCFRuleTemplate ruleTemplate);
		void SetFirstFormula(DevExpress.SyvoRia.Model.ParsedExpression expression, XlsRPNContext context);
		void SetSecondFormula(DevExpress.SyvoRia.Model.ParsedExpression expression, XlsRPNContext context);
		void SetFilterTop(bool value);
		void SetFilterPercent(bool value);
		/// <summary>
		/// Count or percent threshold, read together with the top and percent flags.
		/// </summary>
		void SetFilterValue(int value);
		void SetTextRule(DevExpress.SyvoRia.Model.ConditionalFormattingTextCondition textRule);
		void SetStdDev(int value);
	}
}
