/*
 * Reads and writes a scenario record: a cell count, locked and hidden bytes, three string length
 * bytes, the name, user and comment strings, then one reference and one default-value string per
 * input cell, followed by two bytes per cell that are skipped on read and zeroed on write.
 * FromStream creates a fresh instance bound to the sheet's workbook and fills it, so InputCells is
 * built from empty. Equality covers the header fields and strings but not the input cells.
 */
using System;

using System.Collections.Generic;

using System.IO;

using DevExpress.XtraExport.Xls;
using DevExpress.XtraSpreadsheet.Model;

using DevExpress.Office.Utils; 

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region XlsScenarioReWriter
	public class XlsScenarioReWriter : IEquatable<XlsScenarioReWriter> {
		int numberCells;

		XLUnicodeStringNoCch name = new XLUnicodeStringNoCch();
		XLUnicodeString comment = new XLUnicodeString();
		XLUnicodeString user = new XLUnicodeString();
		int cName;
		int cComment;
		int cUser;
		bool locked;
		bool hidden;
		DocumentModel documentModel;

		List<InputCell> iCells = new List<InputCell>();

		public int NumberCells { get { return numberCells; } set { numberCells = value; } }

		public bool IsLocked { get { return locked; } set { locked = value; } }
		public bool IsHidden { get { return hidden; } set { hidden = value; } }

		/// <summary>
		/// The 255 limit lets Write store each length in a single byte.
		/// </summary>
		public string Name { get { return name.Value; } set { ValueChecker.CheckLength(value, 255, "Scenario Name"); name.Value = value; } } // limit 255
		public string User { get { return user.Value; } set { ValueChecker.CheckLength(value, 255, "Scenario User"); user.Value = value; } } // limit 255
		public string Comment { get { return comment.Value; } set { ValueChecker.CheckLength(value, 255, "Scenario Comment"); comment.Value = value; } } // limit 255

		public List<InputCell> InputCells { get { return iCells; } set { iCells = value; } }

		protected DocumentModel DocumentModel { get { return documentModel; } set { documentModel = value; } }

		public static XlsScenarioReWriter FromStream(BinaryReader reader, Worksheet sheet) {
			XlsScenarioReWriter scenario = new XlsScenarioReWriter();
			scenario.DocumentModel = sheet.Workbook;
			scenario.Read(reader);
			return scenario;
		}

		protected void Read(BinaryReader reader) {
			// Strings start empty so any whose length byte is zero reads back as an empty value.
			name.Value = string.Empty;
			user.Value = string.Empty;
			comment.Value = string.Empty;

			NumberCells = reader.ReadUInt16();
			IsLocked = reader.ReadByte() == 1;
			IsHidden = reader.ReadByte() == 1;
			cName = reader.ReadByte();
			cComment = reader.ReadByte();
			cUser = reader.ReadByte();
			if (cName != 0)
				name = XLUnicodeStringNoCch.FromStream(reader, cName);
			if (cUser != 0)
				user = XLUnicodeString.FromStream(reader);
			if (cComment != 0)
				comment = XLUnicodeString.FromStream(reader);

			SlcRead(reader);
			ValueRead(reader);

			reader.ReadBytes(NumberCells * 2);//chgCells ignored!
		}
		void SlcRead(BinaryReader reader) {
			for (int i = 0; i < NumberCells; i++) {
				ushort row = reader.ReadUInt16();
				ushort col = reader.ReadUInt16();
				// The low 14 bits hold the column and the top two bits hold flags; for example
				// 0x4005 gives column 5, deleted, not undone.
				InputCell cell = new InputCell(DocumentModel, new CellPosition(col & 0x3FFF, row));
				col = (ushort)(col >> 14);
				cell.SetDeletedCore((col & 1) != 0);
				cell.SetUndoneCore((col & 2) != 0);
				iCells.Add(cell);
			}
		}
		void ValueRead(BinaryReader reader) {
			for (int i = 0; i < NumberCells; i++) {
				XLUnicodeString dv = XLUnicodeString.FromStream(reader);
				// Values are matched by index to the cells SlcRead appended, so iCells must hold
				// only those cells.
				iCells[i].SetDefaultValueCore(dv.Value);
			}
		}

		public void Write(BinaryWriter writer) {
			// The count is taken from InputCells, replacing any value read earlier.
			NumberCells = InputCells.Count;
			writer.Write((ushort)NumberCells);
			writer.Write((byte)(IsLocked ? 1 : 0));
			writer.Write((byte)(IsHidden ? 1 : 0));
			writer.Write((byte)Name.Length);
			writer.Write((byte)Comment.Length);
			writer.Write((byte)User.Length);
			if (Name.Length > 0)
				name.Write(writer);
			if (User.Length > 0)
				user.Write(writer);
			if (Comment.Length > 0)
				comment.Write(writer);
			SlcWrite(writer);
			ValueWrite(writer);
			// Zero bytes fill the same space that Read skips, keeping the record size consistent.
			writer.Write(new byte[NumberCells * 2]);//chgCells ignored!
		}
		void SlcWrite(BinaryWriter writer) {
			for (int i = 0; i < NumberCells; i++) {
				InputCell cell = iCells[i]; CellPosition pos = cell.Reference;
				writer.Write((ushort)pos.Row);
				int v = pos.Column;
				// 0x4000 and 0x8000 set the same two top bits that SlcRead decodes.
				if (cell.Deleted)
					v |= 0x4000;
				if (cell.Undone)
					v |= 0x8000;
				writer.Write((ushort)v);
			}
		}
		void ValueWrite(BinaryWriter writer) {
			for (int i = 0; i < NumberCells; i++) {
				XLUnicodeString dataVal = new XLUnicodeString();
				dataVal.Value = iCells[i].DefaultValue;
				dataVal.Write(writer);
			}
		}

		public override bool Equals(object other) {
			if (other == null || typeof(XlsScenarioReWriter) != other.GetType()) return false;
			return Equals((XlsScenarioReWriter)other);
		}

		public bool Equals(XlsScenarioReWriter other) {
			return numberCells == other.numberCells && cName == other.cName && cComment == other.cComment && cUser == other.cUser
				&& locked == other.locked && hidden == other.hidden && name.Value.Equals(other.name.Value) && comment.Value.Equals(other.comment.Value) && user.Value.Equals(other.user.Value);
		}


		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
	#endregion
}
