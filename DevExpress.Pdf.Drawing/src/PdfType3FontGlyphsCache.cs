/*
 * Keyed store of disposable glyph renderings that owns its values: replacing an entry disposes the
 * old value, and disposing the cache disposes every stored value.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Pdf.Drawing {
	public class PdfType3FontGlyphsCache<TKey, TValue> : IDisposable where TValue : class, IDisposable {
		IDictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
		public TValue GetItem(TKey key) {
			TValue value;
			if(dictionary.TryGetValue(key, out value))
				return value;
			// A missing key returns null instead of throwing.
			return null;
		}
		public void UpdateValue(TKey key, TValue value) {
			TValue currentValue;
			if(dictionary.TryGetValue(key, out currentValue))
				currentValue.Dispose();
			dictionary[key] = value;
		}
		public void Dispose() {
			foreach(TValue value in dictionary.Values)
				value.Dispose();
		}
	}
}
