/*
 * Reads and writes the drawing group container, whose header must match a fixed version, instance
 * and type code. Reading dispatches each child record by type code to the drawing group record,
 * the blip store or the properties, replacing the default parts the constructor built. Any other
 * child is skipped by its length. Writing emits the header and then those three parts in a fixed
 * order, taken from the fields.
 */
using System.IO;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region OfficeArtDrawingGroupContainer
	public class OfficeArtDrawingGroupContainer : CompositeOfficeDrawingPartBase {
		OfficeArtFileDrawingGroupRecordEx fileDrawingBlock;
		OfficeArtBlipStoreContainer blipContainer;
		OfficeArtProperties artProperties;
		public static OfficeArtDrawingGroupContainer FromStream(BinaryReader reader) {
			OfficeArtDrawingGroupContainer instance = new OfficeArtDrawingGroupContainer();
			instance.Read(reader);
			return instance;
		}
		public OfficeArtDrawingGroupContainer() {
			fileDrawingBlock = new OfficeArtFileDrawingGroupRecordEx();
			blipContainer = new OfficeArtBlipStoreContainerEx();
			artProperties = new OfficeArtProperties();
			Items.Add(fileDrawingBlock);
			Items.Add(blipContainer);
			Items.Add(artProperties);
		}
		#region Properties
		public override int HeaderInstanceInfo { get { return 0x0000; } }
		public override int HeaderTypeCode { get { return 0xF000; } }
		public override int HeaderVersion { get { return 0x000F; } }
		public OfficeArtFileDrawingGroupRecordEx FileDrawingBlock { get { return fileDrawingBlock; } }
		public OfficeArtBlipStoreContainer BlipContainer { get { return blipContainer; } }
		public OfficeArtProperties ArtProperties { get { return artProperties; } }
		#endregion
		protected internal void Read(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			CheckHeader(header);
			// The end is measured from just after the header, so the loop stops once the children
			// have consumed the declared length.
			long maxPos = reader.BaseStream.Position + header.Length;
			while (reader.BaseStream.Position < maxPos)
				ParseHeader(reader);
		}
		void CheckHeader(OfficeArtRecordHeader header) {
			if (header.Version != HeaderVersion || header.InstanceInfo != HeaderInstanceInfo || header.TypeCode != HeaderTypeCode)
				OfficeArtExceptions.ThrowInvalidContent();
		}
		/// <summary>
		/// The embedded writer goes only to the blip store; the other parts write to the main
		/// writer.
		/// </summary>
		public void Write(BinaryWriter writer, BinaryWriter embeddedWriter) {
			WriteHeader(writer);
			FileDrawingBlock.Write(writer);
			BlipContainer.Write(writer, embeddedWriter);
			ArtProperties.Write(writer);
		}
		void ParseHeader(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			if (header.TypeCode == 0xF006) {
				this.fileDrawingBlock = OfficeArtFileDrawingGroupRecordEx.FromStream(reader, header);
				return;
			}
			if (header.TypeCode == 0xF001) {
				this.blipContainer = OfficeArtBlipStoreContainer.FromStream(reader, reader, header);
				return;
			}
			if (header.TypeCode == 0xF00B) {
				this.artProperties = OfficeArtProperties.FromStream(reader, header);
				return;
			}
			// An unknown child is skipped by its length so the next read starts at the following
			// header.
			reader.BaseStream.Seek(header.Length, SeekOrigin.Current);
		}
	}
	#endregion
}
