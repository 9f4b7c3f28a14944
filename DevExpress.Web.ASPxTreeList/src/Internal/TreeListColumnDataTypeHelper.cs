/*
 * Answers whether a tree-list field holds enum values, asking the data helper for the field's type
 * once per field name and caching the answer until Invalidate clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListColumnDataTypeHelper  {
		public TreeListColumnDataTypeHelper(TreeListDataHelper treeDataHelper) {
			// The exception carries no parameter name, so the message does not say which argument
			// was null.
			if (treeDataHelper == null) throw new ArgumentNullException();
			TreeDataHelper = treeDataHelper;
			EnumColumnCache = new Dictionary<string, bool>();
		}
		protected TreeListDataHelper TreeDataHelper { get; private set; }
		protected IDictionary<string, bool> EnumColumnCache { get; private set; }
		/// <summary>
		/// Must be called whenever the bound data or its field types change; otherwise IsEnum keeps
		/// returning answers cached for the old source.
		/// </summary>
		public void Invalidate() {
			EnumColumnCache.Clear();
		}
		/// <summary>
		/// Misses and negative answers are cached too, so each field name reaches GetFieldType at
		/// most once between invalidations.
		/// </summary>
		public bool IsEnum(string fieldName) {
			if (EnumColumnCache.ContainsKey(fieldName))
				return EnumColumnCache[fieldName];
			Type fieldType = TreeDataHelper.GetFieldType(fieldName);
			// A field whose type cannot be resolved is cached as false rather than raising an
			// error.
			return EnumColumnCache[fieldName] = fieldType != null && fieldType.IsEnum;
		}
	}
}
