/*
 * Holds one id cluster entry, two 32-bit integers read and written in the same order: cluster id,
 * then largest shape id.
 */
using System.IO;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class OfficeArtFileIdCluster {
		#region Fields
		/// <summary>
		/// Matches the two 32-bit values Read consumes.
		/// </summary>
		public const int Size = 0x0008;
		#endregion
		#region Properties
		public int ClusterId { get; set; }
		public int LargestShapeId { get; set; }
		#endregion
		public static OfficeArtFileIdCluster FromStream(BinaryReader reader) {
			OfficeArtFileIdCluster instance = new OfficeArtFileIdCluster();
			instance.Read(reader);
			return instance;
		}
		protected void Read(BinaryReader reader) {
			ClusterId = reader.ReadInt32();
			LargestShapeId = reader.ReadInt32();
		}
		public void Write(BinaryWriter writer) {
			writer.Write(ClusterId);
			writer.Write(LargestShapeId);
		}
	}
}
