// Stands in for the physics engine (BepuPhysics): a bounding volume tree over leaf boxes, used for
// mesh triangles and for the broad phase.
using System;
using System.Numerics;
using BepuUtilities;
using BepuUtilities.Memory;

namespace BepuPhysics.Trees;

/// <summary>
/// Child codes at or above zero are node indices; a negative code c is leaf -c - 1.
/// </summary>
public struct Node
{
	public Vector3 Min;

	public int A;

	public Vector3 Max;

	public int B;
}

public struct Metanode
{
	public int Parent;

	public int IndexInParent;
}

public struct Leaf
{
	public Vector3 Min;

	/// <summary>
	/// Node holding this leaf, or -1 while the tree has no nodes.
	/// </summary>
	public int NodeIndex;

	public Vector3 Max;

	public int ChildIndex;
}

/// <summary>
/// Leaves hold their own bounds. RefitAndRefine rebuilds the node hierarchy by median splits; moving a
/// leaf refits its ancestors at once, while adding or removing one leaves the hierarchy stale, and
/// queries then test every leaf until the next rebuild.
/// </summary>
public struct Tree
{
	public Buffer<Node> Nodes;

	public Buffer<Metanode> Metanodes;

	public Buffer<Leaf> Leaves;

	public int NodeCount;

	public int LeafCount;

	private bool _stale;

	public Tree(BufferPool pool, int initialLeafCapacity = 128)
	{
		this = default;
		pool.Take(Math.Max(initialLeafCapacity, 1), out Leaves);
		_stale = true;
	}

	private bool UseHierarchy => !_stale && NodeCount > 0;

	public int Add(Vector3 min, Vector3 max, BufferPool pool)
	{
		if (!Leaves.Allocated)
		{
			pool.Take(16, out Leaves);
		}
		else if (LeafCount == Leaves.Length)
		{
			pool.ResizeToAtLeast(ref Leaves, LeafCount * 2, LeafCount);
		}
		Leaves[LeafCount] = new Leaf { Min = min, Max = max, NodeIndex = -1 };
		_stale = true;
		return LeafCount++;
	}

	/// <summary>
	/// Removes the leaf by moving the last leaf into its slot. Returns the old index of the moved
	/// leaf, or -1 when the removed leaf was last.
	/// </summary>
	public int RemoveAt(int leafIndex)
	{
		if ((uint)leafIndex >= (uint)LeafCount)
		{
			throw new ArgumentOutOfRangeException(nameof(leafIndex));
		}
		LeafCount--;
		_stale = true;
		if (leafIndex < LeafCount)
		{
			Leaves[leafIndex] = Leaves[LeafCount];
			return LeafCount;
		}
		return -1;
	}

	public void GetBounds(int leafIndex, out Vector3 min, out Vector3 max)
	{
		ref Leaf leaf = ref Leaves[leafIndex];
		min = leaf.Min;
		max = leaf.Max;
	}

	/// <summary>
	/// Sets a leaf's bounds and refits the nodes above it.
	/// </summary>
	public void UpdateBounds(int leafIndex, Vector3 min, Vector3 max)
	{
		ref Leaf leaf = ref Leaves[leafIndex];
		leaf.Min = min;
		leaf.Max = max;
		if (!UseHierarchy)
		{
			return;
		}
		for (int node = leaf.NodeIndex; node >= 0; node = Metanodes[node].Parent)
		{
			ref Node n = ref Nodes[node];
			ChildBounds(n.A, out Vector3 aMin, out Vector3 aMax);
			ChildBounds(n.B, out Vector3 bMin, out Vector3 bMax);
			n.Min = Vector3.Min(aMin, bMin);
			n.Max = Vector3.Max(aMax, bMax);
		}
	}

	private void ChildBounds(int child, out Vector3 min, out Vector3 max)
	{
		if (child >= 0)
		{
			min = Nodes[child].Min;
			max = Nodes[child].Max;
		}
		else
		{
			min = Leaves[-child - 1].Min;
			max = Leaves[-child - 1].Max;
		}
	}

