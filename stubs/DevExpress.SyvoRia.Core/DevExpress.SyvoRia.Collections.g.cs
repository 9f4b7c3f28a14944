// Stand-in for namespace DevExpress.SyvoRia.Collections (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Collections {
	public partial interface IEnumerable {
		DevExpress.SyvoRia.Collections.IEnumerator GetEnumerator();
	}
	public partial interface IEnumerator {
	}
}
