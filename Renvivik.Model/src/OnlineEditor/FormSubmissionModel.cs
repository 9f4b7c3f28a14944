/*
 * Holds one form submission: two-level string-keyed data plus form, tenant, type and an optional
 * user.
 */
using System.Collections.Generic;

namespace Renvivik.Model.OnlineEditor
{
	public class FormSubmissionModel
	{
		public IDictionary<string, IDictionary<string, object>> Data;
		public int? UserSeq;
		public int FormSeq;
		public string TenantCode;
		public OnlineFormEditoSubmissionTypes FormType;
	}
}
