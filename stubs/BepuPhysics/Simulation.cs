// Stands in for the physics engine (BepuPhysics): the simulation, holding bodies, statics and
// shapes and running the stages of a step.
using System;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using BepuUtilities;
using BepuUtilities.Memory;

namespace BepuPhysics;

/// <summary>
/// Each step a timestepper calls the stages in its own order: sleep, velocity integration and bounds,
/// overlap finding, contact generation through the narrow phase callbacks, a contact solve and pose
/// integration. The solver only resolves contacts (no joints), with a plain sequential impulse pass
/// on linear velocities.
/// </summary>
public partial class Simulation : IDisposable
{
	public BufferPool BufferPool { get; private set; }

	public Shapes Shapes { get; private set; }

	public Bodies Bodies { get; private set; }

	public Statics Statics { get; private set; }

	public BroadPhase BroadPhase { get; private set; }

	public CollidableOverlapFinder BroadPhaseOverlapFinder { get; private set; }

	public NarrowPhase NarrowPhase { get; private set; }

	public PoseIntegrator PoseIntegrator { get; private set; }

	public ITimestepper Timestepper { get; private set; }

	public SimulationProfiler Profiler { get; } = new SimulationProfiler();

	public ContactSolver Solver { get; private set; }

	private Simulation()
	{
	}

	/// <summary>
	/// Creates a simulation and calls both callbacks' Initialize. The solver has no constraint
	/// batches, so solverFallbackBatchThreshold is accepted but changes nothing.
	/// </summary>
	public static Simulation Create<TNarrowPhaseCallbacks, TPoseIntegratorCallbacks>(BufferPool bufferPool, TNarrowPhaseCallbacks narrowPhaseCallbacks, TPoseIntegratorCallbacks poseIntegratorCallbacks, ITimestepper timestepper, int solverIterationCount = 8, int solverFallbackBatchThreshold = 64) where TNarrowPhaseCallbacks : struct, INarrowPhaseCallbacks where TPoseIntegratorCallbacks : struct, IPoseIntegratorCallbacks
	{
		if (solverIterationCount < 1)
		{
			throw new ArgumentOutOfRangeException(nameof(solverIterationCount));
		}
		Simulation simulation = new Simulation();
		simulation.BufferPool = bufferPool;
		simulation.Shapes = new Shapes();
		simulation.Bodies = new Bodies(simulation);
		simulation.Statics = new Statics(simulation);
		simulation.BroadPhase = new BroadPhase(simulation, bufferPool, 128);
		simulation.BroadPhaseOverlapFinder = new CollidableOverlapFinder(simulation);
		simulation.Solver = new ContactSolver(simulation, solverIterationCount);
		simulation.Timestepper = timestepper ?? throw new ArgumentNullException(nameof(timestepper));
		NarrowPhase<TNarrowPhaseCallbacks> narrowPhase = new NarrowPhase<TNarrowPhaseCallbacks>(simulation, narrowPhaseCallbacks);
		simulation.NarrowPhase = narrowPhase;
		PoseIntegrator<TPoseIntegratorCallbacks> poseIntegrator = new PoseIntegrator<TPoseIntegratorCallbacks>(simulation, poseIntegratorCallbacks);
		simulation.PoseIntegrator = poseIntegrator;
		narrowPhase.Callbacks.Initialize(simulation);
		poseIntegrator.Callbacks.Initialize(simulation);
		return simulation;
	}

	public void Timestep(float dt, IThreadDispatcher threadDispatcher = null)
	{
		if (dt <= 0f)
		{
			return;
		}
		Timestepper.Timestep(this, dt, threadDispatcher);
	}

	/// <summary>
	/// Puts to sleep awake bodies that have stayed slower than their sleep threshold for their
	/// required number of steps. A sleeping body stops moving until something wakes it.
	/// </summary>
	public void Sleep(IThreadDispatcher threadDispatcher = null)
	{
		Sleeper.LastIslandCount = 0;
		for (int i = 0; i < Bodies.HandleCount; i++)
		{
			ref Bodies.BodyState state = ref Bodies.States[i];
			if (!state.Exists || Bodies.HandleToLocation[i].SetIndex != 0 || state.Activity.SleepThreshold < 0f)
			{
				continue;
			}
			float speedSquared = state.Velocity.Linear.LengthSquared() + state.Velocity.Angular.LengthSquared();
			if (speedSquared > state.Activity.SleepThreshold * state.Activity.SleepThreshold)
			{
				state.StepsUnderThreshold = 0;
			}
			else if (++state.StepsUnderThreshold >= state.Activity.MinimumTimestepCountUnderThreshold)
			{
				Bodies.HandleToLocation[i].SetIndex = 1;
				state.Velocity = default;
				Sleeper.LastIslandCount++;
			}
		}
	}

	/// <summary>
	/// Runs the pose integrator callbacks on every awake dynamic body and refreshes body bounds,
	/// widened by the distance each body will travel in dt.
	/// </summary>
	public void IntegrateVelocitiesBoundsAndInertias(float dt, IThreadDispatcher threadDispatcher = null)
	{
		PoseIntegrator.IntegrateVelocities(dt);
		for (int i = 0; i < Bodies.HandleCount; i++)
		{
			if (Bodies.States[i].Exists)
			{
				Bodies.UpdateBounds(i, Bodies.HandleToLocation[i].SetIndex == 0 ? dt : 0f);
			}
		}
	}

	public void Solve(float dt, IThreadDispatcher threadDispatcher = null)
	{
		Solver.Solve(dt);
	}

	public void IntegratePoses(float dt, IThreadDispatcher threadDispatcher = null)
	{
		PoseIntegrator.IntegratePoses(dt);
	}

	/// <summary>
	/// Trims unused handle ranges at the ends of the body and static stores, so later loops over
	/// them stop sooner.
	/// </summary>
	public void IncrementallyOptimizeDataStructures(IThreadDispatcher threadDispatcher = null)
	{
		Bodies.TrimFreeHandles();
		Statics.TrimFreeHandles();
	}

	internal void GetPose(CollidableReference collidable, out RigidPose pose, out TypedIndex shape)
	{
		if (collidable.Mobility == CollidableMobility.Static)
		{
			ref Statics.StaticState state = ref Statics.States[collidable.RawHandleValue];
			pose = state.Pose;
			shape = state.Collidable.Shape;
		}
		else
		{
			ref Bodies.BodyState state = ref Bodies.States[collidable.RawHandleValue];
			pose = state.Pose;
			shape = state.Collidable.Shape;
		}
	}

	internal void GetBoundingBox(TypedIndex shape, in RigidPose pose, out Vector3 min, out Vector3 max)
	{
		Shapes.ComputeBounds(shape, pose.Orientation, out min, out max);
		min += pose.Position;
		max += pose.Position;
	}

	public void Dispose()
	{
		NarrowPhase.Dispose();
		BroadPhase.Dispose();
	}
}
