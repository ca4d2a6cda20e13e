/*
 * Connects the Bepu physics simulation to the engine. MainPhysicsSimulation builds the Simulation
 * with narrow-phase and pose-integrator callbacks, and these share its contact mask property and
 * character controller manager. It also keeps per-handle trigger and ignore-raycast flags in
 * pooled index sets and runs raycasts and sweeps through handler structs that append hits to
 * caller lists. During narrow phase, pairs are filtered by contact mask and every surviving
 * manifold goes to the contact event manager, but only pairs whose response masks also overlap get
 * a material and reach character controllers. MeshColliderData builds or loads a Bepu mesh
 * collider from a mesh while holding its read lock, and returns the collider's buffers to the pool
 * when freed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuPhysics.Constraints;
using BepuPhysics.CollisionDetection;
using BepuUtilities.Collections;
using BepuPhysics.Trees;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Narrow-phase callbacks that Simulation.Create receives by value in CreateSimulation. They hold
/// the two mask properties and the two managers that MainPhysicsSimulation passes in.
/// </summary>
internal struct MainNarrowPhaseCallbacks : INarrowPhaseCallbacks
{
    /// <summary>
    /// Decides whether a pair gets contacts generated at all.
    /// </summary>
    private CollidableProperty<CollisionMask> contactMask;

    /// <summary>
    /// Decides, after contacts exist, whether the pair is solved or only reported.
    /// </summary>
    private CollidableProperty<CollisionMask> responseMask;

    private ContactEventManager contactEventManager;

    private CharacterControllerManager characterControllerManager;

    public MainNarrowPhaseCallbacks(CollidableProperty<CollisionMask> contactMask, CollidableProperty<CollisionMask> responseMask, ContactEventManager events, CharacterControllerManager characterControllers)
    {
        this.contactMask = contactMask;
        this.responseMask = responseMask;
        contactEventManager = events;
        characterControllerManager = characterControllers;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowContactGeneration(int workerIndex, CollidableReference a, CollidableReference b)
    {
        CollisionMask maskA = contactMask[a];
        CollisionMask maskB = contactMask[b];
        // The CollisionMask & operator yields a bool here. Pairs whose contact masks share nothing
        // skip contact generation, so they raise no contact events either.
        return maskA & maskB;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool AllowContactGeneration(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB)
    {
        // Filtering happens only per collidable, so every child pair of a compound or mesh is
        // accepted.
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool ConfigureContactManifold<TManifold>(int workerIndex, CollidablePair pair, ref TManifold manifold, out PairMaterialProperties pairMaterial) where TManifold : unmanaged, IContactManifold<TManifold>
    {
        // Events are reported before the response check. A pair that passes the contact mask but
        // fails the response mask still produces events and is never solved.
        contactEventManager.HandleManifold(workerIndex, pair, ref manifold);
        CollisionMask maskA = responseMask[pair.A];
        CollisionMask maskB = responseMask[pair.B];
        // When the response masks don't overlap, the method returns false with a default material,
        // so the solver gets no constraint for this pair.
        if (maskA & maskB)
        {
            // Every responding pair gets the same material: friction 1, maximum recovery velocity
            // 2, and spring frequency 30 with damping ratio 1.
            pairMaterial = new PairMaterialProperties
            {
                FrictionCoefficient = 1f,
                MaximumRecoveryVelocity = 2f,
                SpringSettings = new SpringSettings(30f, 1f)
            };
            // Character controllers are told only about manifolds that actually hold contacts.
            if (manifold.Count > 0)
            {
                // Bit 128 of the packed mask marks a character. If both sides are characters, each
                // one gets its own report with itself passed first.
                bool isCharacterA = (maskA.PackedData & 128) != 0;
                bool isCharacterB = (maskB.PackedData & 128) != 0;
                if (isCharacterA)
                {
                    characterControllerManager.ReportContacts(pair.A, pair.B, pair, ref manifold, workerIndex);
                }
                if (isCharacterB)
                {
                    characterControllerManager.ReportContacts(pair.B, pair.A, pair, ref manifold, workerIndex);
                }
                if (isCharacterA || isCharacterB)
                {
                    // A pair involving any character is solved without friction.
                    pairMaterial.FrictionCoefficient = 0f;
                }
            }
            return true;
        }
        pairMaterial = default(PairMaterialProperties);
        return false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool ConfigureContactManifold(int workerIndex, CollidablePair pair, int childIndexA, int childIndexB, ref ConvexContactManifold manifold)
    {
        // Convex child manifolds are always kept unchanged.
        return true;
    }

    public void Dispose()
    {
    }

    public void Initialize(Simulation simulation)
    {
        // The manager already exists at this point, because CreateSimulation constructs it before
        // calling Simulation.Create.
        characterControllerManager.Initialize(simulation);
    }
}

public partial class MainPhysicsSimulation : PhysicsSimulation
{
    /// <summary>
    /// Flag sets are keyed by raw handle value. Bodies and statics number their handles separately,
    /// so each has its own set.
    /// </summary>
    private IndexSet _bodyIsTrigger;

    private IndexSet _staticIsTrigger;

    private IndexSet _bodyIgnoreRaycasts;

    private IndexSet _staticIgnoreRaycasts;

    public CharacterControllerManager CharacterControllerManager { get; private set; }

    /// <summary>
    /// Maps body handle values to the character controller that owns that body.
    /// </summary>
    private Dictionary<int, CharacterController> _bodyHandleToCharacterController = new Dictionary<int, CharacterController>();

    public MainPhysicsSimulation(World world)
        : base(world)
    {
    }

    protected override Simulation CreateSimulation()
    {
        // The manager must exist before the callbacks are built below, because they hold it. The
        // four flag sets start sized for 256 handles.
        CharacterControllerManager = new CharacterControllerManager(this, BufferPool, 32);
        _bodyIsTrigger.EnsureCapacity(256, BufferPool);
        _staticIsTrigger.EnsureCapacity(256, BufferPool);
        _bodyIgnoreRaycasts.EnsureCapacity(256, BufferPool);
        _staticIgnoreRaycasts.EnsureCapacity(256, BufferPool);
        return Simulation.Create(BufferPool, new MainNarrowPhaseCallbacks(_contactMask, _responseMask, base.ContactEventManager, CharacterControllerManager), new MainPoseIntegratorCallbacks(this, _contactMask), new AppTimestepper(), 8, 64);
    }

    public bool IsTrigger(CollidableReference reference)
    {
        // Only statics use the static sets; every other mobility is looked up by body handle.
        if (reference.Mobility == CollidableMobility.Static)
        {
            return _staticIsTrigger.Contains(reference.RawHandleValue);
        }
        return _bodyIsTrigger.Contains(reference.RawHandleValue);
    }

    public bool IgnoreRaycasts(CollidableReference reference)
    {
        if (reference.Mobility == CollidableMobility.Static)
        {
            return _staticIgnoreRaycasts.Contains(reference.RawHandleValue);
        }
        return _bodyIgnoreRaycasts.Contains(reference.RawHandleValue);
    }

    public void SetIgnoreRaycasts(BodyHandle handle, bool ignoreRaycasts)
    {
        SetFlag(handle.Value, ref _bodyIgnoreRaycasts, ignoreRaycasts);
    }

    public void SetIgnoreRaycasts(StaticHandle handle, bool ignoreRaycasts)
    {
        SetFlag(handle.Value, ref _staticIgnoreRaycasts, ignoreRaycasts);
    }

    public void SetIsTrigger(BodyHandle handle, bool isTrigger)
    {
        SetFlag(handle.Value, ref _bodyIsTrigger, isTrigger);
    }

    public void SetIsTrigger(StaticHandle handle, bool isTrigger)
    {
        SetFlag(handle.Value, ref _staticIsTrigger, isTrigger);
    }

    /// <summary>
    /// Adds or removes one handle in a flag set. Capacity grows first so the handle index is in
    /// range: handle 300 grows a set sized for 256. AddUnsafely is used only after Contains
    /// confirms the handle is absent, and removal happens only if the handle is present, so
    /// repeated calls with the same value change nothing.
    /// </summary>
    private void SetFlag(int handle, ref IndexSet set, bool value)
    {
        set.EnsureCapacity(handle + 1, BufferPool);
        if (value)
        {
            if (!set.Contains(handle))
            {
                set.AddUnsafely(handle);
            }
        }
        else if (set.Contains(handle))
        {
            set.Remove(handle);
        }
    }

    internal void RegisterCharacterController(BodyHandle handle, CharacterController controller)
    {
        // Dictionary.Add throws if the handle is already registered.
        _bodyHandleToCharacterController.Add(handle.Value, controller);
    }

    internal void UnregisterCharacterController(BodyHandle handle, CharacterController controller)
    {
        // Throws if nothing is registered under the handle.
        if (!_bodyHandleToCharacterController.Remove(handle.Value))
        {
            throw new InvalidOperationException("Character Controller isn't registered under given body handle");
        }
    }

    internal CharacterController GetCharacterController(BodyHandle bodyHandle)
    {
        // The indexer throws KeyNotFoundException for a body with no registered controller.
        return _bodyHandleToCharacterController[bodyHandle.Value];
    }

    /// <summary>
    /// Appends hits to results without clearing it. The return value is the number of entries
    /// added, found from the count before and after the cast.
    /// </summary>
    internal override int RaycastAll(in float3 origin, in float3 direction, float maxDistance, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers)
    {
        RaycastAllHandler handler = new RaycastAllHandler(this, results, filter, hitTriggers);
        int count = results.Count;
        Vector3 rayOrigin = origin;
        Vector3 rayDirection = direction;
        Simulation.RayCast(in rayOrigin, in rayDirection, maxDistance, ref handler);
        return results.Count - count;
    }

    /// <summary>
    /// Chooses sweep parameters in three ways. A default configuration derives them from the shape
    /// and velocity using 0.1 and 1E-05, capped at 25 iterations. An asRatio configuration derives
    /// them the same way but uses its own two values in that step. Any other configuration uses its
    /// values directly as sweep-time parameters. The iteration count comes from the configuration
    /// in both non-default cases.
    /// </summary>
    private void ComputeSweepParameters<TShape>(in TShape shape, BodyVelocity velocity, in SweepConfiguration configuration, out float minimumProgressionT, out float convergenceThresholdT, out int maxIterationCount) where TShape : unmanaged, IConvexShape
    {
        if (configuration.IsDefault)
        {
            Simulation.ComputeSweepParameters(shape, velocity, 1f, out minimumProgressionT, out convergenceThresholdT, 0.1f, 1E-05f);
            maxIterationCount = 25;
            return;
        }
        if (configuration.asRatio)
        {
            Simulation.ComputeSweepParameters(shape, velocity, 1f, out minimumProgressionT, out convergenceThresholdT, configuration.minimumProgression, configuration.convergenceThreshold);
            maxIterationCount = configuration.maximumIterationCount;
            return;
        }
        minimumProgressionT = configuration.minimumProgression;
        convergenceThresholdT = configuration.convergenceThreshold;
        maxIterationCount = configuration.maximumIterationCount;
    }

    protected override int SweepAll<TSHape>(in TSHape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<RaycastHit> results, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration)
    {
        // The velocity is the whole sweep vector, swept over duration 1, so sweep time 0 to 1
        // covers the full offset.
        RigidPose pose = new RigidPose(origin, orientation);
        BodyVelocity velocity = new BodyVelocity(sweep);
        // The normalized direction and the length are handed to the handler for building hits.
        float3 normalized = sweep.GetNormalized(out var magnitude);
        // The sweep length turns sweep time, which runs 0 to 1 over the full sweep, into
        // distance. For example, a sweep of length 4 hit at t = 0.5 reports distance 2.
        SweepAllHandler handler = new SweepAllHandler(this, results, filter, hitTriggers, magnitude, in origin, in normalized);
        // results may already hold entries; only the newly appended ones are counted in the return
        // value.
        int count = results.Count;
        ComputeSweepParameters(in shape, velocity, in configuration, out var minimumProgressionT, out var convergenceThresholdT, out var maxIterationCount);
        Simulation.Sweep(shape, in pose, in velocity, 1f, BufferPool, ref handler, minimumProgressionT, convergenceThresholdT, maxIterationCount);
        return results.Count - count;
    }

    /// <summary>
    /// Collects hit colliders without distances. It uses fixed parameters 1 and 1 with a single
    /// iteration and ignores any sweep configuration.
    /// </summary>
    protected override int BoolSweepAll<TSHape>(in TSHape shape, in float3 origin, in floatQ orientation, in float3 sweep, List<ICollider> results, Predicate<ICollider> filter, bool hitTriggers)
    {
        RigidPose pose = new RigidPose(origin, orientation);
        BodyVelocity velocity = new BodyVelocity(sweep);
        BooleanSweepAllHandler handler = new BooleanSweepAllHandler(this, results, filter, hitTriggers);
        int count = results.Count;
        Simulation.Sweep(shape, in pose, in velocity, 1f, BufferPool, ref handler, 1f, 1f, 1, solveContacts: true);
        return results.Count - count;
    }

    internal override RaycastHit? SweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers, in SweepConfiguration configuration)
    {
        RigidPose pose = new RigidPose(origin, orientation);
        BodyVelocity velocity = new BodyVelocity(sweep);
        // Only the length is needed, for turning the hit time into a distance below.
        sweep.GetNormalized(out var magnitude);
        SweepOneHandler handler = new SweepOneHandler(this, filter, hitTriggers);
        ComputeSweepParameters(in shape, velocity, in configuration, out var minimumProgressionT, out var convergenceThresholdT, out var maxIterationCount);
        Simulation.Sweep(shape, in pose, in velocity, 1f, BufferPool, ref handler, minimumProgressionT, convergenceThresholdT, maxIterationCount);
        // hitT stays at positive infinity when the handler recorded no hit.
        if (handler.hitT < float.PositiveInfinity)
        {
            // Sweep time times the length is the distance, as in SweepAll: a sweep of length 4 hit
            // at t = 0.5 reports 2.
            return new RaycastHit(in handler.hitLocation, in handler.hitNormal, handler.hitT * magnitude, GetCollider(handler.hitCollidable), -1);
        }
        return null;
    }

    /// <summary>
    /// Same fixed single-iteration sweep as BoolSweepAll, but it returns only the first collider
    /// the handler keeps, or null.
    /// </summary>
    internal override ICollider BoolSweepOne<TShape>(in TShape shape, in float3 origin, in floatQ orientation, in float3 sweep, Predicate<ICollider> filter, bool hitTriggers)
    {
        RigidPose pose = new RigidPose(origin, orientation);
        BodyVelocity velocity = new BodyVelocity(sweep);
        BooleanSweepOneHandler handler = new BooleanSweepOneHandler(this, filter, hitTriggers);
        Simulation.Sweep(shape, in pose, in velocity, 1f, BufferPool, ref handler, 1f, 1f, 1, solveContacts: true);
        if (handler.hitT < float.PositiveInfinity)
        {
            return GetCollider(handler.hitCollidable);
        }
        return null;
    }

    /// <summary>
    /// The flag sets return their buffers to BufferPool and the character manager is disposed, all
    /// before base.Dispose runs.
    /// </summary>
    public override void Dispose()
    {
        _bodyIsTrigger.Dispose(BufferPool);
        _staticIsTrigger.Dispose(BufferPool);
        _bodyIgnoreRaycasts.Dispose(BufferPool);
        _staticIgnoreRaycasts.Dispose(BufferPool);
        _bodyHandleToCharacterController.Clear();
        CharacterControllerManager.Dispose();
        base.Dispose();
    }
}

/// <summary>
/// Bepu mesh collider data built or loaded from the engine mesh it belongs to, optionally
/// dual-sided.
/// </summary>
public class MeshColliderData : MeshPhysicsData<BepuPhysics.Collidables.Mesh>
{
    public bool DualSided { get; private set; }

    /// <summary>
    /// Data also counts as unready if any bounds axis is 1E10 or larger. A mesh 2E10 wide in X is
    /// never ready.
    /// </summary>
    public override bool DataReady
    {
        get
        {
            if (base.DataReady && _data.BoundsSize.X < 10000000000f && _data.BoundsSize.Y < 10000000000f)
            {
                return _data.BoundsSize.Z < 10000000000f;
            }
            return false;
        }
    }

    /// <summary>
    /// Sets dual-sidedness for later descriptor generation, loading and building; nothing here
    /// clears it again.
    /// </summary>
    public void MarkDualSided()
    {
        DualSided = true;
    }

    protected override MeshVariantDescriptor GenerateDescriptor(MeshMetadata metadata)
    {
        // The final argument is 2 when metadata reports a positive point count, and 0 otherwise.
        // The lifted comparison is false when metadata is null.
        return new MeshVariantDescriptor(DualSided ? MeshDataType.DualSidedCollision : MeshDataType.Collision, MeshCompression.Optimized, (metadata?.TotalPointCount > 0) ? 2 : 0);
    }

    protected override async Task<(BepuPhysics.Collidables.Mesh, int)> LoadData(string file)
    {
        // The version is read while the lock is held, so the returned version matches the data
        // that gets deserialized.
        await Mesh.RequestReadLock(this);
        int version = Mesh.Version;
        bool release = false;
        try
        {
            using FileStream fileStream = File.OpenRead(file);
            BepuPhysics.Collidables.Mesh collidable;
            // The helper runs the callback to release the read lock early. The release flag then
            // keeps the finally block from releasing a second time, and if the helper throws
            // before the callback runs, finally still releases the lock.
            BepuMeshHelper.DeserializeMeshCollider(Mesh.Data, DualSided, MeshCompression.Optimized, fileStream, bufferPool, _bufferLock, delegate
            {
                Mesh.ReleaseReadLock(this);
                release = true;
            }, out collidable);
            // The mesh's bounds are copied onto the collider; DataReady checks BoundsSize.
            BoundingBox bounds = Mesh.Bounds;
            float3 center = bounds.Center;
            collidable.BoundsCenter = center;
            center = bounds.Size;
            collidable.BoundsSize = center;
            return (collidable, version);
        }
        finally
        {
            if (!release)
            {
                Mesh.ReleaseReadLock(this);
            }
        }
    }

    /// <summary>
    /// Same locking and early-release pattern as LoadData, but the collider is computed from the
    /// mesh instead of read from a file.
    /// </summary>
    protected override async Task<(BepuPhysics.Collidables.Mesh, int)> BuildData()
    {
        await Mesh.RequestReadLock(this);
        int version = Mesh.Version;
        bool release = false;
        try
        {
            BepuMeshHelper.ComputeMeshCollider(Mesh.Data, DualSided, bufferPool, _bufferLock, delegate
            {
                Mesh.ReleaseReadLock(this);
                release = true;
            }, out var collidable);
            BoundingBox bounds = Mesh.Bounds;
            float3 center = bounds.Center;
            collidable.BoundsCenter = center;
            center = bounds.Size;
            collidable.BoundsSize = center;
            return (collidable, version);
        }
        finally
        {
            if (!release)
            {
                Mesh.ReleaseReadLock(this);
            }
        }
    }

    /// <summary>
    /// With no metanodes, the triangles, leaves and nodes are returned to the pool one by one;
    /// otherwise Mesh.Dispose returns them. Resetting to default leaves no references to the
    /// returned buffers.
    /// </summary>
    protected override void Free(ref BepuPhysics.Collidables.Mesh data)
    {
        if (data.Tree.Metanodes.Length == 0)
        {
            bufferPool.Return(ref data.Triangles);
            bufferPool.Return(ref data.Tree.Leaves);
            bufferPool.Return(ref data.Tree.Nodes);
        }
        else
        {
            data.Dispose(bufferPool);
        }
        data = default(BepuPhysics.Collidables.Mesh);
    }
}

internal partial struct MainPoseIntegratorCallbacks : IPoseIntegratorCallbacks
{
    /// <summary>
    /// Limit used per axis, not on the vector's length.
    /// </summary>
    public const float MAX_CHARACTER_VELOCITY = 1000f;

    private MainPhysicsSimulation simulation;

    private CollidableProperty<CollisionMask> contactMask;

    /// <summary>
    /// Timestep of the current integration, set by PrepareForIntegration; it stays 0 until the
    /// first call.
    /// </summary>
    private float dt;

    public AngularIntegrationMode AngularIntegrationMode => AngularIntegrationMode.ConserveMomentum;

    /// <summary>
    /// Clamps each axis on its own, so (1500, -20, -2000) becomes (1000, -20, -1000). The vector's
    /// length can still reach about 1732.
    /// </summary>
    private static void ClampVelocity(ref Vector3 velocity)
    {
        velocity = new Vector3(MathX.Clamp(velocity.X, -MAX_CHARACTER_VELOCITY, MAX_CHARACTER_VELOCITY), MathX.Clamp(velocity.Y, -MAX_CHARACTER_VELOCITY, MAX_CHARACTER_VELOCITY), MathX.Clamp(velocity.Z, -MAX_CHARACTER_VELOCITY, MAX_CHARACTER_VELOCITY));
    }

    public MainPoseIntegratorCallbacks(MainPhysicsSimulation simulation, CollidableProperty<CollisionMask> contactMask)
    {
        this.simulation = simulation;
        this.contactMask = contactMask;
        dt = 0f;
    }

    public void Initialize(Simulation simulation)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void PrepareForIntegration(float dt)
    {
        this.dt = dt;
    }

    void IPoseIntegratorCallbacks.IntegrateVelocity(int bodyIndex, in RigidPose pose, in BodyInertia localInertia, int workerIndex, ref BodyVelocity velocity)
    {
        // The explicit interface member forwards every argument to the struct's own
        // IntegrateVelocity overload.
        IntegrateVelocity(bodyIndex, in pose, in localInertia, workerIndex, ref velocity);
    }
}
