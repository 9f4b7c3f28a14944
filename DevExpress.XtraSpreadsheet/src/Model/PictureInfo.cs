/*
 * PictureInfo keeps picture flags as bits of a single uint, next to a macro string, and its
 * copying, equality, hashing and binary reading and writing all work on those two fields.
 * PictureInfoCache supplies the default PictureInfo item. UriBasedSpreadsheetImage finishes work
 * once its URI image has loaded. It invalidates the attached target, and it resizes that target to
 * the image's normalized size if the target is a picture still at the size the code treats as its
 * default. The resize is left out of undo history, and the image is then reported to the document
 * model as an added drawing.
 */
#region Using Directives

using System;
using System.IO;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Utils;
using DevExpress.Office;
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class PictureInfo : ICloneable<PictureInfo>, ISupportsCopyFrom<PictureInfo>, ISupportsSizeOf {
		#region Fields

		/// <summary>
		/// Each flag owns one bit of packedValues.
		/// </summary>
		const uint MaskIsPublished = 0x00000001;
		const uint MaskPreferRelativeResize = 0x00000008;

		uint packedValues;
		string macro;
		#endregion

		public string Macro { get { return macro; } set { macro = value; } }
		public bool IsPublished { get { return GetBooleanVal(MaskIsPublished); } set { SetBooleanVal(MaskIsPublished, value); } }
		public bool PreferRelativeResize { get { return GetBooleanVal(MaskPreferRelativeResize); } set { SetBooleanVal(MaskPreferRelativeResize, value); } }

		#region ICloneable<PictureInfo> Members

		public PictureInfo Clone() {
			PictureInfo result = new PictureInfo();
			result.CopyFrom(this);
			return result;
		}

		#endregion

		/// <summary>
		/// OR sets the masked bit and AND with its complement clears it, so other bits stay as they
		/// were. For example, 0x9 with IsPublished cleared becomes 0x8.
		/// </summary>
		void SetBooleanVal(uint mask, bool bitVal) {
			if (bitVal)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		bool GetBooleanVal(uint mask) {
			return ((packedValues & mask) != 0);
		}

		#region ISupportsCopyFrom<PictureInfo> Members

		public void CopyFrom(PictureInfo value) {
			// A null argument is rejected before any field changes.
			Guard.ArgumentNotNull(value, "PictureInfo");
			packedValues = value.packedValues;
			macro = value.macro;
		}

		#endregion

		#region ISupportsSizeOf Members
		public int SizeOf() {
			return DXMarshal.SizeOf(this.GetType());
		}
		#endregion

		public override bool Equals(object obj) {
			PictureInfo info = obj as PictureInfo;
			if (info == null)
				return false;
			// Macros are compared by string value, so two null macros are equal.
			return packedValues == info.packedValues && macro == info.macro;
		}
		public override int GetHashCode() {
			// A null macro adds 0, so items that are equal under Equals get equal hashes.
			return (int)packedValues ^ (macro != null ? macro.GetHashCode() : 0);
		}
		/// <summary>
		/// Only the flag word is written here, not the macro.
		/// </summary>
		internal void WritePackedValues(BinaryWriter writer) {
			writer.Write(packedValues);
		}
		internal void ReadPackedValues(BinaryReader reader) {
			this.packedValues = reader.ReadUInt32();
		}
	}
	public class PictureInfoCache : UniqueItemsCache<PictureInfo> {
		public PictureInfoCache(IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		protected override PictureInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			PictureInfo item = new PictureInfo();
			// The default item has relative resize on, publishing off, and an empty macro rather
			// than a null one.
			item.PreferRelativeResize = true;
			item.Macro = "";
			return item;
		}
	}
	public class UriBasedSpreadsheetImage : UriBasedOfficeImage {
		public UriBasedSpreadsheetImage(string uri, DocumentModel documentModel)
			: base(uri, 0, 0, documentModel, true, false) {
		}
		public ISupportsInvalidate InvalidateTarget { get; set; }
		protected override void RaiseLoaded() {
			base.RaiseLoaded();
			DocumentModel documentModel = (DocumentModel)DocumentModel;
			if (InvalidateTarget != null) {
				InvalidateTarget.Invalidate();
				Picture picture = InvalidateTarget as Picture;
				float defaultSheetPictureSize = 420.0f; 
				// The resize happens only while both width and height still equal 420.
				if (picture != null && picture.Width == defaultSheetPictureSize && picture.Height == defaultSheetPictureSize) {
					// History is swapped for an EmptyHistory so the automatic resize does not
					// become an undoable step. The previous history is put back before the using
					// block disposes the empty one.
					using (DevExpress.Office.History.EmptyHistory history = new DevExpress.Office.History.EmptyHistory(DocumentModel)) {
						DevExpress.Office.History.DocumentHistory prevHistory = documentModel.ReplaceHistory(history);
						SizeF normalizedSize = Worksheet.NormalizePictureSize(SizeInTwips);
						picture.SetIndependentWidth(normalizedSize.Width);
						picture.SetIndependentHeight(normalizedSize.Height);
						documentModel.ReplaceHistory(prevHistory);
					}
				}
				// Clearing the target means a later load event skips the invalidation and resize.
				InvalidateTarget = null;
			}
			// When updates are locked, the change goes through ApplyChanges. Otherwise the change
			// actions for DrawingAdded are calculated and applied at once.
			if (documentModel.IsUpdateLocked)
				documentModel.ApplyChanges(DocumentModelChangeType.DrawingAdded);
			else
				documentModel.InnerApplyChanges(DocumentModelChangeActionsCalculator.CalculateChangeActions(DocumentModelChangeType.DrawingAdded));
		}
	}
}
