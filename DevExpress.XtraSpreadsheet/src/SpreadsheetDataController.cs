/*
 * Picks the list a spreadsheet binds to, checking an Entity Framework source first, then a
 * HashSet, and otherwise deferring to the base controller.
 */
namespace DevExpress.XtraSpreadsheet {
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.Windows.Forms;
	using DevExpress.Office;
	using DevExpress.DataAccess.EntityFramework;
	using DevExpress.Utils;
	internal class SpreadsheetDataController : OfficeDataController {
		protected override IList GetListSource() {
			EFDataSource efDataSource = base.DataSource as EFDataSource;
			if(efDataSource != null) {
				IList list = ListBindingHelper.GetList(efDataSource, base.DataMember) as IList;
				return list;
			}
			if(base.DataSource != null) {
				Type type = base.DataSource.GetType();
				// A HashSet<T> is enumerable but not an IList, so its items are copied, in
				// enumeration order, into a new List.
				if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(HashSet<>)) {
					List<object> result = new List<object>();
					foreach(object o in ((IEnumerable)base.DataSource)) {
						result.Add(o);
					}
					return result;
				}
			}
			return base.GetListSource();
		}
	}
}
