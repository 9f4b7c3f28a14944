/*
 * Maps a pair of source format index and old target format index to a new target format index. A
 * lookup first checks the single most recent hit or registration, and only then the dictionary, so
 * a run of cells with the same pair skips hashing. Register must only be given pairs not yet
 * present, because Dictionary.Add throws on a duplicate key.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class CellFormatIndexCache {
		struct Key : IEquatable<Key> {
			public int SourceFormatIndex;
			public int OldTargetFormatIndex;
			public override bool Equals(object obj) {
				if(!(obj is Key)) return false;
				Key other = (Key)obj;
				return Equals(other);
			}
			public bool Equals(Key other) {
				return this.SourceFormatIndex == other.SourceFormatIndex && this.OldTargetFormatIndex == other.OldTargetFormatIndex;
			}
			/// <summary>
			/// Puts the source index in the upper 16 bits and ORs in the old target index; e.g.
			/// source 3 and old target 5 give 0x00030005. Larger values share bits, but Equals
			/// still tells the keys apart.
			/// </summary>
			public override int GetHashCode() {
				uint hashSource = (uint)this.SourceFormatIndex;
				hashSource <<= 16;
				uint hashTarget = hashSource | (uint)this.OldTargetFormatIndex;
				return (int)(hashTarget);
			}
			public override string ToString() {
				return base.ToString();
			}
		}
		readonly Dictionary<Key, int> cache = new Dictionary<Key, int>();
		Key lastKey;
		/// <summary>
		/// int.MinValue means lastKey holds nothing yet, so a default Key of (0, 0) cannot match by
		/// accident.
		/// </summary>
		int lastTargetFormatIndex = int.MinValue;
		#region Properties for tests
		internal int Count {
			get {
				return cache.Count;
			}
		}
		internal int LastTargetFormatIndex {
			get {
				return lastTargetFormatIndex;
			}
		}
		#endregion
		public bool TryGetTargetFormatIndex(int sourceFormatIndex, int oldTargetFormatIndex, out int newTargetFormatIndex) {
			var key = new Key() { SourceFormatIndex = sourceFormatIndex, OldTargetFormatIndex = oldTargetFormatIndex };
			if(this.lastTargetFormatIndex != int.MinValue && key.Equals(lastKey)) {
				newTargetFormatIndex = this.lastTargetFormatIndex;
				return true;
			}
			else {
				bool keyFound = cache.TryGetValue(key, out newTargetFormatIndex);
				if(keyFound) {
					this.lastTargetFormatIndex = newTargetFormatIndex;
					this.lastKey = key;
				}
				return keyFound;
			}
		}
		public void Register(int sourceFormatIndex, int oldTargetFormatIndex, int newTargetFormatIndex) {
			var key = new Key() { SourceFormatIndex = sourceFormatIndex, OldTargetFormatIndex = oldTargetFormatIndex };
			cache.Add(key, newTargetFormatIndex);
			lastKey = key;
			lastTargetFormatIndex = newTargetFormatIndex;
		}
	}
}
