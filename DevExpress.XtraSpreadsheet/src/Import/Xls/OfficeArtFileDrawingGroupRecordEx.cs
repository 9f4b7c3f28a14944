/*
 * Reads and writes the drawing group record: a maximum shape id, a count stored as the number of
 * clusters plus one, totals of shapes and drawings, and then one 8-byte id cluster per cluster. On
 * reading, the record length must equal the size GetSize computes for writing, or the content is
 * rejected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class OfficeArtFileDrawingGroupRecordEx : OfficeDrawingPartBase {
		#region Fields
		const int headerVersion = 0x0000;
		const int headerInstanceInfo = 0x0000;
		const int headerTypeCode = 0xF006;
		/// <summary>
		/// 16 bytes, the four 32-bit values that precede the clusters.
		/// </summary>
		const int basePartSize = 2 * 2 + 3 * 4;
		int maxShapeId;
		int totalShapes;
		int totalDrawings;
		readonly List<OfficeArtFileIdCluster> clusters = new List<OfficeArtFileIdCluster>();
		#endregion
		public static OfficeArtFileDrawingGroupRecordEx FromStream(BinaryReader reader, OfficeArtRecordHeader header) {
			OfficeArtFileDrawingGroupRecordEx instance = new OfficeArtFileDrawingGroupRecordEx();
			instance.Read(reader, header);
			return instance;
		}
		#region Properties
		public override int HeaderInstanceInfo { get { return headerInstanceInfo; } }
		public override int HeaderTypeCode { get { return headerTypeCode; } }
		public override int HeaderVersion { get { return headerVersion; } }
		public int MaxShapeId {
			get { return maxShapeId; }
			set {
				// The setter is used by Read as well, so a stored id outside 0..0x3FFD7FF fails
				// the load.
				ValueChecker.CheckValue(value, 0, 0x3FFD7FF, "Max shape id");
				maxShapeId = value;
			}
		}
		public int TotalShapes {
			get { return totalShapes; }
			set {
				ValueChecker.CheckValue(value, 0, Int32.MaxValue, "TotalShapes");
				totalShapes = value;
			}
		}
		public int TotalDrawings {
			get { return totalDrawings; }
			set {
				ValueChecker.CheckValue(value, 0, Int32.MaxValue, "TotalDrawings");
				totalDrawings = value;
			}
		}
		public List<OfficeArtFileIdCluster> Clusters { get { return clusters; } }
		#endregion
		protected internal void Read(BinaryReader reader, OfficeArtRecordHeader header) {
			MaxShapeId = reader.ReadInt32();
			// E.g. a stored 3 means 2 clusters, so the header length must be 2*8+16 = 32.
			int clustersCount = reader.ReadInt32() - 1;
			if (header.Length != clustersCount * 8 + basePartSize)
				OfficeArtExceptions.ThrowInvalidContent();
			TotalShapes = reader.ReadInt32();
			TotalDrawings = reader.ReadInt32();
			for (int i = 0; i < clustersCount; i++) {
				Clusters.Add(OfficeArtFileIdCluster.FromStream(reader));
			}
		}
		protected override void WriteCore(BinaryWriter writer) {
			writer.Write(MaxShapeId);
			int clustersCount = Clusters.Count;
			// The count is written plus one to mirror the minus one in Read.
			writer.Write(clustersCount + 1);
			writer.Write(TotalShapes);
			writer.Write(TotalDrawings);
			for (int i = 0; i < clustersCount; i++) {
				Clusters[i].Write(writer);
			}
		}
		protected override int GetSize() {
			return basePartSize + Clusters.Count * 8;
		}
	}
}
