/*
 * Stores a gradient's stops as an array of indexes into a GradientStopInfoCache rather than as
 * stop objects, and resolves each stop through GetInfo with the cache those indexes came from. No
 * member writes to the array after construction, so adding or removing a stop goes through static
 * factories that build a new collection and leave the old one as it was. A shared empty singleton
 * stands for zero stops and throws on element access. The cache- and model-taking Clone overloads
 * re-register every stop in a target cache, and equality compares index sequences.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class GradientStopInfoIndexCollection : IGradientStopCollection {
		#region Fields
		readonly int[] stopInfoIndexes;
		/// <summary>
		/// Holds the same singleton that Create returns for an empty list.
		/// </summary>
		static IGradientStopCollection empty = EmptyGradientStopInfoCollection.Instance;
		#endregion
		#region Properties
		public static IGradientStopCollection Empty { get { return empty; } }
		#endregion
		/// <summary>
		/// The list is copied with ToArray, so later edits to the caller's list do not reach the
		/// collection; an empty list yields the shared empty instance.
		/// </summary>
		public static IGradientStopCollection Create(List<int> stopInfoIndexes) {
			if (stopInfoIndexes.Count == 0)
				return EmptyGradientStopInfoCollection.Instance;
			return new GradientStopInfoIndexCollection(stopInfoIndexes.ToArray());
		}
		/// <summary>
		/// The info is registered in the cache first, and the index AddItem returns becomes the
		/// only element of the new collection.
		/// </summary>
		public static IGradientStopCollection Create(GradientStopInfoCache cache, GradientStopInfo info) {
			int infoIndex = cache.AddItem(info);
			return new GradientStopInfoIndexCollection(new int[] { infoIndex });
		}
		/// <summary>
		/// The old collection is read but not changed; for example old indexes [4, 7] plus an info
		/// stored at cache index 9 give a new collection [4, 7, 9], while an empty old collection
		/// goes through the single-stop Create.
		/// </summary>
		public static IGradientStopCollection GetNewCollectionWithAddedInfo(IGradientStopCollection oldCollection, GradientStopInfoCache cache, GradientStopInfo info) {
			int count = oldCollection.Count;
			if (count == 0)
				return Create(cache, info);
			int[] newCollectionInfoIndexes = new int[count + 1];
			for (int i = 0; i < count; i++)
				newCollectionInfoIndexes[i] = oldCollection.GetInfoIndex(i);
			newCollectionInfoIndexes[count] = cache.AddItem(info);
			return new GradientStopInfoIndexCollection(newCollectionInfoIndexes);
		}
		/// <summary>
		/// The index is expected to lie in the range 0 to Count - 1; removing the last remaining
		/// stop returns Empty without looking at it, and removing index 1 from [4, 7, 9] gives [4,
		/// 9].
		/// </summary>
		public static IGradientStopCollection GetNewCollectionWithRemoveAt(IGradientStopCollection oldCollection, int index) {
			int count = oldCollection.Count;
			if (count == 1)
				return Empty;
			int[] newCollectionInfoIndexes = new int[count - 1];
			for (int i = 0; i < index; i++)
				newCollectionInfoIndexes[i] = oldCollection.GetInfoIndex(i);
			for (int i = index + 1; i < count; i++)
				newCollectionInfoIndexes[i - 1] = oldCollection.GetInfoIndex(i);
			return new GradientStopInfoIndexCollection(newCollectionInfoIndexes);
		}
		/// <summary>
		/// The array is kept by reference rather than copied, so the caller must not change it
		/// afterwards; a null array is rejected by Guard.
		/// </summary>
		public GradientStopInfoIndexCollection(int[] stopInfoIndexes) {
			Guard.ArgumentNotNull(stopInfoIndexes, "stopInfoIndexes");
			this.stopInfoIndexes = stopInfoIndexes;
		}
		#region IGradientStopCollection Members
		public int Count { get { return stopInfoIndexes.Length; } }
		public int GetInfoIndex(int index) {
			return stopInfoIndexes[index];
		}
		public GradientStopInfo GetInfo(GradientStopInfoCache cache, int index) {
			return cache[stopInfoIndexes[index]];
		}
		/// <summary>
		/// Sharing the array is enough here because nothing writes to it after construction.
		/// </summary>
		public IGradientStopCollection Clone() {
			return new GradientStopInfoIndexCollection(stopInfoIndexes);
		}
		/// <summary>
		/// Indexes from the source cache mean nothing in the target cache, so each stop is rebuilt:
		/// Position is copied, the color index is translated between the two color caches, and the
		/// result is added to the target gradient-stop cache, whose index is stored.
		/// </summary>
		public IGradientStopCollection Clone(DocumentCache targetCache, DocumentCache sourceCache) {
			int count = Count;
			int[] newStopInfoIndexes = new int[count];
			for (int i = 0; i < count; i++) {
				GradientStopInfo sourceInfo = GetInfo(sourceCache.GradientStopInfoCache, i);
				GradientStopInfo targetInfo = new GradientStopInfo();
				targetInfo.Position = sourceInfo.Position;
				targetInfo.ColorIndex = ColorModelInfo.ConvertColorIndex(sourceCache.ColorModelInfoCache, sourceInfo.ColorIndex, targetCache.ColorModelInfoCache);
				newStopInfoIndexes[i] = targetCache.GradientStopInfoCache.AddItem(targetInfo);
			}
			return new GradientStopInfoIndexCollection(newStopInfoIndexes);

		}
		/// <summary>
		/// Same rebuild as the cache overload, but the color index is translated through the two
		/// document models instead of their color caches.
		/// </summary>
		public IGradientStopCollection Clone(DocumentModel targetModel, DocumentModel sourceModel) {
			int count = Count;
			int[] newStopInfoIndexes = new int[count];
			for (int i = 0; i < count; i++) {
				GradientStopInfo sourceInfo = GetInfo(sourceModel.Cache.GradientStopInfoCache, i);
				GradientStopInfo targetInfo = new GradientStopInfo();
				targetInfo.Position = sourceInfo.Position;
				targetInfo.ColorIndex = ColorModelInfoHelper.ConvertColorIndex(sourceInfo.ColorIndex, sourceModel, targetModel);
				newStopInfoIndexes[i] = targetModel.Cache.GradientStopInfoCache.AddItem(targetInfo);
			}
			return new GradientStopInfoIndexCollection(newStopInfoIndexes);

		}
		#endregion
		/// <summary>
		/// Two collections are equal only when they have the same cache indexes in the same order,
		/// which identifies the same stops only when both refer to one cache; the empty singleton
		/// is a different type and never equals an instance of this class.
		/// </summary>
		public override bool Equals(object obj) {
			GradientStopInfoIndexCollection gradientStopInfoCollection = obj as GradientStopInfoIndexCollection;
			if (gradientStopInfoCollection == null)
				return false;
			int count = gradientStopInfoCollection.Count;
			if (Count != count) return false;
			for (int i = 0; i < count; i++)
				if (stopInfoIndexes[i] != gradientStopInfoCollection.stopInfoIndexes[i])
					return false;
			return true;
		}
		/// <summary>
		/// XOR of Count with every index ignores order, so [1, 2] and [2, 1] both hash to 2 ^ 1 ^ 2
		/// = 1; equal collections still always get equal hashes.
		/// </summary>
		public override int GetHashCode() {
			int result = Count;
			for (int i = 0; i < Count; i++)
				result ^= stopInfoIndexes[i];
			return result;
		}
		#region EmptyGradientStopInfoCollection
		/// <summary>
		/// Zero-stop collection: element access throws InvalidOperationException because there is
		/// no element, and every Clone returns the same instance because there is nothing to copy.
		/// </summary>
		class EmptyGradientStopInfoCollection : IGradientStopCollection {
			#region Instance
			readonly static EmptyGradientStopInfoCollection instance = new EmptyGradientStopInfoCollection();
			internal static EmptyGradientStopInfoCollection Instance { get { return instance; } }
			#endregion
			#region IGradientStopCollection Members
			int IGradientStopCollection.Count { get { return 0; } }
			int IGradientStopCollection.GetInfoIndex(int index) {
				throw new InvalidOperationException();
			}
			GradientStopInfo IGradientStopCollection.GetInfo(GradientStopInfoCache cache, int index) {
				throw new InvalidOperationException();
			}
			IGradientStopCollection IGradientStopCollection.Clone() {
				return Instance;
			}
			IGradientStopCollection IGradientStopCollection.Clone(DocumentCache targetCache, DocumentCache sourceCache) {
				return Instance;
			}
			IGradientStopCollection IGradientStopCollection.Clone(DocumentModel targetModel, DocumentModel sourceModel) {
				return Instance;
			}
			#endregion
			public override bool Equals(object obj) {
				return obj is EmptyGradientStopInfoCollection;
			}
			/// <summary>
			/// All empty instances are equal, so a constant hash keeps Equals and GetHashCode
			/// consistent.
			/// </summary>
			public override int GetHashCode() {
				return 1;
			}
		}
		#endregion
	}
}
