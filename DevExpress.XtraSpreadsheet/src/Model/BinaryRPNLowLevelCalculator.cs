/*
 * Evaluates a formula stored as a byte stream of tokens in reverse Polish order, keeping operand
 * values on a stack that operator and function tokens consume. Evaluate resets the per-run state,
 * suppresses cell creation, brackets the run with real-time-data start and end notifications, and
 * then ProcessCore feeds tokens one by one to ProcessThing until the data ends. ProcessThing reads
 * a type byte and either pushes a value directly or builds a parsed-thing object from the
 * following bytes and lets it evaluate against the stack. After most tokens PurgeMemThings counts
 * down a pending mem token so that its result is converted to that token's data type. If, choose
 * and goto attribute tokens advance the read position to skip branches, and gotoStack records
 * whether a skip is in force for the innermost branch.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Office.Utils;
using DevExpress.XtraExport.Xls;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Keeps all evaluation state in fields, so an instance runs one Evaluate at a time; every
	/// Evaluate call reinitializes that state.
	/// </summary>
	public class BinaryRPNLowLevelCalculator {
		#region Static Members

		/// <summary>
		/// ReadString decodes at most this many bytes per chunk; the char buffer is sized from it
		/// with the encoding's worst case so one chunk always fits.
		/// </summary>
		const int MaxCharBytesSize = 128;

		#endregion

		readonly WorkbookDataContext context;
		/// <summary>
		/// One UTF-8 decoder is reused for all strings; a Decoder keeps an incomplete multibyte
		/// sequence between GetChars calls, so a character split across two chunks still decodes.
		/// </summary>
		readonly Decoder m_decoder;
		readonly int m_maxCharsSize;

		/// <summary>
		/// Operand values; a complete run must leave exactly one value here.
		/// </summary>
		Stack<VariantValue> stack;
		/// <summary>
		/// One entry per if or choose attribute seen: true when that attribute applied a branch
		/// skip, false when both branches are evaluated; popped by function code 1 or 100.
		/// </summary>
		Stack<bool> gotoStack;
		/// <summary>
		/// Tokens left before the pending mem token's result is converted; Evaluate sets it to -1
		/// so the decrements go -2, -3 and never reach zero until ProcessMemThing sets a positive
		/// count.
		/// </summary>
		long memThingCounter;
		ParsedThingMemBase currentMemThing;

		/// <summary>
		/// Decoding buffers, created on the first non-empty string and reused afterwards.
		/// </summary>
		byte[] m_charBytes;
		char[] m_charBuffer;
		byte[] data;
		/// <summary>
		/// Read cursor into data; every Read method advances it past what it consumed.
		/// </summary>
		long position;

		public BinaryRPNLowLevelCalculator(WorkbookDataContext context) {
			this.context = context;

			UTF8Encoding encoding = new UTF8Encoding();
			m_decoder = encoding.GetDecoder();
			m_maxCharsSize = encoding.GetMaxCharCount(MaxCharBytesSize);
		}

		public WorkbookDataContext Context { get { return context; } }

		/// <summary>
		/// Reads from startIndex to the end of data. The finally block sets SuppressCellCreation
		/// back to false even when a token throws. An empty result becomes 0.0; a stack with other
		/// than one value raises an internal exception.
		/// </summary>
		public VariantValue Evaluate(byte[] data, int startIndex) {
			this.memThingCounter = -1;
			this.data = data;
			this.position = startIndex;
			this.stack = new Stack<VariantValue>();
			this.gotoStack = new Stack<bool>();
			this.currentMemThing = null;
			DocumentModel model = Context.Workbook;
			model.SuppressCellCreation = true;
			model.RealTimeDataManager.OnStartExpressionEvaluation();
			try {
				ProcessCore();
			}
			finally {
				model.SuppressCellCreation = false;
				model.RealTimeDataManager.OnEndExpressionEvaluation();
			}

			if (stack.Count != 1)
				Exceptions.ThrowInternalException();

			VariantValue result = stack.Pop();
			if (result.IsEmpty)
				result = 0.0;
			return result;
		}
		/// <summary>
		/// Stops as soon as the top value is ErrorGettingData and leaves that error as the only
		/// stack value, so Evaluate's single-value check still passes and the rest of the stream is
		/// never read.
		/// </summary>
		void ProcessCore() {
			long length = data.Length;
			while (position < length) {
				ProcessThing();
				if (stack.Count > 0 && stack.Peek() == VariantValue.ErrorGettingData) {
					stack.Clear();
					stack.Push(VariantValue.ErrorGettingData);
					return;
				}
			}
		}
		/// <summary>
		/// The same token kind appears under three type bytes that differ only in class bits, for
		/// example 0x3A, 0x5A and 0x7A build the same 3D reference with Reference, Value and Array
		/// data type. Cases that push a value themselves return early; the others build a thing
		/// evaluated at the end of the method.
		/// </summary>
		void ProcessThing() {
			byte type = ReadByte();
			IParsedThing thing = null;
			int sheetDefinitionIndex;
			ParsedThingRef3dRel ref3dRelThing;
			ParsedThingArea3dRel area3dRelThing;
			ParsedThingTable tableThing;
			int count;
			VariantValue value;
			ParsedThingFuncVar funcThing;
			CellPosition refPos;
			CellRange area;
			VariantValue value2;
			VariantArray variantArray;
			RangeVariantArray rangeVariantArray;
			ParsedThingRefRel refRelThing;
			ParsedThingAreaN areaRelThing;
			SheetDefinition definition;
			byte attrType;
			switch (type) {
				case 0x3A:
					// Layout: uint16 sheet definition index, then a 6-byte cell position.
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingRef3d(ReadCellPosition(), sheetDefinitionIndex, OperandDataType.Reference);
					break;
				case 0x5A:
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingRef3d(ReadCellPosition(), sheetDefinitionIndex, OperandDataType.Value);
					break;
				case 0x7A:
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingRef3d(ReadCellPosition(), sheetDefinitionIndex, OperandDataType.Array);
					break;
				case 0x3B:
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingArea3d(ReadCellRange(), sheetDefinitionIndex, OperandDataType.Reference);
					break;
				case 0x5B:
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingArea3d(ReadCellRange(), sheetDefinitionIndex, OperandDataType.Value);
					break;
				case 0x7B:
					sheetDefinitionIndex = ReadUInt16();
					thing = new ParsedThingArea3d(ReadCellRange(), sheetDefinitionIndex, OperandDataType.Array);
					break;
				// Relative 3D reference: uint16 sheet definition index, then ReadRefRel's offset
				// layout.
				case 0x3E:
					ref3dRelThing = new ParsedThingRef3dRel();
					ref3dRelThing.DataType = OperandDataType.Reference;
					ref3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadRefRel(ref3dRelThing);
					thing = ref3dRelThing;
					break;
				case 0x5E:
					ref3dRelThing = new ParsedThingRef3dRel();
					ref3dRelThing.DataType = OperandDataType.Value;
					ref3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadRefRel(ref3dRelThing);
					thing = ref3dRelThing;
					break;
				case 0x7E:
					ref3dRelThing = new ParsedThingRef3dRel();
					ref3dRelThing.DataType = OperandDataType.Array;
					ref3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadRefRel(ref3dRelThing);
					thing = ref3dRelThing;
					break;
				case 0x3F:
					area3dRelThing = new ParsedThingArea3dRel();
					area3dRelThing.DataType = OperandDataType.Reference;
					area3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadAreaRel(area3dRelThing);
					thing = area3dRelThing;
					break;
				case 0x5F:
					area3dRelThing = new ParsedThingArea3dRel();
					area3dRelThing.DataType = OperandDataType.Value;
					area3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadAreaRel(area3dRelThing);
					thing = area3dRelThing;
					break;
				case 0x7F:
					area3dRelThing = new ParsedThingArea3dRel();
					area3dRelThing.DataType = OperandDataType.Array;
					area3dRelThing.SheetDefinitionIndex = ReadUInt16();
					ReadAreaRel(area3dRelThing);
					thing = area3dRelThing;
					break;
				// Table references: table name, row selector byte, first and last column names.
				case 0x31:
					tableThing = new ParsedThingTable(OperandDataType.Reference);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				case 0x51:
					tableThing = new ParsedThingTable(OperandDataType.Value);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				case 0x71:
					tableThing = new ParsedThingTable(OperandDataType.Array);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				// Extended table tokens carry one extra uint16 ahead of the table data.
				case 0x32:
					tableThing = new ParsedThingTableExt((int)ReadUInt16(), OperandDataType.Reference);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				case 0x52:
					tableThing = new ParsedThingTableExt((int)ReadUInt16(), OperandDataType.Value);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				case 0x72:
					tableThing = new ParsedThingTableExt((int)ReadUInt16(), OperandDataType.Array);
					ReadParsedThingTable(tableThing);
					thing = tableThing;
					break;
				// These tokens are not evaluated: after the argument count byte comes a 7-bit
				// length of bytes to jump over; the arguments are popped and #NAME? is pushed. For
				// count 2 and length 5, five bytes are skipped, two operands removed and one error
				// pushed.
				case 0x33:
				case 0x53:
				case 0x73:
				case 0x35:
				case 0x55:
				case 0x75:
					count = ReadByte();
					int skip = Read7BitEncodedInt();
					position += skip;
					for (int i = 0; i < count; i++)
						stack.Pop();
					stack.Push(VariantValue.ErrorName);
					PurgeMemThings();
					return;
				// Same as above, but a leading uint16 is read and discarded first.
				case 0x34:
				case 0x54:
				case 0x74:
					ReadUInt16();
					count = ReadByte();
					int skip2 = Read7BitEncodedInt();
					position += skip2;
					for (int i = 0; i < count; i++)
						stack.Pop();
					stack.Push(VariantValue.ErrorName);
					PurgeMemThings();
					return;
				// Custom function: argument count byte, then the function's invariant name,
				// resolved through FormulaCalculator.
				case 0x36:
					count = ReadByte();
					thing = new ParsedThingCustomFunc(FormulaCalculator.GetFunctionByInvariantName(ReadString(), Context), count, OperandDataType.Reference);
					break;
				case 0x56:
					count = ReadByte();
					thing = new ParsedThingCustomFunc(FormulaCalculator.GetFunctionByInvariantName(ReadString(), Context), count, OperandDataType.Value);
					break;
				case 0x76:
					count = ReadByte();
					thing = new ParsedThingCustomFunc(FormulaCalculator.GetFunctionByInvariantName(ReadString(), Context), count, OperandDataType.Array);
					break;
				// Reference and array class array constants are pushed as read.
				case 0x20:
				case 0x60:
					stack.Push(VariantValue.FromArray(ReadArrayValue()));
					PurgeMemThings();
					return;
				// The value class array constant is dereferenced unless an array formula is being
				// processed.
				case 0x40:
					value = VariantValue.FromArray(ReadArrayValue());
					if (!Context.ArrayFormulaProcessing)
						value = Context.DereferenceValue(value, false);
					stack.Push(value);
					PurgeMemThings();
					return;
				case 0x21:
					thing = new ParsedThingFunc((int)ReadUInt16(), OperandDataType.Reference);
					break;
				case 0x41:
					thing = new ParsedThingFunc((int)ReadUInt16(), OperandDataType.Value);
					break;
				case 0x61:
					thing = new ParsedThingFunc((int)ReadUInt16(), OperandDataType.Array);
					break;
				// Variable-argument function: count byte, then uint16 function code. Codes 1 and
				// 100 close the innermost frame opened by EvaluateAttrIf or EvaluateAttrChoose.
				case 0x22:
					count = ReadByte();
					funcThing = new ParsedThingFuncVar((int)ReadUInt16(), count, OperandDataType.Reference);
					thing = funcThing;
					if (gotoStack.Count > 0) {
						int funcId = funcThing.FuncCode;
						if (funcId == 1 ||
							funcId == 100)
							gotoStack.Pop();
					}
					break;
				case 0x42:
					count = ReadByte();
					funcThing = new ParsedThingFuncVar((int)ReadUInt16(), count, OperandDataType.Value);
					thing = funcThing;
					if (gotoStack.Count > 0) {
						int funcId = funcThing.FuncCode;
						if (funcId == 1 ||
							funcId == 100)
							gotoStack.Pop();
					}
					break;
				case 0x62:
					count = ReadByte();
					funcThing = new ParsedThingFuncVar((int)ReadUInt16(), count, OperandDataType.Array);
					thing = funcThing;
					if (gotoStack.Count > 0) {
						int funcId = funcThing.FuncCode;
						if (funcId == 1 ||
							funcId == 100)
							gotoStack.Pop();
					}
					break;
				case 0x23:
					thing = new ParsedThingName(ReadString(), OperandDataType.Reference);
					break;
				case 0x43:
					thing = new ParsedThingName(ReadString(), OperandDataType.Value);
					break;
				case 0x63:
					thing = new ParsedThingName(ReadString(), OperandDataType.Array);
					break;
				// Single cell on the current worksheet; the reference class pushes the range
				// itself.
				case 0x24:
					refPos = ReadCellPosition();
					area = new CellRange(Context.CurrentWorksheet, refPos, refPos);
					stack.Push(VariantValue.Create(area));
					PurgeMemThings();
					return;
				// Value class dereferences the cell unless array formula processing is on.
				case 0x44:
					refPos = ReadCellPosition();
					area = new CellRange(Context.CurrentWorksheet, refPos, refPos);
					value = VariantValue.Create(area);
					if (!Context.ArrayFormulaProcessing)
						value = Context.DereferenceValue(value, false);
					stack.Push(value);
					PurgeMemThings();
					return;
				// Array class always dereferences and wraps the value in a 1x1 array.
				case 0x64:
					refPos = ReadCellPosition();
					area = new CellRange(Context.CurrentWorksheet, refPos, refPos);
					value = VariantValue.Create(area);
					value = Context.DereferenceValue(value, false);
					variantArray = VariantArray.Create(1, 1);
					variantArray.SetValue(0, 0, value);
					value = VariantValue.FromArray(variantArray);
					stack.Push(value);
					PurgeMemThings();
					return;
				// Area on the current worksheet, pushed as a range for the reference class.
				case 0x25:
					area = ReadCellRange();
					stack.Push(VariantValue.Create(area));
					PurgeMemThings();
					return;
				case 0x45:
					area = ReadCellRange();
					value = VariantValue.Create(area);
					if (!Context.ArrayFormulaProcessing)
						value = Context.DereferenceValue(value, false);
					stack.Push(value);
					PurgeMemThings();
					return;
				// Array class keeps the range as a lazily read array rather than copying values.
				case 0x65:
					area = ReadCellRange();
					rangeVariantArray = new RangeVariantArray(area);
					value = VariantValue.FromArray(rangeVariantArray);
					stack.Push(value);
					PurgeMemThings();
					return;
				case 0x26:
				case 0x27:
				case 0x28:
				case 0x46:
				case 0x47:
				case 0x48:
				case 0x66:
				case 0x67:
				case 0x68:
					throw new NotSupportedException();
				// Mem tokens only arm PurgeMemThings and do not count themselves toward the
				// countdown.
				case 0x29:
					ProcessMemThing(OperandDataType.Reference);
					return;
				case 0x49:
					ProcessMemThing(OperandDataType.Value);
					return;
				case 0x69:
					ProcessMemThing(OperandDataType.Array);
					return;
				// These push #REF! without reading any payload bytes.
				case 0x2A:
				case 0x2B:
				case 0x4A:
				case 0x4B:
				case 0x6A:
				case 0x6B:
					stack.Push(VariantValue.ErrorReference);
					PurgeMemThings();
					return;
				// Relative single-cell reference decoded by ReadRefRel.
				case 0x2C:
					refRelThing = new ParsedThingRefRel();
					refRelThing.DataType = OperandDataType.Reference;
					ReadRefRel(refRelThing);
					thing = refRelThing;
					break;
				case 0x4C:
					refRelThing = new ParsedThingRefRel();
					refRelThing.DataType = OperandDataType.Value;
					ReadRefRel(refRelThing);
					thing = refRelThing;
					break;
				case 0x6C:
					refRelThing = new ParsedThingRefRel();
					refRelThing.DataType = OperandDataType.Array;
					ReadRefRel(refRelThing);
					thing = refRelThing;
					break;
				// Relative area decoded by ReadAreaRel.
				case 0x2D:
					areaRelThing = new ParsedThingAreaN();
					areaRelThing.DataType = OperandDataType.Reference;
					ReadAreaRel(areaRelThing);
					thing = areaRelThing;
					break;
				case 0x4D:
					areaRelThing = new ParsedThingAreaN();
					areaRelThing.DataType = OperandDataType.Value;
					ReadAreaRel(areaRelThing);
					thing = areaRelThing;
					break;
				case 0x6D:
					areaRelThing = new ParsedThingAreaN();
					areaRelThing.DataType = OperandDataType.Array;
					ReadAreaRel(areaRelThing);
					thing = areaRelThing;
					break;
				// External name: uint16 sheet definition index, then the name string.
				case 0x39:
					sheetDefinitionIndex = (int)ReadUInt16();
					thing = new ParsedThingNameX(ReadString(), sheetDefinitionIndex, OperandDataType.Reference);
					break;
				case 0x59:
					sheetDefinitionIndex = (int)ReadUInt16();
					thing = new ParsedThingNameX(ReadString(), sheetDefinitionIndex, OperandDataType.Value);
					break;
				case 0x79:
					sheetDefinitionIndex = (int)ReadUInt16();
					thing = new ParsedThingNameX(ReadString(), sheetDefinitionIndex, OperandDataType.Array);
					break;
				// Pushes #NAME? when the sheet definition is a 3D reference and #REF! otherwise,
				// after reading only the uint16 index.
				case 0x3C:
				case 0x3D:
				case 0x5C:
				case 0x5D:
				case 0x7C:
				case 0x7D:
					definition = Context.GetSheetDefinition((int)ReadUInt16());
					stack.Push(definition.Is3DReference ? VariantValue.ErrorName : VariantValue.ErrorReference);
					PurgeMemThings();
					return;
				case 0x01:
				case 0x02:
					throw new NotSupportedException();
				// Operators use shared instances and take their operands from the stack.
				case 0x03:
					thing = ParsedThingAdd.Instance;
					break;
				case 0x04:
					thing = ParsedThingSubtract.Instance;
					break;
				case 0x05:
					thing = ParsedThingMultiply.Instance;
					break;
				case 0x06:
					thing = ParsedThingDivide.Instance;
					break;
				case 0x07:
					thing = ParsedThingPower.Instance;
					break;
				case 0x08:
					thing = ParsedThingConcat.Instance;
					break;
				case 0x09:
					thing = ParsedThingLess.Instance;
					break;
				case 0x0A:
					thing = ParsedThingLessEqual.Instance;
					break;
				case 0x0B:
					thing = ParsedThingEqual.Instance;
					break;
				case 0x0C:
					thing = ParsedThingGreaterEqual.Instance;
					break;
				case 0x0D:
					thing = ParsedThingGreater.Instance;
					break;
				case 0x0E:
					thing = ParsedThingNotEqual.Instance;
					break;
				case 0x0F:
					thing = ParsedThingIntersect.Instance;
					break;
				case 0x10:
					thing = ParsedThingUnion.Instance;
					break;
				case 0x11:
					thing = ParsedThingRange.Instance;
					break;
				case 0x12:
					thing = ParsedThingUnaryPlus.Instance;
					break;
				case 0x13:
					thing = ParsedThingUnaryMinus.Instance;
					break;
				case 0x14:
					thing = ParsedThingPercent.Instance;
					break;
				// A no-op token whose only effect is counting toward a pending mem token.
				case 0x15:
					PurgeMemThings();
					return;
				// Placeholder for an omitted function argument.
				case 0x16:
					stack.Push(VariantValue.Missing);
					PurgeMemThings();
					return;
				case 0x17:
					stack.Push(ReadString());
					PurgeMemThings();
					return;
				case 0x1C:
					stack.Push(ErrorConverter.ErrorCodeToValue(ReadByte()));
					PurgeMemThings();
					return;
				case 0x1D:
					stack.Push(ReadBoolean());
					PurgeMemThings();
					return;
				// Small integer stored as uint16 and pushed as a double.
				case 0x1E:
					stack.Push((double)ReadUInt16());
					PurgeMemThings();
					return;
				// 8-byte double read by ReadDouble.
				case 0x1F:
					stack.Push(ReadDouble());
					PurgeMemThings();
					return;
				case 0x18:
					throw new NotSupportedException();
				// Attribute token; a subtype byte follows and selects the payload.
				case 0x19: {
						attrType = ReadByte();
						switch (attrType) {
							// Skips a one-byte payload.
							case 0x01: {
									position++;
									PurgeMemThings();
									return;
								}
							// If: the uint16 is the jump distance applied when the condition is
							// false.
							case 0x02: {
									int attrIfOffset = ReadUInt16();
									position += EvaluateAttrIf(context, attrIfOffset);
									PurgeMemThings();
									return;
								}
							// Choose: uint16 offset count, uint16 width, then the offsets, each
							// stored minus the width; width 10 and stored offset 25 give 15.
							case 0x04: {
									ParsedThingAttrChoose attrChoose = new ParsedThingAttrChoose();
									int attrChooseWordNumber = ReadUInt16();
									int attrChooseWordWidth = ReadUInt16();
									for (int index = 0; index < attrChooseWordNumber; index++) {
										int attrChooseOffset = ReadUInt16();
										attrChoose.Offsets.Add(attrChooseOffset - attrChooseWordWidth);
									}
									position += EvaluateAttrChoose(context, attrChoose);
									PurgeMemThings();
									return;
								}
							// Goto: stored offset minus 2, and EvaluateAttrGoto subtracts one
							// more, so a stored 12 skips 9 bytes when the innermost frame is true.
							case 0x08: {
									int attrGotoOffset = ReadUInt16() - 2;
									position += EvaluateAttrGoto(attrGotoOffset);
									PurgeMemThings();
									return;
								}
							// Subtypes without payload.
							case 0x10:
							case 0x20:
							case 0x21: {
									PurgeMemThings();
									return;
								}
							// Subtypes with a two-byte payload that is skipped.
							case 0x40:
							case 0x41: {
									position += 2;
									PurgeMemThings();
									return;
								}
						}
						// Any other attribute subtype throws.
						throw new ArgumentException();
					}
				default:
					throw new ArgumentException("Invalid typeCode: " + type);
			}
			// Operand things push their value; operators and functions pop their arguments and
			// push a result.
			thing.Evaluate(stack, Context);
			PurgeMemThings();
		}
		/// <summary>
		/// Counts down the pending mem token; on reaching zero the top value is replaced by its
		/// conversion to the mem token's data type. With InnerThingCount 3, the third token after
		/// the mem token triggers the conversion.
		/// </summary>
		void PurgeMemThings() {
			memThingCounter--;
			if (memThingCounter == 0) {
				stack.Push(currentMemThing.ConvertResultToDataType(stack.Pop(), Context));
				currentMemThing = null;
			}
		}
		/// <summary>
		/// Advances before indexing; reading past the end of data throws IndexOutOfRangeException.
		/// </summary>
		byte ReadByte() {
			++position;
			return data[position - 1];
		}
		/// <summary>
		/// Little-endian: the first byte is the lowest.
		/// </summary>
		int ReadInt32() {
			int result = data[position] | (data[position + 1] << 8) | (data[position + 2] << 16) | (data[position + 3] << 24);
			position += 4;
			return result;
		}
		ushort ReadUInt16() {
			ushort result = (ushort)(data[position] | (data[position + 1] << 8));
			position += 2;
			return result;
		}
		uint ReadUInt32() {
			uint result = (uint)(data[position] | (data[position + 1] << 8) | (data[position + 2] << 16) | (data[position + 3] << 24));
			position += 4;
			return result;
		}
		bool ReadBoolean() {
			byte value = ReadByte();
			return value != 0;
		}
		/// <summary>
		/// BitConverter uses the machine's byte order, unlike the explicit little-endian integer
		/// readers.
		/// </summary>
		double ReadDouble() {
			double value = BitConverter.ToDouble(data, (int)position);
			position += 8;
			return value;
		}
		/// <summary>
		/// The 7-bit length counts UTF-8 bytes, not characters. Bytes are decoded in chunks of at
		/// most 128: 300 bytes decode as 128, 128 and 44. A string that fits one chunk returns
		/// directly without a StringBuilder.
		/// </summary>
		string ReadString() {
			int currPos = 0;
			int length = Read7BitEncodedInt();
			if (length == 0)
				return string.Empty;

			if (m_charBytes == null)
				m_charBytes = new byte[MaxCharBytesSize];
			if (m_charBuffer == null)
				m_charBuffer = new char[m_maxCharsSize];

			StringBuilder sb = null;
			do {
				int readLength = ((length - currPos) > MaxCharBytesSize) ? MaxCharBytesSize : (length - currPos);

				int charsRead = m_decoder.GetChars(data, (int)position, readLength, m_charBuffer, 0);
				position += readLength;

				if (currPos == 0 && readLength == length)
					return new String(m_charBuffer, 0, charsRead);
				if (sb == null)
					sb = new StringBuilder(length);
				sb.Append(m_charBuffer, 0, charsRead);
				currPos += readLength;

			} while (currPos < length);

			return sb.ToString();
		}

		/// <summary>
		/// Seven value bits per byte, lowest group first, high bit meaning another byte follows:
		/// 0x96 0x01 gives 22 + (1 &lt;&lt; 7) = 150. A sixth byte, when the shift reaches 35,
		/// raises FormatException.
		/// </summary>
		protected internal int Read7BitEncodedInt() {
			int result = 0;
			int num2 = 0;
			byte num3;
			do {
				if (num2 == 0x23)
					throw new FormatException("Format_Bad7BitInt32");
				num3 = ReadByte();
				result |= (num3 & 0x7f) << num2;
				num2 += 7;
			} while ((num3 & 0x80) != 0);
			return result;
		}
		/// <summary>
		/// Six bytes: int32 row, then a uint16 whose low 14 bits are the column, bit 14 marks a
		/// relative column and bit 15 a relative row; 0xC005 is column 5 with both parts relative.
		/// </summary>
		protected CellPosition ReadCellPosition() {
			int rowIndex = ReadInt32();
			ushort value = ReadUInt16();
			int columnIndex = value & 0x3FFF;
			PositionType columnType = Convert.ToBoolean(value & 0x4000) ? PositionType.Relative : PositionType.Absolute;
			PositionType rowType = Convert.ToBoolean(value & 0x8000) ? PositionType.Relative : PositionType.Absolute;
			return new CellPosition(columnIndex, rowIndex, columnType, rowType);
		}
		/// <summary>
		/// Twelve bytes: first row, last row, then first and last column words in
		/// ReadCellPosition's format.
		/// </summary>
		protected CellRange ReadCellRange() {
			int firstRowIndex = ReadInt32();
			int lastRowIndex = ReadInt32();
			ushort value = ReadUInt16();
			int firstColumnIndex = value & 0x3FFF;
			PositionType firstColumnType = Convert.ToBoolean(value & 0x4000) ? PositionType.Relative : PositionType.Absolute;
			PositionType firstRowType = Convert.ToBoolean(value & 0x8000) ? PositionType.Relative : PositionType.Absolute;
			CellPosition firstPos = new CellPosition(firstColumnIndex, firstRowIndex, firstColumnType, firstRowType);
			value = ReadUInt16();
			int lastColumnIndex = value & 0x3FFF;
			PositionType lastColumnType = Convert.ToBoolean(value & 0x4000) ? PositionType.Relative : PositionType.Absolute;
			PositionType lastRowType = Convert.ToBoolean(value & 0x8000) ? PositionType.Relative : PositionType.Absolute;
			CellPosition lastPos = new CellPosition(lastColumnIndex, lastRowIndex, lastColumnType, lastRowType);
			return CellRange.PrepareCellRangeBaseValue(context.CurrentWorksheet, firstPos, lastPos);
		}
		/// <summary>
		/// Same layout as ReadCellPosition, but the flag bits choose offset or specific, and offset
		/// values are sign-extended by RawToInt and RowRawToInt.
		/// </summary>
		protected virtual void ReadRefRel(ParsedThingRefRel thing) {
			int rowRaw = (int)ReadUInt32();
			ushort value = ReadUInt16();
			CellOffsetType colType = Convert.ToBoolean(value & 0x4000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			CellOffsetType rowType = Convert.ToBoolean(value & 0x8000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			int col = RawToInt(value, colType);
			int row = RowRawToInt(rowRaw, rowType);
			thing.Location = new CellOffset(col, row, colType, rowType);
		}
		/// <summary>
		/// Twelve bytes: both rows first, then the first and last column words.
		/// </summary>
		protected virtual void ReadAreaRel(ParsedThingAreaN thing) {
			int rowRaw1 = (int)ReadUInt32();
			int rowRaw2 = (int)ReadUInt32();
			ushort value = ReadUInt16();
			CellOffsetType colType1 = Convert.ToBoolean(value & 0x4000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			CellOffsetType rowType1 = Convert.ToBoolean(value & 0x8000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			int col1 = RawToInt((ushort)value, colType1);
			int row1 = RowRawToInt(rowRaw1, rowType1);
			thing.First = new CellOffset(col1, row1, colType1, rowType1);
			value = ReadUInt16();
			CellOffsetType colType2 = Convert.ToBoolean(value & 0x4000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			CellOffsetType rowType2 = Convert.ToBoolean(value & 0x8000) ? CellOffsetType.Offset : CellOffsetType.Specific;
			int col2 = RawToInt((ushort)value, colType2);
			int row2 = RowRawToInt(rowRaw2, rowType2);
			thing.Last = new CellOffset(col2, row2, colType2, rowType2);
		}
		/// <summary>
		/// For an offset row at or above 0x7FFFF the top twelve bits are set, turning a 20-bit
		/// value negative: 0xFFFFF becomes -1 and 0x80000 becomes -524288.
		/// </summary>
		protected virtual int RowRawToInt(int value, CellOffsetType locationType) {
			if (locationType == CellOffsetType.Offset && value >= 0x7FFFF) {
				value |= unchecked((int)0xFFF00000);
				return value;
			}
			return value;
		}
		/// <summary>
		/// Keeps 14 bits; for an offset with bit 13 set, filling bits 14 and 15 and casting to
		/// short makes it negative: 0x3FFF becomes -1 and 0x2000 becomes -8192.
		/// </summary>
		protected virtual int RawToInt(int value, CellOffsetType locationType) {
			value = value & 0x3FFF;
			if (locationType == CellOffsetType.Offset && (value & 0x2000) != 0)
				return (short)(value | 0xC000);
			return value;
		}
		void ReadParsedThingTable(ParsedThingTable thing) {
			thing.TableName = ReadString();
			thing.IncludedRows = (TableRowEnum)ReadByte();
			thing.ColumnStart = ReadString();
			thing.ColumnEnd = ReadString();
		}
		/// <summary>
		/// Dimensions are stored minus one: stored 2 and 0 give 3 columns by 1 row, 3 elements.
		/// Each element is a type byte and an 8-byte slot; strings instead use XLUnicodeString,
		/// which advances position itself.
		/// </summary>
		IVariantArray ReadArrayValue() {
			int columnCount = ReadUInt16();
			int rowCount = ReadUInt16();
			columnCount++; rowCount++;
			int count = columnCount * rowCount;
			VariantArray array = VariantArray.Create(columnCount, rowCount);
			VariantValue value;
			for (int i = 0; i < count; i++) {
				short storeType = ReadByte();
				switch (storeType) {
					case 0x0:
						position += 8;
						array.Values[i] = VariantValue.Empty;
						break;
					case 0x1:
						array.Values[i] = ReadDouble();
						break;
					case 0x2:
						value = XLUnicodeString.FromBinary(data, ref position).Value;
						array.Values[i] = value;
						break;
					case 0x4:
						array.Values[i] = Convert.ToBoolean(ReadByte());
						position += 7;
						break;
					case 0x10:
						array.Values[i] = ErrorConverter.ErrorCodeToValue(ReadByte());
						position += 7;
						break;
				}
			}
			return array;
		}
		/// <summary>
		/// Arms the mem countdown with the inner token count read from the stream.
		/// </summary>
		void ProcessMemThing(OperandDataType operandDataType) {
			ParsedThingMemFunc thing = new ParsedThingMemFunc();
			thing.DataType = operandDataType;
			thing.InnerThingCount = ReadUInt16();
			currentMemThing = thing;
			memThingCounter = (int)currentMemThing.InnerThingCount;
		}
		/// <summary>
		/// A scalar, non-error condition that converts to boolean is replaced by that boolean and a
		/// true frame is pushed. When false, an Empty placeholder stands in for the skipped branch
		/// and the offset is returned as the jump. Arrays, ranges, errors and failed conversions
		/// push a false frame and jump 0, so both branches are evaluated.
		/// </summary>
		int EvaluateAttrIf(WorkbookDataContext context, int offset) {
			int result = 0;
			VariantValue value = stack.Peek();
			bool needEvaluate = !value.IsArray && !value.IsCellRange && !value.IsError;
			if (needEvaluate) {
				value = value.ToBoolean(context);
				needEvaluate = !value.IsError;
			}
			if (needEvaluate) {
				stack.Pop();
				stack.Push((VariantValue)value.BooleanValue);
				if (!value.BooleanValue) {
					result = offset;
					stack.Push(VariantValue.Empty);
				}
				gotoStack.Push(true);
			}
			else
				gotoStack.Push(false);
			return result;
		}
		/// <summary>
		/// An array index skips nothing and pushes a false frame. Otherwise the index is popped and
		/// truncated to an integer; an error or an out-of-range index jumps to the last offset.
		/// With 3 offsets, index 2 pushes 2.0 and one Empty and jumps Offsets[0]; index 3 pushes
		/// 3.0 and two Empties and jumps Offsets[1]; index 1 pushes 2.0 and one Empty with no jump.
		/// </summary>
		int EvaluateAttrChoose(WorkbookDataContext context, ParsedThingAttrChoose attrChoose) {
			int result = 0;
			VariantValue value = stack.Peek();
			if (value.IsArray) {
				gotoStack.Push(false);
				return 0;
			}
			int offsetsCount = attrChoose.Offsets.Count;
			int valueOffsetIndex = 0;
			int skipCount = offsetsCount;
			value = value.ToNumeric(context);
			stack.Pop();
			if (value.IsError) {
				stack.Push(value);
				result = attrChoose.Offsets[offsetsCount - 1];
			}
			else {
				valueOffsetIndex = (int)value.NumericValue;
				if (valueOffsetIndex < 1 || valueOffsetIndex > 254 || valueOffsetIndex >= (offsetsCount + 1)) {
					stack.Push(VariantValue.ErrorInvalidValueInFunction);
					result = attrChoose.Offsets[offsetsCount - 1];
				}
				else {
					if (valueOffsetIndex == offsetsCount) {
						stack.Push((double)offsetsCount);
						skipCount = offsetsCount - 1;
					}
					else {
						stack.Push((double)(offsetsCount - 1));
						skipCount = offsetsCount - 2;
					}
					if (valueOffsetIndex > 1)
						result = attrChoose.Offsets[valueOffsetIndex - 2];
				}
			}
			for (int i = 0; i < skipCount; i++)
				stack.Push(VariantValue.Empty);
			gotoStack.Push(true);
			return result;
		}
		/// <summary>
		/// Jumps only when the innermost frame is true; an offset of 1 pushes no Empty placeholder,
		/// and the value returned is the offset minus 1.
		/// </summary>
		int EvaluateAttrGoto(int attrGotoOffset) {
			int result = 0;
			if (gotoStack.Count > 0 && gotoStack.Peek()) {
				if (attrGotoOffset != 1)
					stack.Push(VariantValue.Empty);
				result = attrGotoOffset - 1;
			}
			return result;
		}
	}
}
