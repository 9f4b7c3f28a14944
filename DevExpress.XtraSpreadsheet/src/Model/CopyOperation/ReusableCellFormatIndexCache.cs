/*
 * Hands out a cell format index cache and keeps reusing it while the target document cache appears
 * unchanged. This is judged by a key built from that cache's object hash and its cell format
 * count, and a change in either yields a fresh, empty cache.
 */
using System;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ReusableCellFormatIndexCache {
		CellFormatIndexCache cache;
		public CellFormatIndexCache Get(DocumentCache targetCache) {
			int equalityKey = CalculateEqualityKey(targetCache);
			if (equalityKey == keyWhenCacheIsValid) {
				return cache;
			}
			else {
				cache = new CellFormatIndexCache();
				keyWhenCacheIsValid = equalityKey;
				return cache;
			}
		}
		/// <summary>
		/// Starts at Int32.MinValue so that the first Get normally builds a new cache.
		/// </summary>
		int keyWhenCacheIsValid = Int32.MinValue;
		int CalculateEqualityKey(DocumentCache targetCache) {
			int cacheCount = targetCache.CellFormatCache.Count;
			int cacheHash = targetCache.GetHashCode();
			int keyWhenCacheIsValid = HashCodeCalculator.CalcHashCode32(cacheCount, cacheHash);
			return keyWhenCacheIsValid;
		}
	}
}
