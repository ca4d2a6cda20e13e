// Stands in for the physics engine (BepuPhysics): finds overlapping pairs and builds their contact
// manifolds through the engine's narrow phase callbacks.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;
using BepuUtilities;

namespace BepuPhysics.CollisionDetection;

/// <summary>
/// Collects the pairs whose broad phase bounds overlap and hands them to the narrow phase. Pairs in
/// which neither side is an awake body are skipped.
/// </summary>
public class CollidableOverlapFinder
{
	private readonly Simulation _simulation;

	private struct PairCollector : IOverlapHandler
	{
		public Simulation Simulation;

		public CollidableReference[] LeavesA;

		public CollidableReference[] LeavesB;

		public void Handle(int indexA, int indexB)
		{
			Simulation.NarrowPhase.AddPair(LeavesA[indexA], LeavesB[indexB]);
		}
	}

	internal CollidableOverlapFinder(Simulation simulation)
	{
		_simulation = simulation;
	}

	public void DispatchOverlaps(float dt, IThreadDispatcher threadDispatcher = null)
	{
		BroadPhase broadPhase = _simulation.BroadPhase;
		PairCollector collector = new PairCollector { Simulation = _simulation, LeavesA = broadPhase.ActiveLeaves, LeavesB = broadPhase.ActiveLeaves };
		broadPhase.ActiveTree.GetSelfOverlaps(ref collector);
		collector.LeavesB = broadPhase.StaticLeaves;
		broadPhase.ActiveTree.GetOverlaps(ref broadPhase.StaticTree, ref collector);
	}
}

/// <summary>
/// A convex part of a collidable placed in the world: the collidable itself, a compound child or a
/// mesh triangle.
/// </summary>
internal struct ConvexPiece
{
	public PosedConvex Convex;

	public int ChildIndex;

	public bool IsTriangleOfMesh;
}

public abstract class NarrowPhase : IDisposable
{
	internal readonly Simulation Simulation;

	internal readonly List<CollidablePair> Pairs = new List<CollidablePair>();

	private readonly List<ConvexPiece> _piecesA = new List<ConvexPiece>();

	private readonly List<ConvexPiece> _piecesB = new List<ConvexPiece>();

	internal NarrowPhase(Simulation simulation)
	{
		Simulation = simulation;
	}

	/// <summary>
	/// Queues a pair with the body first; a pair of sleeping or unmoving sides only is dropped.
	/// </summary>
	internal void AddPair(CollidableReference a, CollidableReference b)
	{
		bool awakeA = IsAwakeBody(a);
		bool awakeB = IsAwakeBody(b);
		if (!awakeA && !awakeB)
		{
			return;
		}
		if (b.Mobility != CollidableMobility.Static && a.Mobility != CollidableMobility.Static && b.RawHandleValue < a.RawHandleValue)
		{
			(a, b) = (b, a);
		}
		Pairs.Add(new CollidablePair(a, b));
	}

	private bool IsAwakeBody(CollidableReference collidable)
	{
		return collidable.Mobility != CollidableMobility.Static && Simulation.Bodies.HandleToLocation[collidable.RawHandleValue].SetIndex == 0;
	}

	/// <summary>
	/// Builds a manifold for every queued pair and hands it to the callbacks; pairs the callbacks
	/// accept with touching contacts become contact constraints for the solver.
	/// </summary>
	public void Flush(BepuUtilities.IThreadDispatcher threadDispatcher = null)
	{
		foreach (CollidablePair pair in Pairs)
		{
			if (!AllowContactGeneration(pair.A, pair.B))
			{
				continue;
			}
			BuildManifold(pair, out ConvexContactManifold manifold);
			if (ConfigureContactManifold(pair, ref manifold, out PairMaterialProperties material) && manifold.Count > 0)
			{
				Simulation.Solver.Add(pair, manifold, material);
			}
			if (manifold.Count > 0 && manifold.Contact0.Depth >= 0f)
			{
				WakeTouched(pair);
			}
		}
		Pairs.Clear();
	}

	/// <summary>
	/// A sleeping body touched by an awake body that is still moving (not settling under its sleep
	/// threshold) wakes up; one merely resting on it does not.
	/// </summary>
	private void WakeTouched(CollidablePair pair)
	{
		if (pair.B.Mobility == CollidableMobility.Static)
		{
			return;
		}
		WakeIfPushed(pair.A.RawHandleValue, pair.B.RawHandleValue);
		WakeIfPushed(pair.B.RawHandleValue, pair.A.RawHandleValue);
	}

	private void WakeIfPushed(int sleeper, int other)
	{
		Bodies bodies = Simulation.Bodies;
		if (bodies.HandleToLocation[sleeper].SetIndex == 1 && bodies.HandleToLocation[other].SetIndex == 0 && bodies.States[other].StepsUnderThreshold == 0)
		{
			bodies.Wake(sleeper);
		}
	}

