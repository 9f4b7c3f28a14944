/*
 * Saves an RLE collection to a history stream and rebuilds it: a boolean flag is written first,
 * then the length and contents only if the collection supports serialization. Deserialize must
 * read back in the same order, and it returns null when the flag is false.
 */
using DevExpress.Utils.Serializing;
using DevExpress.Office.History;
namespace DevExpress.XtraSpreadsheet.Utils {
	#region RleCollectionSerializeHelper<T>
	internal static class RleCollectionSerializeHelper<T> {
		#region Serialize
		public static void Serialize(IRleCollection<T> collection, IHistoryWriter writer, IRleCollectionValueSerializer<T> serializer) {
			ISerializableRleCollection<T> serializableCollection = collection as ISerializableRleCollection<T>;
			// The flag is written even for a collection that cannot be serialized, so the reader
			// knows whether a length follows.
			writer.Write(serializableCollection != null);
			if (serializableCollection != null) {
				writer.Write(collection.Length);
				serializableCollection.Serialize(writer, serializer);
			}
		}
		#endregion
		#region Deserialize
		public static IRleCollection<T> Deserialize(IHistoryReader reader, IRleCollectionValueSerializer<T> serializer) {
			bool hasSerializableCollection = reader.ReadBoolean();
			if (!hasSerializableCollection)
				return null;
			int length = reader.ReadInt32();
			// The new collection is sized to the stored length and filled with default(T) before
			// its contents are read in.
			IRleCollection<T> result = new RleCollection<T>(length, default(T));
			ISerializableRleCollection<T> serializableCollection = result as ISerializableRleCollection<T>;
			serializableCollection.Deserialize(reader, serializer);
			return result;
		}
		#endregion
	}
	#endregion
}
