/*
 * Builds a WebMenuItem's Attributes list from a DataTable. Each row becomes a WebItemAttribute,
 * and only rows whose WebItemSeq matches the item are kept. One ref-module-code attribute is
 * dropped before the list is assigned.
 */
using System.Linq;
using Renvivik.Model.CommunityPortal.Menu;
using Renvivik.Extensions;

namespace Renvivik.Model.ModelExtensions
{
	public static class ModelExtensions
	{
		public static void IMapAttributes(this WebMenuItem model, System.Data.DataTable dt)
		{
			// Every row is converted first and filtered by WebItemSeq afterwards, so the table may
			// hold attributes for many items at once.
			var attributes = dt.Rows.IAsEnumerable()
				.Select<System.Data.DataRow, WebItemAttribute>(r =>
				 new WebItemAttribute(r["AttributeValue"].IToString(), r["AttributeValueType"].IToString())
				 {
					 WebItemAttributeSeq = r["WebItemAttributeSeq"].IToInt()
					 , WebItemSeq = r["WebItemSeq"].IToInt()
					 , AttributeTypeName = r["AttributeType"].IToString("unknown")
					 , ActiveFlag = r["ActiveFlag"].IToBool()
					 , YearLevelCampus = r["YearLevelCampus"].IToString()
					 , YearLevelGroup = r["YearLevelGroup"].IToString()
				 }).Where(param => param.WebItemSeq == model.WebItemSeq).ToList();

			// The type name is lower-cased and matched by substring, so "RefModuleCode" and
			// "XRefModuleCodeY" both count.
			var refModules = attributes.Where(a => a.AttributeTypeName.ToLower().Contains("refmodulecode")).ToList();
			if (refModules.IAny())
			{
				// Only the first match is removed; if the item has two ref-module-code attributes,
				// the second stays in the list.
				attributes.Remove(refModules.First());
			}
			model.Attributes = attributes;
		}
	}
}
