/*
 * Tracks a cell formula's recalculation and cycle-check state, and turns its packed binary form
 * into a formula object. Dirty and Registered live in a private flag field. The calculate-always
 * bit, formula type, cycle-check state and content version are packed into the first three bytes
 * of the binary formula. When the document's calculation chain is enabled, recalculation is
 * tracked by the Dirty flag; otherwise it is tracked by comparing the stored content version with
 * the document's. CreateInstance reads the type bits to pick the formula class and hands it the
 * same byte array.
 */
using System;
using static DevExpress.XtraSpreadsheet.Model.DataValidation;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FormulaInfo
	public class FormulaInfo {
		public enum FormulaState {
			Default = 0,
			Dirty = 0x1,
			CalculateAlways = 0x2,
			StartNewDependencyLevel = 0x4,
			ChildChain = 0x8,
			SingleThread = 0x10,
			ArrayFormula = 0x20,
			Registered = 0x40
		}
		#region Fields
		/// <summary>
		/// Only the Dirty and Registered bits of this field are read or written in this class.
		/// </summary>
		FormulaState formulaState;
		byte[] binaryFormula;
		#endregion
		#region Properties
		public ICell PreviousCell { get; set; }
		public ICell NextCell { get; set; }
		/// <summary>
		/// Every accessor below except Dirty and Registered reads or writes this array in place, so
		/// it must be set and hold at least three bytes before they are used.
		/// </summary>
		public byte[] BinaryFormula {
			get { return binaryFormula; }
			set { binaryFormula = value; }
		}
		public bool Dirty {
			get { return (formulaState & FormulaState.Dirty) != 0; }
			private set {
				if (value)
					formulaState = formulaState | FormulaState.Dirty;
				else
					formulaState = formulaState & ~FormulaState.Dirty;
			}
		}
		public bool Registered {
			get { return (formulaState & FormulaState.Registered) != 0; }
			set {
				if (value)
					formulaState = formulaState | FormulaState.Registered;
				else
					formulaState = formulaState & ~FormulaState.Registered;
			}
		}
		public bool CalculateAlways {
			get { return PackedValues.GetBoolBitValue(binaryFormula[0], FormulaBase.CalculateAlwaysMask); }
			set {
				byte x = binaryFormula[0];
				PackedValues.SetBoolBitValue(ref x, FormulaBase.CalculateAlwaysMask, value);
				binaryFormula[0] = x;
			}
		}
		public FormulaType FormulaType {
			get {
				int x = binaryFormula[0] & FormulaBase.FormulaTypeMask;
				return (FormulaType)x;
			}
		}
		#endregion
		public CellCycleCheckState GetFormulaCycleCheckState() {
			// Bytes 1 and 2 form a 16-bit word: the top two bits (mask 0xc000, shift 14) hold the
			// cycle-check state and the low 14 bits hold the content version.
			uint x = BitConverter.ToUInt16(binaryFormula, 1);
			return (CellCycleCheckState)PackedValues.GetIntBitValue(x, 0xc000, 14);
		}
		public void SetFormulaCycleCheckState(DocumentModel documentModel, CellCycleCheckState value) {
			CellCycleCheckState oldState = GetFormulaCycleCheckState();
			// Returning early keeps the document's cycle counter unchanged when the state does not
			// change.
			if (oldState == value)
				return;
			// Leaving CycleDetected decrements and entering it increments, so each move in or out
			// of that state adjusts the document counter exactly once.
			if (oldState == CellCycleCheckState.CycleDetected)
				documentModel.DecrementCycleReferenceCellsCounter();
			if (value == CellCycleCheckState.CycleDetected)
				documentModel.IncrementCycleReferenceCellsCounter();
			uint x = BitConverter.ToUInt16(BinaryFormula, 1);
			PackedValues.SetIntBitValue(ref x, 0xc000, 14, (int)value);
			BitConverter.GetBytes((ushort)x).CopyTo(BinaryFormula, 1);
		}
		public short ContentVersion {
			get {
				uint x = BitConverter.ToUInt16(BinaryFormula, 1);
				return (short)PackedValues.GetIntBitValue(x, 0x3fff);
			}
			set {
				// Values above the 14-bit maximum 0x3fff are wrapped by subtracting 0x3fff. For
				// example, 16390 becomes 7, while 0x3fff itself is kept.
				int j = value - 0x3fff;
				if (j > 0)
					value = (short)j;
				uint x = BitConverter.ToUInt16(BinaryFormula, 1);
				PackedValues.SetIntBitValue(ref x, 0x3fff, value);
				BitConverter.GetBytes((ushort)x).CopyTo(BinaryFormula, 1);
			}
		}
		public void MarkUpForRecalculation() {
			// Stores the 14-bit maximum as the version and sets Dirty, so the cell reads as marked
			// in both tracking modes unless the document's version is 0x3fff.
			ContentVersion = 0x3fff;
			Dirty = true;
		}
		public void MarkUpForRecalculationCalcChain() {
			Dirty = true;
		}
		public void MarkUpForRecalculationRecursive(DocumentModel documentModel) {
			// Setting the version one below the document's makes it differ from the current
			// version, so the cell counts as marked.
			ContentVersion = unchecked((short)(documentModel.ContentVersion - 1));
		}
		public bool MarkedForRecalculationRecursive(DocumentModel documentModel) {
			return ContentVersion != documentModel.ContentVersion;
		}
		public bool MarkedForRecalculation(DocumentModel documentModel) {
			// With the calculation chain enabled only Dirty counts; otherwise any version mismatch
			// means the cell needs recalculation.
			if (documentModel.CalculationChain.Enabled)
				return Dirty;
			return ContentVersion != documentModel.ContentVersion;
		}
		public void ClearMarkUpForRecalculationFlag(int documentModelContentVersion) {
			ContentVersion = unchecked((short)documentModelContentVersion);
			Dirty = false;
		}
		public void ClearMarkUpForRecalculationFlagCalcChain() {
			Dirty = false;
		}
		public FormulaBase CreateInstance(ICell cell) {
			FormulaBase result;
			// The type bits of byte 0 choose the subclass. Any other value throws
			// ArgumentException before InitializeFromBinary runs.
			switch (FormulaType) {
				case FormulaType.Normal:
					result = new Formula(cell);
					break;
				case FormulaType.Array:
					result = new ArrayFormula(cell);
					break;
				case FormulaType.ArrayPart:
					result = new ArrayFormulaPart(cell);
					break;
				case FormulaType.Shared:
					result = new SharedFormulaRef(cell);
					break;
				default:
					throw new ArgumentException("Unknown formula type");
			}
			result.InitializeFromBinary(binaryFormula, cell.Worksheet);
			return result;
		}
		internal void ResetCachedContentVersion(DocumentModel documentModel) {
			// A cell whose version equals the document's has its version reset to 0; cells already
			// marked keep theirs.
			if (!MarkedForRecalculationRecursive(documentModel))
				ContentVersion = 0;
		}
	}
	#endregion
}
