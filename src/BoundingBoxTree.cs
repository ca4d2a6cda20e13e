using System;
using BepuPhysics.Trees;
using BepuUtilities.Memory;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Boxes kept in a bounding volume tree, numbered 0 to Count - 1. Removing one moves the last box
/// into its place, so the numbers stay packed.
/// </summary>
public class BoundingBoxTree : IDisposable
{
	private readonly BufferPool _pool = new BufferPool();

	private Tree _tree;

	private int _frameIndex;

	public int Count => _tree.LeafCount;

	public BoundingBoxTree()
	{
		_tree = new Tree(_pool);
	}

	public int CreateNode(in BoundingBox bounds)
	{
		return _tree.Add(bounds.min, bounds.max, _pool);
	}

	/// <summary>
	/// Returns the old number of the box moved into the removed one's place, or -1 when the
	/// removed box was the last.
	/// </summary>
	public int RemoveNode(int index)
	{
		return _tree.RemoveAt(index);
	}

	public void UpdateNode(int index, in BoundingBox bounds)
	{
		_tree.UpdateBounds(index, bounds.min, bounds.max);
	}

	/// <summary>
	/// Hands every pair of overlapping boxes to the handler: the number in this tree first.
	/// </summary>
	public void GetOverlaps<THandler>(BoundingBoxTree other, ref THandler handler) where THandler : IOverlapHandler
	{
		_tree.GetOverlaps(ref other._tree, ref handler);
	}

	public void RefitAndRefine()
	{
		_tree.RefitAndRefine(_pool, _frameIndex++);
		if (_frameIndex == int.MaxValue)
		{
			_frameIndex = 0;
		}
	}

	public void Dispose()
	{
		_tree.Dispose(_pool);
		_pool.Clear();
	}
}
