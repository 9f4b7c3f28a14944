/*
 * Holds a directed graph as a dictionary from key to vertex, where each vertex keeps a count of
 * incoming edges and a list of the keys it points to. Vertices are created on demand whenever a
 * key is fetched or used in an edge. While counts change only through AddEdge and RemoveVertex,
 * each count equals the edges still arriving from vertices that remain. A separate calculator
 * decides whether one key depends on another by comparing the objects the keys map to.
 */
#region Using Directives

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region Graph<TKey>
	public class Graph<TVertexKey> {
		readonly GraphVertices<TVertexKey> vertices = new GraphVertices<TVertexKey>();

		public int VertexCount { get { return vertices.Count; } }
		public GraphVertices<TVertexKey>.KeyCollection VertexKeys { get { return vertices.Keys; } }

		public bool ContainsVertex(TVertexKey key) {
			return vertices.ContainsKey(key);
		}

		/// <summary>
		/// A missing key gets a fresh vertex added, so even a lookup can raise VertexCount.
		/// </summary>
		public GraphVertex<TVertexKey> GetVertex(TVertexKey key) {
			GraphVertex<TVertexKey> result;
			if (!vertices.TryGetValue(key, out result)) {
				result = new GraphVertex<TVertexKey>();
				vertices.Add(key, result);
			}
			return result;
		}

		/// <summary>
		/// Each call adds one edge, even for a pair that is already linked, so a duplicate edge is
		/// counted twice and lists the successor twice.
		/// </summary>
		public void AddEdge(TVertexKey predecessorKey, TVertexKey successorKey) {
			GetVertex(successorKey).PredecessorCount++;
			GetVertex(predecessorKey).SuccessorKeys.Add(successorKey);
		}

		public bool RemoveVertex(TVertexKey key) {
			GraphVertex<TVertexKey> vertex;
			if (!vertices.TryGetValue(key, out vertex))
				return false;

			// SuccessorCount is read first so the SuccessorKeys getter does not allocate an empty
			// list for a vertex with no successors.
			if (vertex.SuccessorCount <= 0) {
				vertices.Remove(key);
				return true;
			}

			// Each successor's count drops by one for each listed edge, undoing the increments
			// made in AddEdge.
			foreach (TVertexKey successor in vertex.SuccessorKeys) {
				vertices[successor].PredecessorCount--;
			}
			vertices.Remove(key);
			return true;
		}
	}
	#endregion

	#region IGraphVertexDependencyCalculator
	public interface IGraphVertexDependencyCalculator<TVertexKey> {
		bool IsDependOn(TVertexKey x, TVertexKey y);
	}
	#endregion

	#region DefaultGraphVertexDependencyCalculator
	public class DefaultGraphVertexDependencyCalculator<TVertexKey, TVertexType> : IGraphVertexDependencyCalculator<TVertexKey> {
		readonly System.Collections.Generic.IDictionary<TVertexKey, TVertexType> sourceObjects;
		readonly System.Collections.Generic.IComparer<TVertexType> comparer;

		public DefaultGraphVertexDependencyCalculator(System.Collections.Generic.IDictionary<TVertexKey, TVertexType> sourceObjects, System.Collections.Generic.IComparer<TVertexType> comparer) {
			this.sourceObjects = sourceObjects;
			this.comparer = comparer;
		}
		/// <summary>
		/// x depends on y when the comparer ranks the object stored for x above the object stored
		/// for y.
		/// </summary>
		public bool IsDependOn(TVertexKey x, TVertexKey y) {
			return comparer.Compare(sourceObjects[x], sourceObjects[y]) > 0;
		}
	}
	#endregion

	#region GraphVertex<TKey>
	public class GraphVertex<TVertexKey> {
		int predecessorCount;
		System.Collections.Generic.List<TVertexKey> successorKeys;

		public int PredecessorCount { get { return predecessorCount; } set { predecessorCount = value; } }
		/// <summary>
		/// A list that was never allocated counts as zero, and reading the count does not create
		/// it.
		/// </summary>
		public int SuccessorCount { get { return successorKeys == null  ? 0 : successorKeys.Count ; } }
		public System.Collections.Generic.IList<TVertexKey> SuccessorKeys {
			get { 
				if (successorKeys == null)
					successorKeys = new System.Collections.Generic.List<TVertexKey>();
				return successorKeys;
			}
		}
	}
	#endregion

	public class GraphVertices<TVertexKey> : System.Collections.Generic.Dictionary<TVertexKey, GraphVertex<TVertexKey>> {
	}
}
