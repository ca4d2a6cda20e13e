// Stands in for the physics engine (BepuPhysics): the callbacks the narrow phase asks before and
// after it builds a pair's contacts.
using System;
using BepuPhysics.Collidables;

namespace BepuPhysics.CollisionDetection;

public interface INarrowPhaseCallbacks : IDisposable
{
	void Initialize(Simulation simulation);

	/// <summary>
	/// Asked first for each pair whose bounds overlap; false drops the pair.
	/// </summary>
	bool AllowContactGeneration(int workerIndex, CollidableReference a, CollidableReference b);

	/// <summary>
	/// Asked for each child pair of compound or mesh collidables.
	/// </summary>
	bool AllowContactGeneration(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB);

	/// <summary>
	/// Given the pair's manifold; true makes the contacts push the bodies apart with the material set.
	/// </summary>
	bool ConfigureContactManifold<TManifold>(int workerIndex, CollidablePair pair, ref TManifold manifold, out PairMaterialProperties pairMaterial) where TManifold : unmanaged, IContactManifold<TManifold>;

	/// <summary>
	/// Given each child pair's manifold before they are combined; false drops that child's contacts.
	/// </summary>
	bool ConfigureContactManifold(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB, ref ConvexContactManifold manifold);
}
