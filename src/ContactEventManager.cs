using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using BepuUtilities.Collections;
using BepuUtilities.Memory;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

/// <summary>
/// Filters collisions to send events for specific collidables ("event sources") to specific collidables ("listeners").
/// Does not actually generate any contact constraints- fast path for constraintless contacts, since we're only doing collision detection.
/// </summary>
/// <remarks>
/// All the internal buffers grow on demand.
/// </remarks>
public class ContactEventManager : IDisposable
{
    /// <summary>
    /// Defines a collidable that initiates contacts.
    /// </summary>
    private struct EventSource
    {
        /// <summary>
        /// Handle to the dynamic body that listens to collision events.
        /// </summary>
        public BodyHandle body;
        /// <summary>
        /// Stores information about previously encountered collidables.
        /// </summary>
        public QuickList<PreviousCollision> previousCollisions;

        /// <summary>
        /// The pair list starts unallocated; pending adds allocate it from the pool at dispatch
        /// time, and removal of its last entry disposes it again.
        /// </summary>
        public EventSource(BodyHandle source)
        {
            body = source;
            previousCollisions = new QuickList<PreviousCollision>();
        }
    }

    /// <summary>
    /// Dummy manifold to support a "null" collision event, used to support end-touch events for sleeping bodies
    /// </summary>
    private struct EmptyManifold : IContactManifold<EmptyManifold>
    {
        /// <summary>
        /// A zero count means no per-contact accessor is ever reached, so the throwing members
        /// below are never called by code that loops over Count.
        /// </summary>
        public int Count => 0;
        public bool Convex => true;

        public void GetContact(int contactIndex, out Vector3 offset, out Vector3 normal, out float depth, out int featureId)
        {
            throw new NotSupportedException();
        }
        public ref float GetDepth(ref EmptyManifold manifold, int contactIndex)
        {
            throw new NotSupportedException();
        }
        public int GetFeatureId(int contactIndex)
        {
            throw new NotSupportedException();
        }
        public ref int GetFeatureId(ref EmptyManifold manifold, int contactIndex)
        {
            throw new NotSupportedException();
        }
        public ref Vector3 GetNormal(ref EmptyManifold manifold, int contactIndex)
        {
            throw new NotSupportedException();
        }
        public ref Vector3 GetOffset(ref EmptyManifold manifold, int contactIndex)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Handler for collider events
    /// </summary>
    /// <param name="self">Receiving collider</param>
    /// <param name="other">Other collider</param>
    private delegate void ColliderEventHandler(ICollider self, ICollider other);
    
    /// <summary>
    /// Handle to listen for collision starting between collider `self` and collider `other`
    /// </summary>
    private static readonly ColliderEventHandler RunCollisionStart = (self, other) => self.RunContactStart(other);

    /// <summary>
    /// Handle to listen for collision staying between collider `self` and collider `other`
    /// </summary>
    private static readonly ColliderEventHandler RunCollisionStay = (self, other) => self.RunContactStay(other);

    /// <summary>
    /// Handle to listen for collision stopping between collider `self` and collider `other`
    /// </summary>
    private static readonly ColliderEventHandler RunCollisionEnd = (self, other) => self.RunContactEnd(other);

    /// <summary>
    /// Collision event queued for dispatch.
    /// </summary>
    private struct CollisionEvent
    {
        /// <summary>
        /// Index of the event source corresponding to this event.
        /// </summary>
        public int eventSourceIndex;
        /// <summary>
        /// Collidable that touches the event source.
        /// </summary>
        public CollidableReference other;
    }

    /// <summary>
    /// To minimize locking, collisions that need to be added to other workers' event source listeners are stored in per-worker lists. 
    /// These get added at the end of the frame once the flush occurs.
    /// </summary>
    private struct PendingWorkerAdd
    {
        /// <summary>
        /// Index of the event source listener dictionary to be updated.
        /// </summary>
        public int listenerIndex;
        /// <summary>
        /// Collision to be added to a worker's event source listener.
        /// </summary>
        public PreviousCollision collision;
    }

