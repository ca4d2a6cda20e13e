using System;
using System.Collections.Generic;
using System.Diagnostics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The physics of one world: the main simulation (colliders, characters, ray casts and sweeps)
/// and the haptic one. Each world update brings the changed colliders into the simulations,
/// moves the characters, steps both and sends out the contact events.
/// </summary>
public class PhysicsManager : IDisposable
{
	public World World { get; private set; }

	public MainPhysicsSimulation MainSimulation { get; private set; }

	public HapticsPhysicsSimulation HapticSimulation { get; private set; }

	/// <summary>
	/// Milliseconds the stages of the last update took.
	/// </summary>
	public double PreUpdateTime { get; private set; }

	public double MainUpdateTime { get; private set; }

	public double HapticWaitTime { get; private set; }

	public double PostUpdateTime { get; private set; }

	public double MovedEventTime { get; private set; }

	public double RemainderWaitTime { get; private set; }

	private readonly HashSet<Collider> _changedColliders = new HashSet<Collider>();

	private readonly List<Collider> _updatingColliders = new List<Collider>();

	private readonly List<(IUpdatable updatable, Action action)> _postUpdateActions = new List<(IUpdatable, Action)>();

	internal readonly List<CharacterController> CharacterControllers = new List<CharacterController>();

	public PhysicsManager(World world)
	{
		World = world;
		MainSimulation = new MainPhysicsSimulation(world);
		MainSimulation.Initialize(null);
		HapticSimulation = new HapticsPhysicsSimulation(world);
		HapticSimulation.Initialize(null);
	}

	/// <summary>
	/// A ray is valid with a finite origin, a non-zero finite direction and a positive distance.
	/// </summary>
	public static bool IsValidRaycast(in float3 origin, in float3 direction, float maxDistance = float.MaxValue)
	{
		return origin.IsValid() && direction.IsValid() && direction.SqrMagnitude > 0f && maxDistance > 0f && !float.IsNaN(maxDistance);
	}

	internal void ColliderChanged(Collider collider)
	{
		_changedColliders.Add(collider);
	}

	/// <summary>
	/// Runs after the world's updates and changes, once per world update.
	/// </summary>
	public void Update()
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		UpdateColliders();
		float dt = MathX.Min(World.Time.Delta, PhysicsSimulation.MAX_DELTA);
		foreach (CharacterController character in CharacterControllers.ToArray())
		{
			try
			{
				character.Simulate(dt);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception moving {character}:\n{ex}");
			}
		}
		UpdateColliders();
		// The statics' tree is rebuilt after statics were added or removed, so queries can use it.
		MainSimulation.Refine();
		HapticSimulation.Refine();
		PreUpdateTime = stopwatch.Elapsed.TotalMilliseconds;
		stopwatch.Restart();
		MainSimulation.RunTimestep();
		MainUpdateTime = stopwatch.Elapsed.TotalMilliseconds;
		stopwatch.Restart();
		HapticSimulation.RunTimestep();
		HapticWaitTime = stopwatch.Elapsed.TotalMilliseconds;
		stopwatch.Restart();
		MainSimulation.FinishUpdate();
		HapticSimulation.FinishUpdate();
		PostUpdateTime = stopwatch.Elapsed.TotalMilliseconds;
		stopwatch.Restart();
		RunPostUpdateActions();
		MovedEventTime = stopwatch.Elapsed.TotalMilliseconds;
		RemainderWaitTime = 0;
	}

	private void UpdateColliders()
	{
		_updatingColliders.AddRange(_changedColliders);
		_changedColliders.Clear();
		foreach (Collider collider in _updatingColliders)
		{
			try
			{
				// A collider whose shape data isn't ready yet is tried again next update.
				if (collider.UpdateEntity())
				{
					_changedColliders.Add(collider);
				}
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception updating physics of {collider}:\n{ex}");
			}
		}
		_updatingColliders.Clear();
	}

	/// <summary>
	/// Runs the action after this update's contact events, unless its component is gone by then.
	/// </summary>
	public void SchedulePostUpdateAction(IUpdatable updatable, Action action)
	{
		_postUpdateActions.Add((updatable, action));
	}

	private void RunPostUpdateActions()
	{
		if (_postUpdateActions.Count == 0)
		{
			return;
		}
		var actions = _postUpdateActions.ToArray();
		_postUpdateActions.Clear();
		foreach (var (updatable, action) in actions)
		{
			if (updatable is IDestroyable destroyable && destroyable.IsDestroyed)
			{
				continue;
			}
			try
			{
				action();
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception in post physics update action of {updatable}:\n{ex}");
			}
		}
	}

	public RaycastHit? RaycastOne(in float3 origin, in float3 direction, float maxDistance = float.MaxValue, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		return MainSimulation.RaycastOne(in origin, in direction, maxDistance, filter, hitTriggers);
	}

	/// <summary>
	/// Adds every hit along the ray to results, nearest first, and returns how many it added.
	/// </summary>
	public int RaycastAll(in float3 origin, in float3 direction, float maxDistance, List<RaycastHit> results, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		int start = results.Count;
		int count = MainSimulation.RaycastAll(in origin, in direction, maxDistance, results, filter, hitTriggers);
		results.Sort(start, count, null);
		return count;
	}

	public HashSet<RaycastHit> RaycastAll(in float3 origin, in float3 direction, float maxDistance = float.MaxValue, Predicate<ICollider> filter = null, bool hitTriggers = false)
	{
		List<RaycastHit> hits = new List<RaycastHit>();
		RaycastAll(in origin, in direction, maxDistance, hits, filter, hitTriggers);
		return new HashSet<RaycastHit>(hits);
	}

	public RaycastHit? SweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false, in SweepConfiguration configuration = default(SweepConfiguration)) where TShape : unmanaged, IConvexShape
	{
		return MainSimulation.SweepOne(in shape, in origin, in orientation, in sweep, filter, hitTriggers, in configuration);
	}

	public int SweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter = null, bool hitTriggers = false, in SweepConfiguration configuration = default(SweepConfiguration)) where TShape : unmanaged, IConvexShape
	{
		int start = results.Count;
		int count = MainSimulation.AutoSweepAll(in shape, in origin, in orientation, in sweep, results, null, filter, hitTriggers, in configuration);
		results.Sort(start, count, null);
		return count;
	}

	public ICollider BoolSweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter = null, bool hitTriggers = false) where TShape : unmanaged, IConvexShape
	{
		return MainSimulation.BoolSweepOne(in shape, in origin, in orientation, in sweep, filter, hitTriggers);
	}

	public int BoolSweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter = null, bool hitTriggers = false) where TShape : unmanaged, IConvexShape
	{
		return MainSimulation.AutoSweepAll(in shape, in origin, in orientation, in sweep, null, results, filter, hitTriggers, default(SweepConfiguration));
	}

	/// <summary>
	/// Adds the colliders that overlap the sphere to results, triggers too unless told otherwise
	/// (grabbing and snapping look for trigger colliders this way).
	/// </summary>
	public int SphereOverlap(in float3 center, float radius, List<ICollider> results, Predicate<ICollider> filter = null, bool hitTriggers = true)
	{
		Sphere sphere = new Sphere(MathX.Max(radius, PhysicsSimulation.MIN_SIZE));
		float3 sweep = float3.Zero;
		return BoolSweepAll(in sphere, in center, floatQ.Identity, in sweep, results, filter, hitTriggers);
	}

	public void Dispose()
	{
		MainSimulation?.Dispose();
		HapticSimulation?.Dispose();
		MainSimulation = null;
		HapticSimulation = null;
	}
}
