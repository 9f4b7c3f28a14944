/*
 * Collects the characters of one delimited row into separate fields. The reader feeds
 * DataAccumulator one character at a time through Append. Characters build up in a fixed buffer
 * until a separator flag or a full buffer turns them into a TextFieldInfo in the field list, and
 * the buffer is then zeroed for the next field. Clear must be called between rows, because
 * GetStorage returns the live list, which otherwise keeps growing. TextFieldInfo holds a field's
 * text and can report, as bit flags, which kinds of characters the text contains.
 */
namespace DevExpress.XtraSpreadsheet.Import.Csv {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class TextFieldInfo {
		string value;
		public TextFieldInfo(string data) {
			if (String.IsNullOrEmpty(data))
				this.value = string.Empty;
			else
				this.value = data;
		}
		public TextFieldInfo(char[] data, int count) {
			if (count > 0)
				this.value = new string(data, 0, count);
			else
				this.value = string.Empty;
		}
		/// <summary>
		/// Recomputed on each read by scanning the whole text.
		/// </summary>
		public short GetState { get { return CheckString(); } }
		public int Length { get { return this.value.Length; } }
		public string Text { get { return this.value; } }
		public void SetTrimBlanks(bool isTrim) {
			if(isTrim)
				value = value.Trim();
		}
		/// <summary>
		/// Each character class sets its flag once: digit 1, separator or punctuation 2, control 4,
		/// symbol 8, letter 16. For example "1a," gives 1 | 16 | 2 = 19, and an empty string gives
		/// 0.
		/// </summary>
		short CheckString() {
			short state = 0;
			bool isNonNumeric = true;
			bool isNonPunctuation = true;
			bool isNonDigit = true;
			bool isNonSymbol = true;
			bool isNonControl = true;
			int counter = 0;
			foreach(char ch in this.value) {
				if(isNonDigit && Char.IsDigit(ch)) {
					isNonDigit = false;
					state |= 1;
					counter++;
					continue;
				}
				if(isNonNumeric && Char.IsLetter(ch)) {
					isNonNumeric = false;
					state |= 16;
					counter++;
					continue;
				}
				if(isNonPunctuation) {
					if(Char.IsSeparator(ch) || Char.IsPunctuation(ch)) {
						isNonPunctuation = false;
						state |= 2;
						counter++;
						continue;
					}
				}
				if(isNonDigit && Char.IsDigit(ch)) {
					isNonDigit = false;
					state |= 1;
					counter++;
					continue;
				}
				if(isNonSymbol && Char.IsSymbol(ch)) {
					isNonSymbol = false;
					state |= 8;
					counter++;
					continue;
				}
				if(isNonControl && Char.IsControl(ch)) {
					isNonControl = false;
					state |= 4;
					counter++;
					continue;
				}
				if(counter == 6) {
					break;
				}
			}
			return state;
		}
	}
	class DataAccumulator {
		List<TextFieldInfo> textFields;
		char[] data;
		const int maxLenString = 32767;
		int dataIndex;
		public DataAccumulator() {
			this.Init();
		}
		/// <summary>
		/// Returns true when the character was buffered, and false once a field has been emitted,
		/// which happens on a separator or when 32767 characters are already held. A '\0' is never
		/// stored, so passing it with isSeparator true only flushes the pending field.
		/// </summary>
		public bool Append(char chValue, bool isSeparator) {
			if(isSeparator || dataIndex >= maxLenString) {
				return this.InsertValue();
			}
			if(chValue != '\0')
				data[dataIndex++] = chValue;
			return true;
		}
		public bool IsEmpty() {
			return dataIndex == 0;
		}
		public void Clear() {
			textFields.Clear();
			ClearItem();
		}
		public List<TextFieldInfo> GetStorage() {
			return textFields;
		}
		void Init() {
			textFields = new List<TextFieldInfo>();
			data = new char[maxLenString + 1];
			dataIndex = 0;
		}
		void ClearItem() {
			Array.Clear(data, 0, dataIndex);
			dataIndex = 0;
		}
		/// <summary>
		/// Adds a field even when nothing is buffered, so two separators in a row yield an empty
		/// field.
		/// </summary>
		bool InsertValue() {
			if(dataIndex > 0) {
				textFields.Add(new TextFieldInfo(data, dataIndex));
			} else {
				textFields.Add(new TextFieldInfo(data, 0));
			}
			ClearItem();
			return false;
		}
	}
}