    /// <summary>
    /// Stores information about a previously encountered collision.
    /// </summary>
    private struct PreviousCollision
    {
        /// <summary>
        /// Identity of the colliding body.
        /// </summary>
        public CollidableReference collidable;
        /// <summary>
        /// Whether a collision with the body has been detected since the last reset.
        /// </summary>
        public bool fresh;
        /// <summary>
        /// Whether this body was touching the event source listener last frame.
        /// </summary>
        public bool wasTouching;
        /// <summary>
        /// Number of contacts the collision persisted with last frame.
        /// </summary>
        public int contactCount;
        /// <summary>
        /// Feature ids for persisting contacts.
        /// </summary>
        public int featureId0, featureId1, featureId2, featureId3;
    }
    /// <summary>
    /// Physics simulation instance that manages contact events.
    /// </summary>
    public PhysicsSimulation PhysicsSimulation { get; private set; }

    /// <summary>
    /// Simulation instance attached to this event manager.
    /// </summary>
    public Simulation Simulation => PhysicsSimulation.Simulation;

    /// <summary>
    /// Memory buffer used to allocate event manager memory.
    /// </summary>
    public BufferPool Pool => PhysicsSimulation.BufferPool;

    /// <summary>
    /// Stores the indices of contact event listeners for collidables that have listeners.
    /// </summary>
    CollidableProperty<int> eventSourceIndicies;
    /// <summary>
    /// Bits are set for each collidable which has registered themselves as an event source.
    /// </summary>
    IndexSet eventSourceFlags;
    /// <summary>
    /// Bits are set for each collidable which is a listener for static collidables.
    /// </summary>
    IndexSet staticListenerFlags;
    /// <summary>
    /// Bits are set for each collidable which is a listener for dynamic collidables.
    /// </summary>
    IndexSet bodyListenerFlags;
    /// <summary>
    /// Bits are set for each collidable that scenes believe it is touching, that is they have an existing collision event for this collidable.
    /// Used to avoid tons of redundant collision enter/exit events between two scenes.
    /// </summary>
    IndexSet staticTouchingFlags;
    /// <summary>
    /// Bits are set for each collidable that scenes believe it is touching, that is they have an existing collision event for this collidable.
    /// Used to avoid tons of redundant collision enter/exit events between two scenes.
    /// </summary>
    IndexSet bodyTouchingFlags;
    /// <summary>
    /// Holds all collidables that were touching at least one event source this frame. Cleared at the end of each frame.
    /// </summary>
    QuickList<CollidableReference> lastTouching;

    /// <summary>
    /// Number of existing event source listeners.
    /// </summary>
    int eventSourceCount;
    /// <summary>
    /// Listeners that can respond to collision events.
    /// </summary>
    EventSource[] eventSources;
    /// <summary>
    /// Pending updates to each potential event source listener.
    /// </summary>
    QuickList<PendingWorkerAdd>[] pendingWorkerAdds;
    /// <summary>
    /// Stores all of the started collision events.
    /// </summary>
    QuickList<CollisionEvent>[] startedCollisions;
    /// <summary>
    /// Stores all of the ended collision events.
    /// </summary>
    QuickList<CollisionEvent>[] endedCollisions;

    /// <summary>
    /// Only the event source array is sized here; every pooled buffer is created in Initialize,
    /// which must run before any other member is used.
    /// </summary>
    public ContactEventManager(PhysicsSimulation physicsSimulation, int initialListenerCapacity = 64)
    {
        PhysicsSimulation = physicsSimulation;
        this.eventSources = new EventSource[initialListenerCapacity];
    }

