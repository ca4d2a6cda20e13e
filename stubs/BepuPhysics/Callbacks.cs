// Stands in for the physics engine (BepuPhysics): the callback interfaces the engine implements for
// integration, timestepping, queries and static changes.
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;
using BepuUtilities;

namespace BepuPhysics;

public enum AngularIntegrationMode
{
	/// <summary>
	/// Angular velocity is kept as it is while the body turns.
	/// </summary>
	Nonconserving = 0,
	/// <summary>
	/// Angular momentum is kept while the body turns, so the velocity follows the rotated inertia.
	/// </summary>
	ConserveMomentum = 1
}

public interface IPoseIntegratorCallbacks
{
	AngularIntegrationMode AngularIntegrationMode { get; }

	void Initialize(Simulation simulation);

	/// <summary>
	/// Called once per step before any IntegrateVelocity call of that step.
	/// </summary>
	void PrepareForIntegration(float dt);

	/// <summary>
	/// Called for each awake dynamic body; bodyIndex is the body's handle value.
	/// </summary>
	void IntegrateVelocity(int bodyIndex, in RigidPose pose, in BodyInertia localInertia, int workerIndex, ref BodyVelocity velocity);
}

public delegate void TimestepperStageHandler(float dt, IThreadDispatcher threadDispatcher);

/// <summary>
/// Runs the stages of one simulation step in its own order.
/// </summary>
public interface ITimestepper
{
	event TimestepperStageHandler BeforeCollisionDetection;

	event TimestepperStageHandler CollisionsDetected;

	void Timestep(Simulation simulation, float dt, IThreadDispatcher threadDispatcher = null);
}

/// <summary>
/// Receives the hits of Simulation.RayCast. t is in units of the ray direction's length.
/// </summary>
public interface IRayHitHandler
{
	bool AllowTest(CollidableReference collidable);

	bool AllowTest(CollidableReference collidable, int childIndex);

	void OnRayHit(in RayData ray, ref float maximumT, float t, in Vector3 normal, CollidableReference collidable, int childIndex);
}

/// <summary>
/// Receives the hits of Simulation.Sweep. t runs over the sweep's velocity, so t = 1 is one full
/// velocity's travel.
/// </summary>
public interface ISweepHitHandler
{
	bool AllowTest(CollidableReference collidable);

	bool AllowTest(CollidableReference collidable, int child);

	void OnHit(ref float maximumT, float t, in Vector3 hitLocation, in Vector3 hitNormal, CollidableReference collidable);

	void OnHitAtZeroT(ref float maximumT, CollidableReference collidable);
}

/// <summary>
/// Decides which sleeping bodies a static's addition, removal or move wakes.
/// </summary>
public interface IStaticChangeAwakeningFilter
{
	bool AllowAwakening { get; }

	bool ShouldAwaken(BodyReference body);
}
