/*
 * Encodes and decodes text in the _xHHHH_ escape form, where four hex digits give a character
 * code. Encoding replaces each character listed in GenerateSymbolsToEscape with its escape. It
 * also marks text that already has the shape of an escape by putting ReadAsIsSymbol in front of
 * it. Decoding turns escapes back into characters and copies a marked escape verbatim. Null or
 * empty input yields an empty string in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace DevExpress.XtraSpreadsheet.Utils
{
	static class EscapedStringHelper
	{
		/// <summary>
		/// One escape is an underscore, 'x', four hex digits and an underscore; for example,
		/// _x0041_ is seven characters long.
		/// </summary>
		const int EscapedSymbolLength = 7; 
		/// <summary>
		/// A six-character prefix that marks the escape right after it as literal text rather than
		/// an encoded character.
		/// </summary>
		const string ReadAsIsSymbol = "_x005F";
		/// <summary>
		/// Filled by SymbolsToEscape on first access.
		/// </summary>
		static HashSet<char> symbolsToEscape = null;
		#region DecodeString
		public static string DecodeString(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			return DecodeStringCore(value);
		}
		static string DecodeStringCore(string value)
		{
			var builder = new StringBuilder();
			int index = 0;
			int valueLength = value.Length;
			while (index < valueLength)
			{
				var isDecoded = false;
				var ch = value[index];
				// The length check guarantees that the seven characters read below exist; an
				// underscore too close to the end is copied unchanged.
				if (ch == '_' && index + EscapedSymbolLength <= valueLength)
				{
					// The prefix is tested first because _x005F followed by an underscore also
					// matches IsEscapedSymbol; tested the other way round, the prefix would itself
					// be decoded into a single character.
					if (IsReadAsIsSymbol(value, index))
					{
						// Skip the six-character prefix. A full escape right after it is copied
						// verbatim, so _x005F_x0041_ yields _x0041_; if no escape follows, the
						// prefix is dropped and the loop resumes at the next character.
						index += 6;
						if (IsEscapedSymbol(value, index))
						{
							builder.Append(value.Substring(index, EscapedSymbolLength));
							index += EscapedSymbolLength;
						}
						isDecoded = true;
					}
					else if (IsEscapedSymbol(value, index))
					{
						// Builds the code from the four hex digits, most significant first:
						// _x0041_ gives 0*4096 + 0*256 + 4*16 + 1 = 65, which is appended as 'A'.
						int c = HexCharToInt(value[index + 2]) * 16 * 16 * 16 +
								HexCharToInt(value[index + 3]) * 16 * 16 +
								HexCharToInt(value[index + 4]) * 16 +
								HexCharToInt(value[index + 5]);
						builder.Append((char)c);
						index += EscapedSymbolLength;
						isDecoded = true;
					}
				}
				if (!isDecoded)
				{
					builder.Append(ch);
					index++;
				}
			}
			return builder.ToString();
		}
		#endregion
		#region EncodeString
		public static string EncodeString(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			return EncodeStringCore(value);
		}
		static string EncodeStringCore(string value)
		{
			var builder = new StringBuilder();
			int valueLength = value.Length;
			int i = 0;
			while (i < valueLength)
			{
				// Text already shaped like an escape gets the ReadAsIsSymbol prefix so that
				// decoding keeps it literal: _x0041_ becomes _x005F_x0041_.
				if ((i + EscapedSymbolLength <= valueLength) && IsEscapedSymbol(value, i))
				{
					builder.Append(ReadAsIsSymbol);
					builder.Append(value.Substring(i, EscapedSymbolLength));
					i += EscapedSymbolLength;
				}
				else
				{
					var ch = value[i];
					// Listed characters become a four-digit upper-case hex escape, for example
					// '\x001B' gives _x001B_; all other characters are copied as they are.
					if (SymbolsToEscape.Contains(ch))
						builder.Append(string.Format("_x{0:X4}_", (int)ch).ToString());
					else
						builder.Append(ch);
					i++;
				}
			}
			return builder.ToString();
		}
		#endregion
		static HashSet<char> SymbolsToEscape
		{
			get { return symbolsToEscape ?? (symbolsToEscape = GenerateSymbolsToEscape()); }
		}
		static HashSet<char> GenerateSymbolsToEscape()
		{
			return new HashSet<char>
					{
						'\x0001', '\x0002', '\x0003', '\x0004', '\x0005', '\x0006', '\x0007', '\x0008',
						'\x000A', '\x000B', '\x000C', '\x000D', '\x000E', '\x000F', '\x0010', '\x0011',
						'\x0012', '\x0013', '\x0014', '\x0015', '\x0016', '\x0017', '\x0018', '\x0019',
						'\x001A', '\x001B', '\x001C', '\x001D', '\x001E', '\x001F'
					};
		}
		static bool IsReadAsIsSymbol(string source, int index)
		{
			return (source[index] == '_') &&
					(source[index + 1] == 'x') &&
					(source[index + 2] == '0') &&
					(source[index + 3] == '0') &&
					(source[index + 4] == '5') &&
					(source[index + 5] == 'F');
		}
		static bool IsEscapedSymbol(string source, int index)
		{
			// The bounds check comes first, so callers may pass an index near the end of the
			// string without an out-of-range read.
			return (index + EscapedSymbolLength <= source.Length) && (source[index] == '_') &&
					(source[index + 1] == 'x') && IsHexNumbers(source, index + 2, 4) && (source[index + 6] == '_');
		}
		static bool IsHexNumbers(string source, int index, int count)
		{
			for (int i = 0; i < count; i++)
			{
				if (!IsHexNumber(source[index + i]))
					return false;
			}
			return true;
		}
		static bool IsHexNumber(char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}
		static int HexCharToInt(char c)
		{
			// Assumes c has already passed IsHexNumber; upper- and lower-case letters both map to
			// 10 through 15, so 'B' and 'b' each give 11.
			return (c <= '9') ? (c - '0') : (((c <= 'F') ? (c - 'A') : (c - 'a')) + 10);
		}
	}
}