    /// <summary>
    /// Initializes the handler, reserving buffer memory to fit the desired number of collidables.
    /// </summary>
    public void Initialize()
    {
        eventSourceIndicies = new CollidableProperty<int>(Simulation, Pool);

        // One pending list per worker lets narrow phase threads append without locking; without a
        // dispatcher everything runs as worker 0.
        int threadCount = PhysicsSimulation.ThreadDispatcher?.ThreadCount ?? 1;
        this.pendingWorkerAdds = new QuickList<PendingWorkerAdd>[threadCount];
        this.startedCollisions = new QuickList<CollisionEvent>[threadCount];
        this.endedCollisions = new QuickList<CollisionEvent>[threadCount];

        eventSourceFlags = new IndexSet(Pool, 256);

        this.staticListenerFlags = new IndexSet(Pool, 256);
        this.bodyListenerFlags = new IndexSet(Pool, 256);
        this.staticTouchingFlags = new IndexSet(Pool, 256);
        this.bodyTouchingFlags = new IndexSet(Pool, 256);
        this.lastTouching.EnsureCapacity(64, Pool);
    }

    /// <summary>
    /// Registers a collidable as a potential event listener for static or body collisions.
    /// </summary>
    /// <param name="collidable">Collidable to register.</param>
    public void RegisterListener(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            staticListenerFlags.Add(collidable.RawHandleValue, Pool);
        else
            bodyListenerFlags.Add(collidable.RawHandleValue, Pool);
    }

    /// <summary>
    /// Registers a collidable as a potential event listener for body collisions.
    /// </summary>
    /// <param name="body">Collidable to register.</param>
    public void RegisterListener(BodyHandle body) => RegisterListener(Simulation.Bodies.GetBodyReference(body).CollidableReference);

    /// <summary>
    /// Registers a collidable as a potential event listener for static collisions.
    /// </summary>
    /// <param name="staticHandle">Collidable to register.</param>
    public void RegisterListener(StaticHandle staticHandle) => RegisterListener(new CollidableReference(staticHandle));

    /// <summary>
    /// Removes a collidable registration, un-setting the flag for it being a potential listener.
    /// </summary>
    /// <param name="collidable">Collidable to unregister.</param>
    public void UnregisterListener(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            staticListenerFlags.Remove(collidable.RawHandleValue);
        else
            bodyListenerFlags.Remove(collidable.RawHandleValue);
    }

