/*
 * Models a SmartArt diagram on a worksheet as a floating drawing object. It cannot be rotated and
 * ignores row and column insertions and removals. Besides the shared floating-object properties,
 * it stores the diagram's colors, layout, styles and data-model-extension parts as strings, plus
 * data parts and images by key.
 */
using System.Collections.Generic;

using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.History;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Import;

namespace DevExpress.XtraSpreadsheet.Model {
	public class SmartArtDiagram : FloatingObjectBase<FloatingObjectCommonInfo>, ISupportsCopyFrom<SmartArtDiagram> {
		public const string DefaultName = "Diagram";

		public SmartArtDiagram(DrawingObject drawingObject)
			: this(drawingObject, drawingObject.Worksheet) {
		}
		/// <summary>
		/// Both constructors end here, so every instance has both dictionaries.
		/// </summary>
		public SmartArtDiagram(DrawingObject drawingObject, Worksheet worksheet)
			: base(drawingObject, worksheet) {
				DataParts = new Dictionary<string, string>();
				Images = new Dictionary<string, OfficeImage>();
		}

		public string ColorsPart { get; set; }
		public string LayoutPart { get; set; }
		public string StylesPart { get; set; }
		public Dictionary<string, string> DataParts { get; private set; }
		public string DataModelExtensionMinVersion { get; set; }
		public string DataModelExtensionPart { get; set; }
		/// <summary>
		/// True only when both the extension part and its minimum version are non-empty.
		/// </summary>
		public bool HasDataModelExtension { get { return !string.IsNullOrEmpty(DataModelExtensionPart) && !string.IsNullOrEmpty(DataModelExtensionMinVersion); } }
		public Dictionary<string, OfficeImage> Images { get; private set; }


		protected override UniqueItemsCache<FloatingObjectCommonInfo> GetCache(IDocumentModel documentModel) {
			return DocumentModel.Cache.FloatingObjectCommonInfoCache;
		}

		public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
			return DocumentModelChangeActions.None;
		}

		public override DrawingObjectType DrawingType { get { return DrawingObjectType.SmartArt; } }

		public override bool CanRotate { get { return false; } }

		public override void Visit(IDrawingObjectVisitor visitor) {
			visitor.Visit(this);
		}

		public override void OnRangeInserting(InsertRangeNotificationContext context) {
		}

		public override void OnRangeRemoving(RemoveRangeNotificationContext context) {
		}

		public override void CheckUpdateLocked() {
			if (DrawingObject.IsUpdateLocked)
				DrawingObject.EndUpdate();
		}

		#region ISupportsCopyFrom<SmartArtDiagram> Members
		/// <summary>
		/// Throws on a null source. The string parts are overwritten, but data parts and images are
		/// added to the existing dictionaries, so a key already present here makes Dictionary.Add
		/// throw.
		/// </summary>
		public void CopyFrom(SmartArtDiagram source) {
			Guard.ArgumentNotNull(source, "SmartArtDiagram");
			base.CopyFrom(source);
			DrawingObject.CopyFrom(source.DrawingObject);
			ColorsPart = source.ColorsPart;
			LayoutPart = source.LayoutPart;
			StylesPart = source.StylesPart;
			DataModelExtensionMinVersion = source.DataModelExtensionMinVersion;
			DataModelExtensionPart = source.DataModelExtensionPart;

			foreach (KeyValuePair<string, string> data in source.DataParts)
				DataParts.Add(data.Key, data.Value);
			foreach (KeyValuePair<string, OfficeImage> image in source.Images) {
				// Each image is cloned for this document model, and null entries stay null.
				OfficeImage localCopy = image.Value == null ? null : image.Value.Clone(DocumentModel);
				Images.Add(image.Key, localCopy);
			}
		}
		#endregion
	}
}
