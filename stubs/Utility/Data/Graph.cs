// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System.Collections.Generic;

namespace Utility.GraphSystem
{
    // A directed edge between two keyed nodes.
    public class KeyedGraphEdge<TKey>
    {
        public BasePathGraphNode<TKey> From { get; internal set; }
        public BasePathGraphNode<TKey> To { get; internal set; }
    }

    // An edge of a path graph with the cost of walking it.
    public class BasePathGraphEdge<TKey> : KeyedGraphEdge<TKey>
    {
        public float Cost { get; internal set; }
    }

    // A node of a path graph: its key and the edges leaving (edgesOut, the order searches follow) and entering it.
    public class BasePathGraphNode<TKey>
    {
        protected internal readonly List<BasePathGraphEdge<TKey>> edgesOut = new List<BasePathGraphEdge<TKey>>();
        protected internal readonly List<BasePathGraphEdge<TKey>> edgesIn = new List<BasePathGraphEdge<TKey>>();

        public TKey Key { get; internal set; }

        public IReadOnlyList<BasePathGraphEdge<TKey>> EdgesOut => edgesOut;

        public IReadOnlyList<BasePathGraphEdge<TKey>> EdgesIn => edgesIn;
    }

    // A directed graph of nodes found by key; OnStructureChanged runs after every change of nodes or edges.
    public class BasePathGraph<TKey, TNode, TEdge>
        where TNode : BasePathGraphNode<TKey>
        where TEdge : BasePathGraphEdge<TKey>, new()
    {
        private readonly Dictionary<TKey, TNode> m_nodes = new Dictionary<TKey, TNode>();
        private readonly HashSet<TEdge> m_edges = new HashSet<TEdge>();

        public IReadOnlyCollection<TEdge> Edges => m_edges;

        public TNode GetNode(TKey key) => m_nodes.TryGetValue(key, out var node) ? node : null;

        public T GetNode<T>(TKey key) where T : TNode => GetNode(key) as T;

        public T AddNewNode<T>(TKey key) where T : TNode, new()
        {
            var node = new T { Key = key };
            m_nodes.Add(key, node);
            OnStructureChanged();
            return node;
        }

        public TEdge AddNewEdge(TNode from, TNode to, float cost)
        {
            var edge = new TEdge { From = from, To = to, Cost = cost };
            from.edgesOut.Add(edge);
            to.edgesIn.Add(edge);
            m_edges.Add(edge);
            OnStructureChanged();
            return edge;
        }

        // Removes the node and every edge touching it.
        public void RemoveNode(TNode node)
        {
            if (!m_nodes.Remove(node.Key))
                return;
            foreach (TEdge edge in node.edgesOut)
            {
                edge.To.edgesIn.Remove(edge);
                m_edges.Remove(edge);
            }
            foreach (TEdge edge in node.edgesIn)
            {
                edge.From.edgesOut.Remove(edge);
                m_edges.Remove(edge);
            }
            node.edgesOut.Clear();
            node.edgesIn.Clear();
            OnStructureChanged();
        }

        public void Clear()
        {
            m_nodes.Clear();
            m_edges.Clear();
            OnStructureChanged();
        }

        protected virtual void OnStructureChanged()
        {
        }
    }

    // A walk through a graph as its edges in order, from the start node to the end node.
    public class GraphPath<TKey>
    {
        public class PathEdge
        {
            public PathEdge(BasePathGraphEdge<TKey> edge)
            {
                Edge = edge;
                From = edge.From.Key;
                To = edge.To.Key;
            }

            public TKey From { get; }
            public TKey To { get; }
            public BasePathGraphEdge<TKey> Edge { get; }
        }

        private readonly List<PathEdge> m_edges;

        public IReadOnlyList<PathEdge> Edges => m_edges;

        internal GraphPath(List<PathEdge> edges)
        {
            m_edges = edges;
        }
    }

    public class GraphPathfinder<TKey>
    {
        // Breadth-first search from start along each node's edgesOut in list order: the path with the fewest edges
        // (ties go to the earlier edges), or null when end can't be reached from start in the graph.
        public GraphPath<TKey> BFSPathfind<TNode, TEdge>(BasePathGraph<TKey, TNode, TEdge> graph, TNode start, TNode end)
            where TNode : BasePathGraphNode<TKey>
            where TEdge : BasePathGraphEdge<TKey>, new()
        {
            var reachedBy = new Dictionary<BasePathGraphNode<TKey>, BasePathGraphEdge<TKey>> { [start] = null };
            var queue = new Queue<BasePathGraphNode<TKey>>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                if (node == end)
                {
                    var edges = new List<GraphPath<TKey>.PathEdge>();
                    for (var edge = reachedBy[node]; edge != null; edge = reachedBy[edge.From])
                        edges.Add(new GraphPath<TKey>.PathEdge(edge));
                    edges.Reverse();
                    return new GraphPath<TKey>(edges);
                }
                foreach (var edge in node.edgesOut)
                {
                    if (reachedBy.ContainsKey(edge.To) || graph.GetNode(edge.To.Key) != edge.To)
                        continue;
                    reachedBy.Add(edge.To, edge);
                    queue.Enqueue(edge.To);
                }
            }
            return null;
        }
    }
}