    /// <summary>
    /// Removes tracking for this collidable as a listener and updates the event source that last touched it.
    /// </summary>
    /// <param name="collidable">Collidable to be removed.</param>
    public void CollidableRemoved(CollidableReference collidable)
    {
        // Send an end-collision event if it was touching a collider, so nothing can get stuck on
        // a collider that was removed.
        if (IsTouching(collidable))
        {
            ClearIsTouching(collidable);
            // The collidable is dropped from the touching set so the next dispatch does not clear
            // a flag for a handle that may be reused.
            lastTouching.FastRemove(collidable);

            // This collider was either touching another one, so find it. Not ideal, but doesn't always happen.
            for (int i = 0; i < eventSourceCount; i++)
            {
                ref var source = ref eventSources[i];
                // Walks backwards so FastRemoveAt, which moves the last entry into slot j, never
                // skips an unvisited entry.
                for (int j = source.previousCollisions.Count - 1; j >= 0; j--)
                {
                    ref var collision = ref source.previousCollisions[j];
                    if (collision.collidable == collidable)
                    {
                        if (collision.wasTouching)
                            DispatchEvent(source.body, collidable, RunCollisionEnd, false);
                        source.previousCollisions.FastRemoveAt(j);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes tracking for this collidable as a listener and updates the event source that last touched it.
    /// </summary>
    /// <param name="handle">Handle of the body to be removed.</param>
    public void CollidableRemoved(BodyHandle handle) => CollidableRemoved(Simulation.Bodies.GetBodyReference(handle).CollidableReference);

    /// <summary>
    /// Removes tracking for this collidable as a listener and updates the event source that last touched it.
    /// </summary>
    /// <param name="handle">Handle of the static to be removed.</param>
    public void CollidableRemoved(StaticHandle handle) => CollidableRemoved(new CollidableReference(handle));


    /// <summary>
    /// Removes a body registration, un-setting the flag for it being a potential listener.
    /// </summary>
    /// <param name="handle">Handle of the body being unregistered.</param>
    public void UnregisterListener(BodyHandle handle) => UnregisterListener(Simulation.Bodies.GetBodyReference(handle).CollidableReference);

    /// <summary>
    /// Removes a static registration, un-setting the flag for it being a potential listener.
    /// </summary>
    /// <param name="handle">Handle of the static being unregistered.</param>
    /// <remarks>This is just an alias of <see cref="UnregisterListener(CollidableReference)"/>, don't use it for anything else.</remarks>
    public void UnregisterListener(StaticHandle handle) => UnregisterListener(new CollidableReference(handle));

    /// <summary>
    /// Registers a body as an event source.
    /// </summary>
    /// <param name="body">Body to register as an event source.</param>
    public void RegisterEventSource(BodyHandle body)
    {
        eventSourceFlags.Add(body.Value, Pool);
        if (eventSourceCount >= eventSources.Length)
        {
            // Doubling keeps registration amortized constant; an initial capacity of zero would
            // stay at zero and overflow on the first add.
            Array.Resize(ref eventSources, eventSources.Length * 2);
        }
        eventSources[eventSourceCount] = new EventSource(body);
        // Maps the body to its slot so narrow phase callbacks can find the source without
        // searching.
        eventSourceIndicies.Allocate(body) = eventSourceCount;
        ++eventSourceCount;
    }

    /// <summary>
    /// Unregister a direct contact event listener.
    /// </summary>
    /// <param name="body">Body to unregister as a direct contact event listener.</param>
    public void UnregisterEventSource(BodyHandle body)
    {
        eventSourceFlags.Remove(body.Value);
        var index = eventSourceIndicies[body];
        ref var source = ref eventSources[index];
        // A source that never recorded a pair has no allocated list, so there is nothing to report
        // or dispose.
        if (source.previousCollisions.Span.Allocated)
        {
            //Report any still-existing collisions as being stopped. Note that the totality of the collision end is not fired here- only one for each event source.
            for (int i = 0; i < source.previousCollisions.Count; ++i)
            {
                ref var collision = ref source.previousCollisions[i];
                if (collision.wasTouching)
                {
                    DispatchEvent(body, collision.collidable, RunCollisionEnd, false);
                }
            }

            source.previousCollisions.Dispose(Pool);
        }
        // Swap-remove: the last source moves into the freed slot and its index mapping is updated,
        // keeping slots 0..count-1 dense.
        --eventSourceCount;
        ref var other = ref eventSources[eventSourceCount];
        if (index < eventSourceCount)
        {
            eventSourceIndicies[other.body] = index;
            // Copying the struct moves ownership of the last source's pair list into this slot;
            // the old slot is then cleared so the list has a single owner.
            source = other;
        }
        other = default;
    }

    /// <summary>
    /// Checks whether a given collidable has been registered as an event source.
    /// </summary>
    /// <param name="collidable">Collidable to check.</param>
    /// <returns>True if the collidable has been registered as an event source, false otherwise.</returns>
    public bool IsEventSource(CollidableReference collidable)
    {
        // Only bodies can be sources; statics share raw handle values with bodies, so checking the
        // flags for them would give false matches.
        if (collidable.Mobility == CollidableMobility.Static)
            return false;

        return eventSourceFlags.Contains(collidable.RawHandleValue);
    }

    /// <summary>
    /// Checks whether a given body has been registered as an event source.
    /// </summary>
    /// <param name="body">Body to check.</param>
    /// <returns>True if body has been registered as an event source, false otherwise.</returns>
    public bool IsEventSource(BodyHandle body) => eventSourceFlags.Contains(body.Value);

    /// <summary>
    /// Checks whether the collidable is registered as an event listener.
    /// </summary>
    /// <param name="collidable">Collidable to check.</param>
    /// <returns>True if collidable is registered as an event listener, false otherwise.</returns>
    public bool IsListener(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            return staticListenerFlags.Contains(collidable.RawHandleValue);

        return bodyListenerFlags.Contains(collidable.RawHandleValue);
    }

    /// <summary>
    /// Checks whether the body is registered as an event listener.
    /// </summary>
    /// <param name="handle">Body to check.</param>
    /// <returns>True if body is registered as an event listener, false otherwise.</returns>
    public bool IsListener(BodyHandle handle) => bodyListenerFlags.Contains(handle.Value);

    /// <summary>
    /// Check whether the collidable is touching a valid source and should send an InContact event.
    /// </summary>
    /// <param name="collidable">Collidable to check.</param>
    /// <returns>True if the collidable has collided with an event source.</returns>
    public bool IsTouching(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            return staticTouchingFlags.Contains(collidable.RawHandleValue);

        return bodyTouchingFlags.Contains(collidable.RawHandleValue);
    }

    /// <summary>
    /// Check whether the body is touching a valid source and should send an InContact event.
    /// </summary>
    /// <param name="handle">Body to check.</param>
    /// <returns>True if the collidable has collided with an event source.</returns>
    public bool IsTouching(BodyHandle handle) => bodyTouchingFlags.Contains(handle.Value);

    /// <summary>
    /// Check whether the static is touching a valid source and should send an InContact event.
    /// </summary>
    /// <param name="handle">Static to check.</param>
    /// <returns>True if the collidable has collided with an event source.</returns>
    public bool IsTouching(StaticHandle handle) => staticTouchingFlags.Contains(handle.Value);

    /// <summary>
    /// Marks the collidable as touching.
    /// </summary>
    /// <param name="collidable">Collidable to mark.</param>
    void SetIsTouching(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            staticTouchingFlags.Add(collidable.RawHandleValue, Pool);
        else
            bodyTouchingFlags.Add(collidable.RawHandleValue, Pool);
    }

    /// <summary>
    /// Un-sets the InCollision flag for use when resetting listeners.
    /// </summary>
    /// <param name="collidable">Collidable to unmark.</param>
    void ClearIsTouching(CollidableReference collidable)
    {
        if (collidable.Mobility == CollidableMobility.Static)
            staticTouchingFlags.Remove(collidable.RawHandleValue);
        else
            bodyTouchingFlags.Remove(collidable.RawHandleValue);
    }

    /// <summary>
    /// Queues a started-touch event for the event source.
    /// </summary>
    private void StartedTouching<TManifold>(int eventSourceIndex, CollidableReference other, ref TManifold contactManifold, int workerIndex)
        where TManifold : unmanaged, IContactManifold<TManifold>
    {
        EnqueueCollisionEvent(eventSourceIndex, other, workerIndex, ref startedCollisions);
    }

    /// <summary>
    /// Queues a stopped-touch event for the event source.
    /// </summary>
    private void StoppedTouching<TManifold>(int eventSourceIndex, CollidableReference other, ref TManifold contactManifold, int workerIndex)
    where TManifold : unmanaged, IContactManifold<TManifold>
    {
        EnqueueCollisionEvent(eventSourceIndex, other, workerIndex, ref endedCollisions);
    }

    /// <summary>
    /// Enqueues collision events for workers.
    /// </summary>
    /// <param name="listenerIndex">Index of the event source listener that should receive the collision update.</param>
    /// <param name="other">Collidable's reference that hit the event source listener.</param>
    /// <param name="workerIndex">Current worker thread index.</param>
    /// <param name="events">The pending events that should be updated.</param>
    private void EnqueueCollisionEvent(int listenerIndex, CollidableReference other, int workerIndex, ref QuickList<CollisionEvent>[] events)
    {
        ref var listeners = ref events[workerIndex];
        EnsureThreadStorageCapacity(ref listeners, workerIndex);
        ref var listener = ref listeners.AllocateUnsafely();
        listener.eventSourceIndex = listenerIndex;
        listener.other = other;
    }

    /// <summary>
    /// Ensures the thread has sufficient capacity to hold additional pending events or collisions.
    /// </summary>
    /// <typeparam name="T">Type of the events or collisions.</typeparam>
    /// <param name="storage">QuickList of events or collisions.</param>
    /// <param name="workerIndex">Current worker thread index.</param>
    private void EnsureThreadStorageCapacity<T>(ref QuickList<T> storage, int workerIndex)
        where T : unmanaged
    {
        // Grows to at least 64 from the worker's own pool, so AllocateUnsafely after this call
        // always has room; worker lists are disposed with the same pool.
        storage.EnsureCapacity(Math.Max(storage.Count + 1, 64), PhysicsSimulation.ThreadDispatcher?.GetThreadMemoryPool(workerIndex) ?? Pool);
    }

    /// <summary>
    /// Stores the manifold's contact state in the tracked collision.
    /// </summary>
    /// <param name="collision">Tracked collision to update.</param>
    /// <param name="manifold">Manifold that was produced for this pair.</param>
    /// <param name="isTouching">Whether the pair is touching.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void UpdatePreviousCollision<TManifold>(ref PreviousCollision collision, ref TManifold manifold, bool isTouching)
        where TManifold : unmanaged, IContactManifold<TManifold>
    {
        for (int contactIndex = 0; contactIndex < manifold.Count; ++contactIndex)
        {
            // Feature ids are written into four consecutive fields, so this relies on manifolds
            // carrying at most four contacts and on the field order.
            Unsafe.Add(ref collision.featureId0, contactIndex) = manifold.GetFeatureId(contactIndex);
        }
        collision.contactCount = manifold.Count;
        collision.fresh = true;
        collision.wasTouching = isTouching;
    }

    /// <summary>
    /// Checks whether a manifold has any contact points that would indicate it is touching.
    /// </summary>
    /// <param name="manifold">Manifold that was produced for the pair.</param>
    /// <returns> True if the manifold reports essential is touching, false otherwise.</returns>
    private bool IsTouching<TManifold>(ref TManifold manifold) where TManifold : unmanaged, IContactManifold<TManifold>
    {
        for (int i = 0; i < manifold.Count; i++)
        {
            // Depth zero counts as touching; only negative depths, which are speculative contacts,
            // are treated as apart.
            if (manifold.GetDepth(ref manifold, i) >= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Performs the actual work of turning a manifold into a pair of collision events.
    /// </summary>
    /// <param name="workerIndex">Current worker thread index.</param>
    /// <param name="source">Collidable of the source.</param>
    /// <param name="other">Collidable of the other collider to be evaluated.</param>
    /// <param name="manifold">Manifold that was produced for the pair.</param>
    private void HandleManifoldForCollidable<TManifold>(int workerIndex, CollidableReference source, CollidableReference other, ref TManifold manifold)
        where TManifold : unmanaged, IContactManifold<TManifold>
    {
        //Is the source actually reporting events? While this could be folded into the overall checks this is first so that it will
        //typically reject the most amount of work upfront. (Most collidables are not involved in any events.)
        if (!IsEventSource(source))
            return;

        //They're registered as a source, sure, but what are they trying to touch? Is it watching for collisions, or is it a static thing?
        //Either way, we're not interested.
        if (!IsListener(other) && !IsListener(source))
            return;

        var index = eventSourceIndicies[source];
        ref var eventSource = ref eventSources[index];

        //Slow path: find the previous collision, if any, to determine whether we should send a startup or shutdown collision event.

        int previousIndex = -1;
        bool hasTouch = false;
        for (int previousCollisionIndex = 0; previousCollisionIndex < eventSource.previousCollisions.Count; ++previousCollisionIndex)
        {
            //No guarantees on the number of contacts between two bodies (or whether contacts are removed but still has an existing constraint).
            //If any of them are positive, it was triggering some collision.
            ref var previous = ref eventSource.previousCollisions[previousCollisionIndex];
            // Compares packed values so mobility and handle must both match; a body and a static
            // with the same raw handle stay distinct.
            if (previous.collidable.Packed == other.Packed)
            {
                // Found the collider, check whether it was touching.
                previousIndex = previousCollisionIndex;
                for (int i = 0; i < manifold.Count; i++)
                {
                    if (manifold.GetDepth(ref manifold, i) >= 0)
                    {
                        hasTouch = true;
                        break;
                    }
                }

                // Only a change in touch state queues an event; continued touching is reported as
                // a stay event during dispatch instead.
                if (!previous.wasTouching && hasTouch)
                    StartedTouching(index, other, ref manifold, workerIndex);
                else if (previous.wasTouching && !hasTouch)
                    StoppedTouching(index, other, ref manifold, workerIndex);

                // Marks the pair fresh so the end-of-frame sweep keeps it even if either body is
                // asleep.
                UpdatePreviousCollision(ref previous, ref manifold, hasTouch);
                break;
            }
        }

        // New pairs cannot be appended to the source list here because other workers may read it
        // concurrently; they are merged after dispatch.
        if (previousIndex < 0)
        {
            //They're not currently touching the source. Queue a worker update so that the listener adds it to the contact touching collection.
            ref var workerAdd = ref pendingWorkerAdds[workerIndex];
            EnsureThreadStorageCapacity(ref workerAdd, workerIndex);
            ref var add = ref workerAdd.AllocateUnsafely();
            add.listenerIndex = index;
            add.collision.collidable = other;

            for (int i = 0; i < manifold.Count; i++)
            {
                manifold.GetContact(i, out _, out _, out var depth, out _);
                if (depth >= 0)
                {
                    hasTouch = true;
                    break;
                }
            }

            // If the collider is touching, inform the worker so it sends the correct events.
            if (hasTouch)
                StartedTouching(index, other, ref manifold, workerIndex);

            UpdatePreviousCollision(ref add.collision, ref manifold, hasTouch);
        }
    }

    /// <summary>
    /// Listens to manifolds produced by the narrow phase, queuing start and stop events for the event sources of the pair.
    /// </summary>
    /// <param name="workerIndex">Index of the worker thread calling this callback. Returns 0 for all non-threaded invocations.</param>
    /// <param name="pair">Pair of collidables the manifold was created from.</param>
    /// <param name="manifold">Manifold to inspect.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void HandleManifold<TManifold>(int workerIndex, CollidablePair pair, ref TManifold manifold)
        where TManifold : unmanaged, IContactManifold<TManifold>
    {
        // Run once per side because either collidable may be the source; each call checks its own
        // registration.
        HandleManifoldForCollidable(workerIndex, pair.A, pair.B, ref manifold);
        HandleManifoldForCollidable(workerIndex, pair.B, pair.A, ref manifold);
    }

    /// <summary>
    /// Sends out events for collision starts or stops.
    /// </summary>
    /// <param name="events">List of events to send.</param>
    /// <param name="handler">Behavior to run to execute send the events.</param>
    /// <param name="flagAsTouched">If true, flag the collision as an active touch.</param>
    private void DispatchEvents(ref QuickList<CollisionEvent>[] events, ColliderEventHandler handler, bool flagAsTouched)
    {
        //Worker events could be sorted by the event source index in workers for better memory locality in this stage. For most use cases though, it's probably not too
        //big a deal.
        for (int i = 0; i < events.Length; i++)
        {
            ref var worker = ref events[i];
            for (int j = 0; j < worker.Count; ++j)
            {
                ref var collisionEvent = ref worker[j];
                ref var source = ref eventSources[collisionEvent.eventSourceIndex];
                DispatchEvent(source.body, collisionEvent.other, handler, flagAsTouched);
            }
            // Worker lists came from that worker's pool, so they must be returned there; resetting
            // to default lets the next frame allocate again.
            if (worker.Span.Allocated)
                worker.Dispose(PhysicsSimulation.ThreadDispatcher?.GetThreadMemoryPool(i) ?? Pool);

            worker = default;
        }
    }

    private void DispatchEvent(BodyHandle eventSourceBody, CollidableReference other, ColliderEventHandler handler, bool flagAsTouched)
    {
        var source = PhysicsSimulation.GetCollider(eventSourceBody);
        var hitCollider = PhysicsSimulation.GetCollider(other);

        // Fire event on the source
        if (IsListener(eventSourceBody) && !IsEventSource(other))
            handler(source, hitCollider);

        // Fire event on the hit collider
        if (IsListener(other))
            handler(hitCollider, source);

        // Records every collidable that got a start or stay event this frame; the flags are
        // cleared at the start of the next dispatch.
        if (flagAsTouched && !IsTouching(other))
        {
            lastTouching.Add(ref other, Pool);
            SetIsTouching(other);
        }
    }

    /// <summary>
    /// Dispatches the queued start, stay and end events, then merges newly found collisions for the next frame.
    /// </summary>
    public void DispatchEvents()
    {
        Simulation simulation = Simulation;
        BufferPool pool = Pool;

        // The touching set is rebuilt every frame from start and stay events, so last frame's
        // flags are cleared first.
        for (int i = 0; i < lastTouching.Count; ++i)
        {
            ClearIsTouching(lastTouching[i]);
        }
        lastTouching.Clear();

        // Start events are dispatched before the sweep so their touch flags are set before stay
        // and end events run.
        DispatchEvents(ref startedCollisions, RunCollisionStart, true);

        for (int i = 0; i < eventSourceCount; ++i)
        {
            ref var source = ref eventSources[i];

            // Set index 0 holds active bodies; a nonzero set means the body sleeps. Statics count
            // as active for this test.
            bool sourceActive = simulation.Bodies.HandleToLocation[source.body.Value].SetIndex > 0;
            for (int j = source.previousCollisions.Count - 1; j >= 0; --j)
            {
                ref var collision = ref source.previousCollisions[j];

                bool eventActive = collision.collidable.Mobility == CollidableMobility.Static || simulation.Bodies.HandleToLocation[collision.collidable.BodyHandle.Value].SetIndex > 0;
                // A pair is kept if the narrow phase saw it this frame, or if either side sleeps,
                // since sleeping pairs produce no manifolds but should not end.
                if (!(collision.fresh || sourceActive && eventActive))
                {
                    // Contact has ended, dispatch a shutdown event
                    if (collision.contactCount > 0)
                    {
                        EmptyManifold manifold = default;
                        // The empty manifold only satisfies the generic signature; queuing on
                        // worker 0 is safe because the narrow phase has finished.
                        if (collision.wasTouching)
                            StoppedTouching(i, collision.collidable, ref manifold, 0);
                    }
                    source.previousCollisions.FastRemoveAt(j);
                    if (source.previousCollisions.Count == 0)
                    {
                        // Releases the list once empty so idle sources hold no pool memory; the
                        // pending merge below reallocates on demand.
                        source.previousCollisions.Dispose(pool);
                        source.previousCollisions = default;
                    }
                }
                else
                {
                    // Contact is still active, run stay events and reset for next run
                    if (collision.wasTouching)
                        DispatchEvent(source.body, collision.collidable, RunCollisionStay, true);

                    collision.fresh = false;
                }
            }
        }

        // End events run after the sweep so touches ended by it this frame are included.
        DispatchEvents(ref endedCollisions, RunCollisionEnd, false);

        // Newly seen pairs join the source lists only now, so they are first checked for staleness
        // in the next frame's sweep.
        for (int i = 0; i < pendingWorkerAdds.Length; ++i)
        {
            ref var pendingEvent = ref pendingWorkerAdds[i];
            for (int j = 0; j < pendingEvent.Count; ++j)
            {
                ref var pending = ref pendingEvent[j];
                ref var listenerEvents = ref eventSources[pending.listenerIndex].previousCollisions;
                // Starts each list at eight entries and grows by one slot at a time after that,
                // relying on the pool's rounding for amortized growth.
                listenerEvents.EnsureCapacity(Math.Max(8, listenerEvents.Count + 1), pool);
                listenerEvents.AllocateUnsafely() = pendingEvent[j].collision;
            }
            if (pendingEvent.Span.Allocated)
                pendingEvent.Dispose(PhysicsSimulation.ThreadDispatcher?.GetThreadMemoryPool(i) ?? Pool);

            pendingEvent = default;
        }
    }

    /// <summary>
    /// Disposes the ContactEventManager
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);
        eventSourceIndicies.Dispose();
        eventSourceFlags.Dispose(Pool);
        bodyListenerFlags.Dispose(Pool);
        staticListenerFlags.Dispose(Pool);
        staticTouchingFlags.Dispose(Pool);
        bodyTouchingFlags.Dispose(Pool);
        lastTouching.Dispose(Pool);

        eventSources = null;
    }
}