	public void GetRootBounds(out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue);
		max = new Vector3(float.MinValue);
		for (int i = 0; i < LeafCount; i++)
		{
			min = Vector3.Min(min, Leaves[i].Min);
			max = Vector3.Max(max, Leaves[i].Max);
		}
		if (LeafCount == 0)
		{
			min = max = Vector3.Zero;
		}
	}

	/// <summary>
	/// Leaf moves are refitted as they happen, so this only rebuilds: always when leaves were added or
	/// removed, and every 64th frame otherwise, since refitted boxes grow loose as leaves wander.
	/// </summary>
	public void RefitAndRefine(BufferPool pool, int frameIndex)
	{
		if (_stale || (frameIndex & 63) == 0)
		{
			Rebuild(pool);
		}
	}

	private void Rebuild(BufferPool pool)
	{
		NodeCount = 0;
		_stale = false;
		if (LeafCount < 2)
		{
			if (LeafCount == 1)
			{
				Leaves[0].NodeIndex = -1;
			}
			return;
		}
		int nodeCapacity = LeafCount - 1;
		if (!Nodes.Allocated || Nodes.Length < nodeCapacity)
		{
			pool.Return(ref Nodes);
			pool.Return(ref Metanodes);
			pool.Take(Math.Max(nodeCapacity, 16), out Nodes);
			pool.Take(Math.Max(nodeCapacity, 16), out Metanodes);
		}
		int[] indices = new int[LeafCount];
		float[] keys = new float[LeafCount];
		for (int i = 0; i < LeafCount; i++)
		{
			indices[i] = i;
		}
		int root = Build(indices, keys, 0, LeafCount, -1, 0);
		Metanodes[root] = new Metanode { Parent = -1, IndexInParent = -1 };
	}

	private int Build(int[] indices, float[] keys, int start, int count, int parent, int indexInParent)
	{
		if (count == 1)
		{
			ref Leaf leaf = ref Leaves[indices[start]];
			leaf.NodeIndex = parent;
			leaf.ChildIndex = indexInParent;
			return -indices[start] - 1;
		}
		int node = NodeCount++;
		Metanodes[node] = new Metanode { Parent = parent, IndexInParent = indexInParent };
		Vector3 centroidMin = new Vector3(float.MaxValue);
		Vector3 centroidMax = new Vector3(float.MinValue);
		for (int i = start; i < start + count; i++)
		{
			ref Leaf leaf = ref Leaves[indices[i]];
			Vector3 centroid = leaf.Min + leaf.Max;
			centroidMin = Vector3.Min(centroidMin, centroid);
			centroidMax = Vector3.Max(centroidMax, centroid);
		}
		// Split at the median along the axis the leaf centres spread furthest on.
		Vector3 spread = centroidMax - centroidMin;
		int axis = spread.X >= spread.Y ? (spread.X >= spread.Z ? 0 : 2) : (spread.Y >= spread.Z ? 1 : 2);
		for (int i = start; i < start + count; i++)
		{
			ref Leaf leaf = ref Leaves[indices[i]];
			Vector3 centroid = leaf.Min + leaf.Max;
			keys[i] = axis == 0 ? centroid.X : axis == 1 ? centroid.Y : centroid.Z;
		}
		Array.Sort(keys, indices, start, count);
		int half = count / 2;
		int a = Build(indices, keys, start, half, node, 0);
		int b = Build(indices, keys, start + half, count - half, node, 1);
		ref Node n = ref Nodes[node];
		n.A = a;
		n.B = b;
		ChildBounds(a, out Vector3 aMin, out Vector3 aMax);
		ChildBounds(b, out Vector3 bMin, out Vector3 bMax);
		n.Min = Vector3.Min(aMin, bMin);
		n.Max = Vector3.Max(aMax, bMax);
		return node;
	}

	internal static bool Intersects(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
	{
		return aMin.X <= bMax.X && aMax.X >= bMin.X && aMin.Y <= bMax.Y && aMax.Y >= bMin.Y && aMin.Z <= bMax.Z && aMax.Z >= bMin.Z;
	}

	/// <summary>
	/// Slab test; t is in units of the direction's length.
	/// </summary>
	internal static bool RayIntersects(Vector3 origin, Vector3 inverseDirection, float maximumT, Vector3 min, Vector3 max)
	{
		Vector3 t0 = (min - origin) * inverseDirection;
		Vector3 t1 = (max - origin) * inverseDirection;
		// A zero direction component gives NaN when the origin sits on the slab face; treat that
		// axis as not limiting.
		Vector3 near = Vector3.Min(t0, t1);
		Vector3 far = Vector3.Max(t0, t1);
		float enter = MathF.Max(0f, MathF.Max(Fix(near.X, float.MinValue), MathF.Max(Fix(near.Y, float.MinValue), Fix(near.Z, float.MinValue))));
		float exit = MathF.Min(maximumT, MathF.Min(Fix(far.X, float.MaxValue), MathF.Min(Fix(far.Y, float.MaxValue), Fix(far.Z, float.MaxValue))));
		return enter <= exit;
	}

	private static float Fix(float value, float nanValue) => float.IsNaN(value) ? nanValue : value;

	/// <summary>
	/// Visits every leaf whose bounds overlap the box.
	/// </summary>
	internal void GetOverlaps<TVisitor>(Vector3 min, Vector3 max, ref TVisitor visitor) where TVisitor : struct, ILeafVisitor
	{
		if (!UseHierarchy)
		{
			for (int i = 0; i < LeafCount; i++)
			{
				if (Intersects(min, max, Leaves[i].Min, Leaves[i].Max))
				{
					visitor.Visit(i);
				}
			}
			return;
		}
		Span<int> stack = stackalloc int[128];
		int count = 0;
		stack[count++] = 0;
		while (count > 0)
		{
			int code = stack[--count];
			if (code < 0)
			{
				int leafIndex = -code - 1;
				if (Intersects(min, max, Leaves[leafIndex].Min, Leaves[leafIndex].Max))
				{
					visitor.Visit(leafIndex);
				}
				continue;
			}
			ref Node node = ref Nodes[code];
			if (Intersects(min, max, node.Min, node.Max))
			{
				stack[count++] = node.A;
				stack[count++] = node.B;
			}
		}
	}

	/// <summary>
	/// Visits every leaf whose bounds the ray enters before maximumT. The visitor may shorten
	/// maximumT to prune farther leaves.
	/// </summary>
	internal void RayCast<TTester>(Vector3 origin, Vector3 direction, ref float maximumT, ref TTester tester) where TTester : struct, IRayLeafTester
	{
		Vector3 inverse = new Vector3(1f / direction.X, 1f / direction.Y, 1f / direction.Z);
		if (!UseHierarchy)
		{
			for (int i = 0; i < LeafCount; i++)
			{
				if (RayIntersects(origin, inverse, maximumT, Leaves[i].Min, Leaves[i].Max))
				{
					tester.TestLeaf(i, ref maximumT);
				}
			}
			return;
		}
		Span<int> stack = stackalloc int[128];
		int count = 0;
		stack[count++] = 0;
		while (count > 0)
		{
			int code = stack[--count];
			if (code < 0)
			{
				int leafIndex = -code - 1;
				if (RayIntersects(origin, inverse, maximumT, Leaves[leafIndex].Min, Leaves[leafIndex].Max))
				{
					tester.TestLeaf(leafIndex, ref maximumT);
				}
				continue;
			}
			ref Node node = ref Nodes[code];
			if (RayIntersects(origin, inverse, maximumT, node.Min, node.Max))
			{
				stack[count++] = node.A;
				stack[count++] = node.B;
			}
		}
	}

	private struct PairCollector<THandler> : ILeafVisitor where THandler : IOverlapHandler
	{
		public int LeafA;

		public bool SkipLowerOrEqual;

		public THandler Handler;

		public void Visit(int leafIndex)
		{
			if (!SkipLowerOrEqual || leafIndex > LeafA)
			{
				Handler.Handle(LeafA, leafIndex);
			}
		}
	}

	/// <summary>
	/// Reports each pair of this tree's leaves whose bounds overlap, once, with the lower index first.
	/// </summary>
	public void GetSelfOverlaps<THandler>(ref THandler handler) where THandler : IOverlapHandler
	{
		PairCollector<THandler> collector = new PairCollector<THandler> { Handler = handler, SkipLowerOrEqual = true };
		for (int i = 0; i < LeafCount; i++)
		{
			collector.LeafA = i;
			GetOverlaps(Leaves[i].Min, Leaves[i].Max, ref collector);
		}
		handler = collector.Handler;
	}

	/// <summary>
	/// Reports each pair of a leaf of this tree and a leaf of the other tree whose bounds overlap;
	/// indexA is in this tree, indexB in the other.
	/// </summary>
	public void GetOverlaps<THandler>(ref Tree treeB, ref THandler handler) where THandler : IOverlapHandler
	{
		PairCollector<THandler> collector = new PairCollector<THandler> { Handler = handler };
		for (int i = 0; i < LeafCount; i++)
		{
			collector.LeafA = i;
			treeB.GetOverlaps(Leaves[i].Min, Leaves[i].Max, ref collector);
		}
		handler = collector.Handler;
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Nodes);
		pool.Return(ref Metanodes);
		pool.Return(ref Leaves);
		NodeCount = 0;
		LeafCount = 0;
		_stale = true;
	}

	/// <summary>
	/// Runs the refit and refine for a tree on behalf of a threaded timestep. The stand-in does the
	/// work on the calling thread.
	/// </summary>
	public class RefitAndRefineMultithreadedContext
	{
		public void RefitAndRefine(ref Tree tree, BufferPool pool, IThreadDispatcher threadDispatcher, int frameIndex)
		{
			tree.RefitAndRefine(pool, frameIndex);
		}
	}
}

internal interface ILeafVisitor
{
	void Visit(int leafIndex);
}

internal interface IRayLeafTester
{
	void TestLeaf(int leafIndex, ref float maximumT);
}
