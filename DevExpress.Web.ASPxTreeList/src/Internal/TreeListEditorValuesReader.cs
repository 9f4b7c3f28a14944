/*
 * Parses a space-separated editor-value string and stores each value as the editing value of its
 * column's field. The layout is a count, then per item a column index, a length and that many
 * characters followed by one separator; "1 0 3 abc" sets column 0 to "abc".
 */
using System;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListEditorValuesReader {
		int readerPos; 
		string serializedValues;
		ASPxTreeList treeList;
		public TreeListEditorValuesReader(ASPxTreeList treeList) {
			this.treeList = treeList;
		}
		protected ASPxTreeList TreeList { get { return treeList; } }
		protected TreeListDataHelper DataHelper { get { return TreeList.TreeDataHelper; } }
		protected string SerializedValues { get { return serializedValues; } }
		public void Read(string state, bool ignoreInvalidValues) {
			// A null or empty state leaves every editing value untouched.
			if(string.IsNullOrEmpty(state)) return;
			readerPos = 0;
			this.serializedValues = state;
			// The count, index and length are parsed outside the try block, so malformed numbers
			// throw even when ignoreInvalidValues is set.
			int itemCount = int.Parse(ReadToSeparator());
			while(itemCount-- > 0) {
				int columnIndex = int.Parse(ReadToSeparator());
				int valueLength = int.Parse(ReadToSeparator());
				string v = null;
				// A length of -1 stands for a null value; Read(0) still steps over its separator.
				if(valueLength > -1) {
					v = Read(valueLength);
				} else {
					Read(0);
				}
				TreeListDataColumn column = TreeList.Columns[columnIndex] as TreeListDataColumn;
				// Values for non-data columns are consumed but not stored, so the position stays
				// in step with the string.
				if(column != null) {
					try {
						object val = v;
						// Client strings are converted only during editing or batch editing;
						// otherwise the raw string is stored.
						if(TreeList.IsEditing || TreeList.IsNewNodeEditing || TreeList.RenderHelper.AllowBatchEditing) {
							val = TreeList.UpdateClientValue(v, column, TreeList.IsNewNodeEditing, DataHelper.EditingKey);
						}
						DataHelper.SetEditingValue(column.FieldName, val);
					} catch {
						if(!ignoreInvalidValues) throw;
					}
				}
			}
		}
		string ReadToSeparator() {
			int separatorPos = SerializedValues.IndexOf(' ', readerPos);
			// Without a further space the rest of the string is returned as the token.
			string s = separatorPos < 0 ? SerializedValues.Substring(readerPos) : SerializedValues.Substring(readerPos, separatorPos - readerPos);
			readerPos = 1 + separatorPos;
			return s;
		}
		string Read(int length) {
			string s = SerializedValues.Substring(readerPos, length);
			// Advances past the value and the single separator that follows it.
			readerPos += 1 + length;
			return s;
		}
	}
}
