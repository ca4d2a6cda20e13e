/*
 * Holds a mesh's decoded data, sends it to the renderer and caches values derived from it.
 * LoadTargetVariant gathers and decodes the file, then UpdateMeshData (also reached through
 * SetFromMeshX) replaces Data, bumps Version and uploads a mesh buffer; HandleResult later runs
 * the stored callback. Bounds, bone metadata and approximate bone bounds are cached per Version
 * and come from variant metadata when present, otherwise from Data. Physics data is created lazily
 * on request and shared by requesters, and weighted triangle indices are computed once asked for
 * and again on each later data update.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class Mesh : RendererAsset<Mesh, MeshVariantDescriptor>
{
    public Elements.Assets.MeshX Data { get; private set; }

    private MeshBuffer? meshBuffer;

    public MeshColliderData? ColliderData => _colliderData;
    public MeshColliderData? DualSidedColliderData => _dualSidedColliderData;
    public ConvexHullData? ConvexHullData => _convexHullData;
    /// <summary>
    /// Reading this starts the background computation on first use and can return null until that
    /// finishes.
    /// </summary>
    public WeightedList<int>? WeightedTriangleIndicies
    {
        get
        {
            EnsureWeightedTriangleIndicies();
            return _weightedTriangleIndicies;
        }
    }

    /// <summary>
    /// Once set by EnsureWeightedTriangleIndicies it stays true, so UpdateMeshData recomputes the
    /// list synchronously for every new mesh.
    /// </summary>
    public bool ComputeWeightedTriangleIndicies { get; private set; }

    public MeshMetadata? Metadata => VariantManager?.Metadata as MeshMetadata;

    protected override RenderAssetManager<Mesh> Manager => this.Engine.RenderSystem.Meshes;

    public BoundingBox Bounds
    {
        get
        {
            // The cached value is reused until Version changes, which happens on every
            // UpdateMeshData.
            if (Version != _boundingBoxVersion)
            {
                if (Metadata is not null)
                {
                    _boundingBox = Metadata.Bounds;
                }
                else
                {
                    _boundingBox = Data!.CalculateBoundingBox();
                }
                _boundingBoxVersion = Version;
            }
            return _boundingBox;
        }
    }
    private BoundingBox _boundingBox;
    private int _boundingBoxVersion = -1;

    public IReadOnlyList<BoneMetadata> BoneMetadata
    {
        get
        {
            if (Version != _boneMetadataVersion)
            {
                if (Metadata is not null)
                {
                    _boneMetadata = Metadata.BoneMetadata;
                }
                else
                {
                    _boneMetadata = Data!.CalculateBoneMetadata();
                }
                _boneMetadataVersion = Version;
            }
            return _boneMetadata;
        }
    }
    private List<BoneMetadata>? _boneMetadata;
    private int _boneMetadataVersion = -1;

    public IReadOnlyList<ApproximateBoneBounds> ApproximateBoneBounds
    {
        get
        {
            if (Version != _approximateBoneBoundsVersion)
            {
                if (Metadata is not null)
                {
                    _approximateBoneBounds = Metadata.ApproximateBoneBounds;
                }
                else
                {
                    // Uses BoneMetadata, which refreshes itself for the same Version before these
                    // bounds are derived from it.
                    _approximateBoneBounds = Data!.CalculateApproximateBoneBounds(BoneMetadata);
                }
                _approximateBoneBoundsVersion = Version;
            }
            return _approximateBoneBounds;
        }
    }
    private List<ApproximateBoneBounds>? _approximateBoneBounds;
    private int _approximateBoneBoundsVersion = -1;

    private MeshColliderData? _colliderData;
    private MeshColliderData? _dualSidedColliderData;
    private ConvexHullData? _convexHullData;
    private WeightedList<int>? _weightedTriangleIndicies;
    private List<Action>? _weightedTriangleIndiciesRequests;

    /// <summary>
    /// Limits the invalid-bounds warning to one per instance.
    /// </summary>
    private bool _invalidBoundsWarned;

    public void HandleResult(MeshUploadResult result)
    {
        // The stored callback is cleared before it runs, so it may start another update;
        // result.instanceChanged is passed through.
        AssetIntegrated integrated = onAssetUpdated;
        onAssetUpdated = null;
        integrated(result.instanceChanged);
    }

    private AssetIntegrated? onAssetUpdated;

    protected override async Task LoadTargetVariant(MeshVariantDescriptor variant)
    {
        GatherResult gatherResult = await AssetManager.GatherAsset(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
        if (gatherResult.gatherJob != null)
        {
            // Gather progress reaches DownloadProgress while the file downloads.
            gatherResult.gatherJob.ProgressUpdated += delegate (float progress)
            {
                DownloadProgress = progress;
            };
        }

        string file = await gatherResult.GetFile().ConfigureAwait(continueOnCapturedContext: false);
        if (!File.Exists(file))
        {
            FailLoad("Could not gather asset file");
            return;
        }

        MeshX meshx;
        var uploadHints = new MeshUploadHint();

        try
        {
            // Decoding follows the ToBackground await; any file or decode error fails the load
            // instead of throwing.
            await default(ToBackground);
            using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            meshx = new Elements.Assets.MeshX(stream);
        }
        catch (Exception e)
        {
            FailLoad("Exception when decoding MeshX.\n" + e);
            return;
        }

        var integrationTask = new TaskCompletionSource<bool>();

        MeshUploadHintHelper.SetFromMesh(ref uploadHints, meshx);

        // Loaded meshes go up as non-dynamic; readability comes from the requested variant.
        uploadHints[MeshUploadHint.Flag.Dynamic] = false;
        uploadHints[MeshUploadHint.Flag.Readable] = variant.Readable;

        // The callback runs after renderer integration, or at once without a manager; it frees the
        // staging buffer and completes the task awaited below, so the load waits for integration.
        UpdateMeshData(meshx, uploadHints, null, (bool instanceChanged) =>
        {
            FreeMeshBuffer();
            integrationTask.SetResult(instanceChanged);
        });

        await integrationTask.Task.ConfigureAwait(false);
    }

    private void FreeMeshBuffer()
    {
        if (meshBuffer is null)
        {
            return;
        }

        if (meshBuffer.Data is not null)
        {
            // Returns the buffer memory to RenderSystem; both references are then cleared so a
            // second call does nothing.
            RenderSystem.Free(meshBuffer.Data);
        }

        meshBuffer.Data = null;
        meshBuffer = null;
    }

    public override void Unload()
    {
        if (Manager is not null)
        {
            RenderSystem.SendAssetUpdate(new MeshUnload()
            {
                assetId = AssetId,
            });
        }

        Data = null;

        FreeMeshBuffer();

        // Fields are cleared before each physics object is unloaded, so no later request receives
        // an unloaded instance.
        var colliderData = _colliderData;
        var dualSidedColliderData = _dualSidedColliderData;
        var convexHullData = _convexHullData;

        _colliderData = null;
        _dualSidedColliderData = null;
        _convexHullData = null;

        colliderData?.Unload();
        dualSidedColliderData?.Unload();
        convexHullData?.Unload();

        base.Unload();
    }

    public void SetFromMeshX(MeshX meshx, MeshUploadHint hint, BoundingBox? overrideBounds, AssetIntegrated onLoaded)
    {
        UpdateMeshData(meshx, hint, overrideBounds, onLoaded);
    }

    private void UpdateMeshData(MeshX meshx, MeshUploadHint hint, BoundingBox? overrideBounds, AssetIntegrated onUpdated)
    {
        Data = meshx;
        Version++;

        // Bounds is read, and its cache refreshed, only when no override is given.
        BoundingBox bounds = overrideBounds ?? Bounds;

        // Fills both bone caches for the new Version now rather than on first use elsewhere.
        _ = BoneMetadata;
        _ = ApproximateBoneBounds;

        // An infinite or NaN size is replaced by a box built from float3.Zero before upload; the
        // one-time warning names owner, URL and, for a Worker owner, its members.
        if (bounds.Size.IsInfinity || bounds.Size.IsNaN)
        {
            if (!_invalidBoundsWarned)
            {
                _invalidBoundsWarned = true;

                UniLog.Warning(
                    // Part 1
                    "Invalid bounds: " + 
                    bounds +
                    ", owner: " +
                    Owner +
                    ", URL: " +
                    AssetURL +
                    "\n" +

                    // Part 2
                    (Owner as Worker)?.MembersToString());
            }
            bounds = new BoundingBox(float3.Zero);
        }

        if (ComputeWeightedTriangleIndicies)
        {
            _weightedTriangleIndicies = meshx.ComputeWeightedTriangleList();
        }

        if (Manager is not null)
        {
            // The buffer is created lazily and kept until FreeMeshBuffer, which the load callback
            // calls after integration.
            if (meshBuffer is null)
            {
                meshBuffer = new Renderite.Shared.MeshBuffer();
            }
            MeshBufferGenerator.UpdateMeshBufferData(
                meshx,
                meshBuffer,
                RenderSystem,
                default(ColorProfile),
                ref hint,
                Metadata,
                bounds,
                this
            );

            MeshUploadData uploadData = new()
            {
                assetId = AssetId,
                highPriority = HighPriorityIntegration,
                uploadHint = hint,
                bounds = bounds,
            };

            meshBuffer.FillMeshBufferDefinition(uploadData);

            // Without buffer data the upload carries a default descriptor.
            if (meshBuffer.Data is not null)
            {
                uploadData.buffer = meshBuffer.Data.Descriptor;
            }
            else
            {
                uploadData.buffer = default;
            }

            // Stored before sending so HandleResult finds it; there is a single callback slot,
            // taken by the next result.
            onAssetUpdated = onUpdated;
            RenderSystem.SendAssetUpdate(uploadData);
        }
        else
        {
            // Without a renderer manager nothing is uploaded and the callback reports no instance
            // change straight away.
            onUpdated(false);
        }
    }

    public void RequestColliderData(IMeshPhysicsDataRequester requester)
    {
        RequestData(ref _colliderData, requester);
    }

    public void RequestDualSidedColliderData(IMeshPhysicsDataRequester requester)
    {
        // Marked dual-sided through preInit before Initialize, keeping it apart from the one-sided
        // collider data.
        RequestData(ref _dualSidedColliderData, requester, (MeshColliderData d) => d.MarkDualSided());
    }

    public void RequestConvexHullData(IMeshPhysicsDataRequester requester)
    {
        RequestData(ref _convexHullData, requester);
    }

    /// <summary>
    /// Creates the physics data at most once. A lock settles races: a thread that loses
    /// only refreshes the winner's instance. preInit runs before Initialize.
    /// </summary>
    private void RequestData<T>(ref T? data, IMeshPhysicsDataRequester requester, Action<T>? preInit = null) where T : class, IMeshPhysicsData, new()
    {
        if (data is not null)
        {
            data.EnsureUpToDate(requester);
            return;
        }

        // Physics data needs decoded mesh data; Data is null before a load and after Unload.
        if (Data is null)
        {
            throw new InvalidOperationException("Can only request collider data after mesh is loaded");
        }

        T newData;
        lock (this)
        {
            if (data is not null)
            {
                newData = data;
            }
            else
            {
                newData = new();

                if (preInit is not null)
                {
                    preInit(newData);
                }

                newData.Initialize(this);
                data = newData;
            }
        }

        // Runs outside the lock, for the creating caller and for callers that found existing data.
        newData.EnsureUpToDate(requester);
    }

    public void EnsureWeightedTriangleIndicies(Action? computeCallback = null)
    {
        // Flag already set means computation was started earlier; a callback then either joins the
        // queue or runs at once.
        if (ComputeWeightedTriangleIndicies)
        {
            if (_weightedTriangleIndicies is null && computeCallback is not null)
            {
                bool alreadyAvailable = false;
                // Rechecked under the lock because the background task sets the list before
                // draining the queue under this lock, so a callback is either queued before the
                // drain or run here.
                lock (this)
                {
                    if (_weightedTriangleIndicies is not null)
                    {
                        alreadyAvailable = true;
                    }
                    else
                    {
                        if (_weightedTriangleIndiciesRequests is null)
                        {
                            _weightedTriangleIndiciesRequests = new List<Action>();
                        }
                        _weightedTriangleIndiciesRequests.Add(computeCallback);
                    }
                }

                if (alreadyAvailable)
                {
                    computeCallback();
                }
            }
        }
        else
        {
            // First request: sets the flag and computes on a thread-pool task holding the asset
            // write lock, with a fresh object as lock owner.
            ComputeWeightedTriangleIndicies = true;
            if (_weightedTriangleIndicies is null)
            {
                _ = Task.Run(async () =>
                {
                    object _lock = new();
                    try
                    {
                        await RequestWriteLock(_lock);

                        if (_weightedTriangleIndicies is null)
                        {
                            _weightedTriangleIndicies = Data!.ComputeWeightedTriangleList();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged; callbacks still run afterwards while the list stays
                        // null.
                        UniLog.Error($"Exception computing weighted triangle list:\n{ex}", true);
                    }
                    finally
                    {
                        ReleaseWriteLock(_lock);
                    }

                    // The starting caller's callback runs first, then every queued one, taken out
                    // under the lock so later callers run theirs directly.
                    computeCallback?.Invoke();

                    List<Action>? pendingRequests = null;
                    lock (this)
                    {
                        pendingRequests = _weightedTriangleIndiciesRequests;
                        _weightedTriangleIndiciesRequests = null;
                    }
                    if (pendingRequests is not null)
                    {
                        foreach (var request in pendingRequests)
                        {
                            request();
                        }
                    }
                });
            }
        }
    }
}
