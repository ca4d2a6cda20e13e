// Stands in for the physics engine (BepuPhysics): the broad phase, a bounds tree for bodies and one
// for statics.
using System;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;
using BepuUtilities.Memory;

namespace BepuPhysics.CollisionDetection;

/// <summary>
/// Every body has a leaf in ActiveTree and every static one in StaticTree; the leaf arrays map leaves
/// back to their collidables.
/// </summary>
public class BroadPhase : IDisposable
{
	private readonly Simulation _simulation;

	private readonly BufferPool _pool;

	public Tree ActiveTree;

	public Tree StaticTree;

	internal CollidableReference[] ActiveLeaves = new CollidableReference[64];

	internal CollidableReference[] StaticLeaves = new CollidableReference[64];

	internal BroadPhase(Simulation simulation, BufferPool pool, int initialCapacity)
	{
		_simulation = simulation;
		_pool = pool;
		ActiveTree = new Tree(pool, initialCapacity);
		StaticTree = new Tree(pool, initialCapacity);
	}

	internal int AddActive(CollidableReference collidable, Vector3 min, Vector3 max)
	{
		int leaf = ActiveTree.Add(min, max, _pool);
		if (leaf >= ActiveLeaves.Length)
		{
			Array.Resize(ref ActiveLeaves, ActiveLeaves.Length * 2);
		}
		ActiveLeaves[leaf] = collidable;
		return leaf;
	}

	internal int AddStatic(CollidableReference collidable, Vector3 min, Vector3 max)
	{
		int leaf = StaticTree.Add(min, max, _pool);
		if (leaf >= StaticLeaves.Length)
		{
			Array.Resize(ref StaticLeaves, StaticLeaves.Length * 2);
		}
		StaticLeaves[leaf] = collidable;
		return leaf;
	}

	internal void SetActiveCollidable(int leaf, CollidableReference collidable)
	{
		ActiveLeaves[leaf] = collidable;
	}

	internal void RemoveActiveAt(int leaf)
	{
		int moved = ActiveTree.RemoveAt(leaf);
		if (moved >= 0)
		{
			// The last leaf took the removed slot, so its body is told its new leaf index.
			ActiveLeaves[leaf] = ActiveLeaves[moved];
			_simulation.Bodies.States[ActiveLeaves[leaf].RawHandleValue].BroadPhaseLeaf = leaf;
		}
	}

	internal void RemoveStaticAt(int leaf)
	{
		int moved = StaticTree.RemoveAt(leaf);
		if (moved >= 0)
		{
			StaticLeaves[leaf] = StaticLeaves[moved];
			_simulation.Statics.States[StaticLeaves[leaf].RawHandleValue].BroadPhaseLeaf = leaf;
		}
	}

	public void Dispose()
	{
		ActiveTree.Dispose(_pool);
		StaticTree.Dispose(_pool);
	}
}