	private void BuildManifold(CollidablePair pair, out ConvexContactManifold manifold)
	{
		manifold = default;
		Simulation.GetPose(pair.A, out RigidPose poseA, out TypedIndex shapeA);
		Simulation.GetPose(pair.B, out RigidPose poseB, out TypedIndex shapeB);
		float margin = MathF.Max(SpeculativeMargin(pair.A), SpeculativeMargin(pair.B));
		manifold.OffsetB = poseB.Position - poseA.Position;
		Simulation.GetBoundingBox(shapeA, poseA, out Vector3 minA, out Vector3 maxA);
		Simulation.GetBoundingBox(shapeB, poseB, out Vector3 minB, out Vector3 maxB);
		Vector3 grow = new Vector3(margin);
		_piecesA.Clear();
		_piecesB.Clear();
		Simulation.CollectPieces(shapeA, poseA, minB - grow, maxB + grow, -1, _piecesA);
		Simulation.CollectPieces(shapeB, poseB, minA - grow, maxA + grow, -1, _piecesB);
		bool childrenA = shapeA.Type == Compound.Id || shapeA.Type == Mesh.Id;
		bool childrenB = shapeB.Type == Compound.Id || shapeB.Type == Mesh.Id;
		bool found = false;
		ConvexContact deepest = default;
		Vector3 deepestNormal = default;
		foreach (ConvexPiece a in _piecesA)
		{
			foreach (ConvexPiece b in _piecesB)
			{
				// Triangles of two meshes are never tested against each other.
				if (a.IsTriangleOfMesh && b.IsTriangleOfMesh)
				{
					continue;
				}
				int childA = Math.Max(a.ChildIndex, 0);
				int childB = Math.Max(b.ChildIndex, 0);
				bool compoundPair = childrenA || childrenB;
				if (compoundPair && !AllowContactGeneration(pair, childA, childB))
				{
					continue;
				}
				if (!Contact(a.Convex, b.Convex, margin, poseA.Position, out ConvexContactManifold child))
				{
					continue;
				}
				child.Contact0.FeatureId = childA * 65536 + childB;
				child.OffsetB = manifold.OffsetB;
				if (compoundPair && !ConfigureContactManifold(pair, childA, childB, ref child))
				{
					continue;
				}
				if (!found || child.Contact0.Depth > deepest.Depth)
				{
					found = true;
					deepest = child.Contact0;
					deepestNormal = child.Normal;
				}
			}
		}
		if (found)
		{
			manifold.Contact0 = deepest;
			manifold.Normal = deepestNormal;
			manifold.Count = 1;
		}
	}

	private float SpeculativeMargin(CollidableReference collidable)
	{
		if (collidable.Mobility == CollidableMobility.Static)
		{
			return Simulation.Statics.States[collidable.RawHandleValue].Collidable.SpeculativeMargin;
		}
		return Simulation.Bodies.States[collidable.RawHandleValue].Collidable.SpeculativeMargin;
	}

	/// <summary>
	/// One contact between two convex pieces, if they are closer than the margin: at the closest
	/// points when apart (negative depth), at the estimated deepest points when overlapping.
	/// </summary>
	private static bool Contact(in PosedConvex a, in PosedConvex b, float margin, Vector3 originA, out ConvexContactManifold manifold)
	{
		manifold = default;
		Vector3 normal;
		Vector3 point;
		float depth;
		if (ConvexQueries.Distance(a, b, out float distance, out normal, out Vector3 surfaceA, out Vector3 surfaceB))
		{
			if (distance > margin)
			{
				return false;
			}
			depth = -distance;
			point = (surfaceA + surfaceB) * 0.5f;
		}
		else
		{
			ConvexQueries.Penetration(a, b, out depth, out normal, out point);
		}
		manifold.Count = 1;
		manifold.Normal = normal;
		manifold.Contact0.Offset = point - originA;
		manifold.Contact0.Depth = depth;
		return true;
	}

	private protected abstract bool AllowContactGeneration(CollidableReference a, CollidableReference b);

	private protected abstract bool AllowContactGeneration(CollidablePair pair, int childIndexA, int childIndexB);

	private protected abstract bool ConfigureContactManifold(CollidablePair pair, ref ConvexContactManifold manifold, out PairMaterialProperties material);

	private protected abstract bool ConfigureContactManifold(CollidablePair pair, int childIndexA, int childIndexB, ref ConvexContactManifold manifold);

	public abstract void Dispose();
}

/// <summary>
/// Runs on the calling thread, so every callback gets worker index 0.
/// </summary>
public class NarrowPhase<TCallbacks> : NarrowPhase where TCallbacks : struct, INarrowPhaseCallbacks
{
	public TCallbacks Callbacks;

	internal NarrowPhase(Simulation simulation, TCallbacks callbacks)
		: base(simulation)
	{
		Callbacks = callbacks;
	}

	private protected override bool AllowContactGeneration(CollidableReference a, CollidableReference b)
	{
		return Callbacks.AllowContactGeneration(0, a, b);
	}

	private protected override bool AllowContactGeneration(CollidablePair pair, int childIndexA, int childIndexB)
	{
		return Callbacks.AllowContactGeneration(0, pair, childIndexA, childIndexB);
	}

	private protected override bool ConfigureContactManifold(CollidablePair pair, ref ConvexContactManifold manifold, out PairMaterialProperties material)
	{
		return Callbacks.ConfigureContactManifold(0, pair, ref manifold, out material);
	}

	private protected override bool ConfigureContactManifold(CollidablePair pair, int childIndexA, int childIndexB, ref ConvexContactManifold manifold)
	{
		return Callbacks.ConfigureContactManifold(0, pair, childIndexA, childIndexB, ref manifold);
	}

	public override void Dispose()
	{
		Callbacks.Dispose();
	}
}
