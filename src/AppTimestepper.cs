/*
 * Advances a simulation by one step in a fixed order: sleep, velocity and bounds integration,
 * broad-phase refit and overlap finding, narrow phase, solve, pose integration, then incremental
 * optimization. BeforeCollisionDetection fires once bounds are updated, and CollisionsDetected
 * fires once the narrow phase has flushed, before solving.
 */
using BepuPhysics;
using BepuPhysics.Trees;
using BepuUtilities;

namespace FenrefenEngine;

public class AppTimestepper : ITimestepper
{
	private Tree.RefitAndRefineMultithreadedContext activeRefineContext;

	private int frameIndex;

	public event TimestepperStageHandler BeforeCollisionDetection;

	public event TimestepperStageHandler CollisionsDetected;

	public AppTimestepper()
	{
		activeRefineContext = new Tree.RefitAndRefineMultithreadedContext();
	}

	public void Timestep(Simulation simulation, float dt, IThreadDispatcher threadDispatcher = null)
	{
		simulation.Sleep(threadDispatcher);
		simulation.IntegrateVelocitiesBoundsAndInertias(dt, threadDispatcher);
		this.BeforeCollisionDetection?.Invoke(dt, threadDispatcher);
		simulation.Profiler.Start(simulation.BroadPhase);
		// frameIndex is reset before it reaches int.MaxValue, so the increment below never
		// overflows.
		if (frameIndex == int.MaxValue)
		{
			frameIndex = 0;
		}
		// With a dispatcher, the reusable multithreaded context refits the active tree; otherwise
		// the tree refits on the calling thread.
		if (threadDispatcher != null)
		{
			activeRefineContext.RefitAndRefine(ref simulation.BroadPhase.ActiveTree, simulation.BufferPool, threadDispatcher, frameIndex);
		}
		else
		{
			simulation.BroadPhase.ActiveTree.RefitAndRefine(simulation.BufferPool, frameIndex);
		}
		simulation.Profiler.Start(simulation.BroadPhaseOverlapFinder);
		simulation.BroadPhaseOverlapFinder.DispatchOverlaps(dt, threadDispatcher);
		simulation.Profiler.End(simulation.BroadPhaseOverlapFinder);
		simulation.Profiler.Start(simulation.NarrowPhase);
		simulation.NarrowPhase.Flush(threadDispatcher);
		simulation.Profiler.End(simulation.NarrowPhase);
		frameIndex++;
		// The broad-phase profiler span closes here, so it encloses both overlap finding and the
		// narrow phase.
		simulation.Profiler.End(simulation.BroadPhase);
		this.CollisionsDetected?.Invoke(dt, threadDispatcher);
		simulation.Solve(dt, threadDispatcher);
		simulation.IntegratePoses(dt, threadDispatcher);
		simulation.IncrementallyOptimizeDataStructures(threadDispatcher);
	}
}
