/*
 * Appends one ListItem per DataTable row to a DropDownList, with text from a column or a callback;
 * the short overloads use "Code" and "Description".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Renvivik.Extensions;

namespace Renvivik.Extensions.Web
{
	public static class DropDownListX
	{
		public delegate string TLookupTextCallback( DataRow dr );
		public static void IItemsAdd(this DropDownList ddl, DataTable dt)
		{
			ddl.IItemsAdd(dt, "Code", "Description", null);
		}

		public static void IItemsAdd( this DropDownList ddl, DataTable dt, TLookupTextCallback setTextCallback)
		{
			ddl.IItemsAdd(dt, "Code", "Description", setTextCallback);
		}

		public static void IItemsAdd( this DropDownList ddl , DataTable dt, string valueFieldName, string textFieldName , TLookupTextCallback setTextCallback)
		{
			// A missing value column or an empty table adds nothing, and existing items are never
			// cleared.
			if (!dt.Columns.Contains(valueFieldName))
				return;

			if (!dt.IGotRows())
				return;

			// A blank or absent text column makes each item's text equal its value.
			bool isTextFieldNameValid = !textFieldName.IIsNullOrEmpty() && dt.Columns.Contains(textFieldName);

			foreach( DataRow r in dt.Rows )
			{
				var itemValue		= r[valueFieldName].IToString("");
				string itemText;

				// A callback, when given, wins over the text column.
				if (setTextCallback == null)
					itemText = isTextFieldNameValid ? r[textFieldName].IToString("") : itemValue;
				else
					itemText = setTextCallback(r);


				ddl.Items.Add( new ListItem( itemText , itemValue ) );
			}
		}
	}
}
