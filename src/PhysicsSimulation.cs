/*
 * Wraps a Bepu physics Simulation for one World, owning its buffer pool, the per-collidable
 * contact and response masks and a ContactEventManager, and maps Bepu body and static handles back
 * to ICollider objects through two growable arrays indexed by handle value. Initialize must run
 * first, since it builds the pool, the masks and the simulation that the subclass returns from
 * CreateSimulation. RunTimestep advances the simulation with a capped, smoothed delta and signals
 * OnTimestepDone. Refine refits the static tree and signals OnRefineDone, which Sync waits on
 * before rethrowing any refine failure, and FinishUpdate dispatches contact events.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities;
using BepuUtilities.Memory;
using Elements.Core;

namespace FenrefenEngine;

public abstract class PhysicsSimulation : IDisposable {
    /// <summary>
    /// Starting length of both collider arrays, which grow on demand in RegisterCollider.
    /// </summary>
    private const int INITIAL_CAPACITY = 128;

    public const float MIN_SIZE = 1E-06f;

    public const float MAX_SIZE = 1000000f;

    public const float MAX_BOUNDS_SIZE = 10000000000f;

    public const float MAX_OFFSET = 1000000f;

    /// <summary>
    /// Cap applied to World.Time.Delta, so a long frame advances the simulation by at most this
    /// amount in one step.
    /// </summary>
    public const float MAX_DELTA = 0.05f;

    /// <summary>
    /// Lerp factor that moves the step delta from the previous step's value toward the capped frame
    /// delta.
    /// </summary>
    public const float DELTA_INTERPOLATION_SPEED = 0.025f;

    /// <summary>
    /// Largest change allowed between the deltas of two consecutive steps.
    /// </summary>
    public const float MAX_DELTA_DELTA = 0.005f;

    public World World { get; private set; }

    internal Simulation Simulation { get; private set; }

    internal BufferPool BufferPool { get; private set; }

    internal IThreadDispatcher ThreadDispatcher { get; private set; }

    internal ContactEventManager ContactEventManager { get; private set; }

    /// <summary>
    /// Set at the end of every RunTimestep, even a failed one; when null, nothing is signaled.
    /// </summary>
    internal AutoResetEvent OnTimestepDone { get; set; }

    internal AutoResetEvent OnRefineDone { get; set; }

    /// <summary>
    /// Moved counts for the period before the latest RunTimestep, copied from the private counters,
    /// which are then reset.
    /// </summary>
    public int TotalMovedStatics;

    public int TotalMovedBodies;

    /// <summary>
    /// Failure captured by Refine and handed to the next Sync, which clears it and throws it.
    /// </summary>
    private Exception _refineException;

    private int _countMovedStatics;

    private int _countMovedBodies;

    /// <summary>
    /// Refinement index for RefitAndRefine, wrapped back to 0 when it reaches int.MaxValue.
    /// </summary>
    private int _frameIndex;

    /// <summary>
    /// Zero until the first successful step, which makes that step use the target delta unsmoothed.
    /// </summary>
    private float _lastDelta;

    /// <summary>
    /// Indexed by StaticHandle value; a null slot means no collider is registered.
    /// </summary>
    private ICollider[] _staticColliders;

    /// <summary>
    /// Indexed by BodyHandle value, like _staticColliders.
    /// </summary>
    private ICollider[] _bodyColliders;

    protected CollidableProperty<CollisionMask> _contactMask;

    protected CollidableProperty<CollisionMask> _responseMask;

    /// <summary>
    /// Raised in FinishUpdate just before contact events are dispatched.
    /// </summary>
    public event Action PreContactDispatch;

    internal void MovedStatic() {
        _countMovedStatics++;
    }

    internal void MovedBody() {
        _countMovedBodies++;
    }

    protected abstract Simulation CreateSimulation();

    public PhysicsSimulation(World world) {
        World = world;
    }

    internal void Initialize(IThreadDispatcher threadDispatcher) {
        _staticColliders = new ICollider[INITIAL_CAPACITY];
        _bodyColliders = new ICollider[INITIAL_CAPACITY];
        ThreadDispatcher = threadDispatcher;
        BufferPool = new BufferPool(131072, 16);
        // Starts signaled so the first Sync returns even if Refine has not run yet.
        OnRefineDone = new AutoResetEvent(initialState: true);
        _contactMask = new CollidableProperty<CollisionMask>(BufferPool);
        _responseMask = new CollidableProperty<CollisionMask>(BufferPool);
        ContactEventManager = new ContactEventManager(this, 64);
        // Runs after the pool, masks and ContactEventManager exist, so a subclass can hand them to
        // Bepu; the masks are initialized only after this, because they need the created
        // Simulation.
        Simulation = CreateSimulation();
        _contactMask.Initialize(Simulation);
        _responseMask.Initialize(Simulation);
        ContactEventManager.Initialize();
    }

    internal void Refine() {
        try {
            // Passes the current index, then advances it; the wrap check below keeps later
            // increments from overflowing.
            Simulation.BroadPhase.StaticTree.RefitAndRefine(BufferPool, _frameIndex++);
            if (_frameIndex == int.MaxValue) {
                _frameIndex = 0;
            }
        } catch (Exception ex) {
            UniLog.Error($"Exception when running refine on {GetType()}\n{ex}");
            // Stored rather than thrown, so OnRefineDone is still set below and the waiting Sync
            // sees the failure.
            _refineException = ex;
        }
        OnRefineDone.Set();
    }

    internal void Sync() {
        // The AutoResetEvent resets as it releases, so each Sync consumes exactly one Refine
        // completion.
        OnRefineDone.WaitOne();
        if (_refineException != null) {
            Exception refineException = _refineException;
            // Cleared before throwing so the same failure is reported only once.
            _refineException = null;
            throw refineException;
        }
    }

    internal void RunTimestep() {
        try {
            TotalMovedStatics = _countMovedStatics;
            TotalMovedBodies = _countMovedBodies;
            _countMovedBodies = 0;
            _countMovedStatics = 0;
            // Example: a frame delta of 0.1 is capped to 0.05; with a last delta of 0.02 the lerp
            // gives 0.02 + 0.025 × 0.03 = 0.02075, inside the clamp range 0.015 to 0.025, so
            // 0.02075 is used.
            float targetDelta = MathX.Min(World.Time.Delta, MAX_DELTA);
            float delta;
            if (_lastDelta == 0f) {
                delta = targetDelta;
            } else {
                float interpolated = MathX.Lerp(_lastDelta, targetDelta, DELTA_INTERPOLATION_SPEED);
                delta = MathX.Clamp(interpolated, _lastDelta - MAX_DELTA_DELTA, _lastDelta + MAX_DELTA_DELTA);
            }
            Simulation.Timestep(delta, ThreadDispatcher);
            // Updated only after a successful step, so a throwing step leaves the smoothing base
            // unchanged.
            _lastDelta = delta;
        } catch (Exception ex) {
            UniLog.Error($"Exception updating {GetType().Name} in World {World?.RawName}\n{ex}");
            throw;
        } finally {
            // In finally so any thread waiting on the event is released even when the step throws.
            OnTimestepDone?.Set();
        }
    }

    internal void FinishUpdate() {
        try {
            this.PreContactDispatch?.Invoke();
            // Profiler brackets only the dispatch, not the PreContactDispatch handlers.
            Simulation.Profiler.Start(ContactEventManager);
            ContactEventManager.DispatchEvents();
            Simulation.Profiler.End(ContactEventManager);
        } catch (Exception ex) {
            UniLog.Error($"Exception updating {GetType().Name} in World {World?.RawName}\n{ex}");
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal void RegisterCollider(BodyHandle handle, ICollider collider) {
        RegisterCollider(handle.Value, ref _bodyColliders, collider);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal void RegisterCollider(StaticHandle handle, ICollider collider) {
        RegisterCollider(handle.Value, ref _staticColliders, collider);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal void UnregisterCollider(BodyHandle handle) {
        UnregisterCollider(handle.Value, ref _bodyColliders);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal void UnregisterCollider(StaticHandle handle) {
        UnregisterCollider(handle.Value, ref _staticColliders);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void RegisterCollider(int index, ref ICollider[] colliders, ICollider collider) {
        if (colliders.Length <= index) {
            // Grows to at least double the length: a 128-slot array registering index 300 becomes
            // max(256, 301) = 301 slots, keeping the old entries.
            int size = MathX.Max(colliders.Length * 2, index + 1);
            colliders = colliders.EnsureSize(size, keepOldElements: true);
        }
        colliders[index] = collider;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void UnregisterCollider(int index, ref ICollider[] colliders) {
        // Does not grow the array, so the index must lie within the current length, as it does
        // after a RegisterCollider for that handle.
        colliders[index] = null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ICollider GetCollider(CollidableReference collidable) {
        if (collidable.Mobility == CollidableMobility.Static) {
            // RawHandleValue indexes the static or body array, chosen by the collidable's
            // mobility.
            return _staticColliders[collidable.RawHandleValue];
        }
        return _bodyColliders[collidable.RawHandleValue];
    }

    public ICollider GetCollider(BodyHandle handle) {
        return _bodyColliders[handle.Value];
    }

    public ICollider GetCollider(StaticHandle handle) {
        return _staticColliders[handle.Value];
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SetMasks(BodyHandle handle, int index, byte contact, byte response) {
        // A negative index stores default masks for both contact and response instead of building
        // them from the given bytes.
        if (index < 0) {
            _contactMask.Allocate(handle) = default(CollisionMask);
            _responseMask.Allocate(handle) = default(CollisionMask);
        } else {
            _contactMask.Allocate(handle) = new CollisionMask(contact, index);
            _responseMask.Allocate(handle) = new CollisionMask(response, index);
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SetMasks(StaticHandle handle, int index, byte contact, byte response) {
        if (index < 0) {
            _contactMask.Allocate(handle) = default(CollisionMask);
            _responseMask.Allocate(handle) = default(CollisionMask);
        } else {
            _contactMask.Allocate(handle) = new CollisionMask(contact, index);
            _responseMask.Allocate(handle) = new CollisionMask(response, index);
        }
    }

    internal abstract int RaycastAll(in float3 origin, in float3 direction, float maxDistance, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers);

    internal abstract RaycastHit? RaycastOne(in float3 origin, in float3 direction, float maxDistance, Predicate<ICollider> filter, bool hitTriggers);

    protected abstract int SweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration) where TShape : unmanaged, IConvexShape;

    protected abstract int BoolSweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter, bool hitTriggers) where TShape : unmanaged, IConvexShape;

    internal abstract RaycastHit? SweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration) where TShape : unmanaged, IConvexShape;

    internal abstract ICollider BoolSweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers) where TShape : unmanaged, IConvexShape;

    internal int AutoSweepAll<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> rayResults, List<ICollider> colliderResults, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration) where TShape : unmanaged, IConvexShape {
        // A non-null rayResults selects the full sweep with hit data; otherwise the boolean sweep
        // fills colliderResults and ignores configuration.
        if (rayResults != null) {
            return SweepAll(in shape, in origin, in orientation, in sweep, rayResults, filter, hitTriggers, configuration);
        }
        return BoolSweepAll(in shape, in origin, in orientation, in sweep, colliderResults, filter, hitTriggers);
    }

    public virtual void Dispose() {
        // The masks and event manager are disposed before the Simulation, and the BufferPool is
        // cleared after all of them; the thread dispatcher is disposed only if it implements
        // IDisposable.
        GC.SuppressFinalize(this);
        OnRefineDone.Dispose();
        OnRefineDone = null;
        _contactMask.Dispose();
        _responseMask.Dispose();
        ContactEventManager.Dispose();
        Simulation.Dispose();
        BufferPool.Clear();
        (ThreadDispatcher as IDisposable)?.Dispose();
    }
}
