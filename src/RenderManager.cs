/*
 * Connects one world to the renderer. When a renderer is present, the constructor creates one
 * sub-manager per kind of render data, and each contributes its slice of a RenderSpaceUpdate. Each
 * ComputeRenderUpdate must be followed by one CollectRenderUpdate before the next compute. The
 * collect call hands off the staged update and turns queued offscreen renders into camera tasks.
 * The RenderTo methods queue those renders, wait for the frame that carries them, then return the
 * pixels as a bitmap, a file, an imported asset or a texture component.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class RenderManager : IDisposable
{
	public const float DEFAULT_NEAR_CLIP = 0.005f;

	public const float DEFAULT_FAR_CLIP = 4096f;

	/// <summary>
	/// Guarded by locking on the list itself: RenderToBitmap adds to it and CollectRenderUpdate
	/// drains it, possibly from different threads.
	/// </summary>
	private List<RenderTask> _scheduledRenderTasks = new List<RenderTask>();

	/// <summary>
	/// Non-null only between ComputeRenderUpdate and CollectRenderUpdate, so both methods check it
	/// to enforce their alternation.
	/// </summary>
	private RenderSpaceUpdate _stagedRenderSpaceUpdate;

	public RenderSystem Render => Engine.RenderSystem;

	public Engine Engine => World.Engine;

	public World World { get; private set; }

	public LocalDB DB => World.Engine.LocalDB;

	public MaterialUpdateManager Materials { get; private set; }

	public RenderTransformManager Transforms { get; private set; }

	public MeshRendererManager MeshRenderers { get; private set; }

	public SkinnedMeshRendererManager SkinnedMeshRenderers { get; private set; }

	public LightsManager Lights { get; private set; }

	public CamerasManager Cameras { get; private set; }

	public CameraPortalsManager CameraPortals { get; private set; }

	public ReflectionProbesManager ReflectionProbes { get; private set; }

	public ReflectionProbeSH2Manager ReflectionProbeSH2s { get; private set; }

	public LayerComponentManager Layers { get; private set; }

	public BillboardBufferRendererManager BillboardBufferRenderers { get; private set; }

	public MeshBufferRendererManager MeshBufferRenderers { get; private set; }

	public TrailsBufferRendererManager TrailsBufferRenderers { get; private set; }

	public LightsBufferRendererManager LightsBufferRenderers { get; private set; }

	public RenderTransformOverrideManager RenderTransformOverrides { get; private set; }

	public RenderMaterialOverrideManager RenderMaterialOverrides { get; private set; }

	public BlitToDisplayManager BlitToDisplays { get; private set; }

	public LODGroupManager LODGroups { get; private set; }

	public GaussianSplatRendererManager GaussianSplats { get; private set; }

	public bool IsRenderingSupported => Render.HasRenderer;

	/// <summary>
	/// Set to true by the first ComputeRenderUpdate; nothing in this class sets it back to false.
	/// </summary>
	public bool IsGeneratingRenderUpdates { get; private set; }

	internal RenderManager(World world)
	{
		World = world;
		// Without a renderer every sub-manager property stays null, so code reaching them must
		// check IsRenderingSupported first.
		if (IsRenderingSupported)
		{
			Materials = new MaterialUpdateManager(this);
			Transforms = new RenderTransformManager(this);
			MeshRenderers = new MeshRendererManager(this);
			SkinnedMeshRenderers = new SkinnedMeshRendererManager(this);
			Lights = new LightsManager(this);
			Cameras = new CamerasManager(this);
			CameraPortals = new CameraPortalsManager(this);
			ReflectionProbes = new ReflectionProbesManager(this);
			ReflectionProbeSH2s = new ReflectionProbeSH2Manager(this);
			Layers = new LayerComponentManager(this);
			BillboardBufferRenderers = new BillboardBufferRendererManager(this);
			MeshBufferRenderers = new MeshBufferRendererManager(this);
			TrailsBufferRenderers = new TrailsBufferRendererManager(this);
			LightsBufferRenderers = new LightsBufferRendererManager(this);
			RenderTransformOverrides = new RenderTransformOverrideManager(this);
			RenderMaterialOverrides = new RenderMaterialOverrideManager(this);
			BlitToDisplays = new BlitToDisplayManager(this);
			LODGroups = new LODGroupManager(this);
			GaussianSplats = new GaussianSplatRendererManager(this);
		}
	}

	private void CheckRenderingSupported()
	{
		if (!IsRenderingSupported)
		{
			throw new InvalidOperationException("Rendering is not supported on this instance");
		}
	}

	internal void ComputeRenderUpdate()
	{
		CheckRenderingSupported();
		if (_stagedRenderSpaceUpdate != null)
		{
			throw new InvalidOperationException("There's already staged render space update that was not collected yet");
		}
		IsGeneratingRenderUpdates = true;
		RenderSpaceUpdate renderSpaceUpdate = new RenderSpaceUpdate();
		// Stored before the focus check, so a background world still stages an update that
		// CollectRenderUpdate must pick up.
		_stagedRenderSpaceUpdate = renderSpaceUpdate;
		renderSpaceUpdate.id = World.LocalWorldHandle;
		renderSpaceUpdate.isActive = World.Focus != World.WorldFocus.Background;
		// For a background world only id and isActive are filled; every other field keeps its
		// default.
		if (!renderSpaceUpdate.isActive)
		{
			return;
		}
		// Overlay and PrivateOverlay both give isOverlay true, but only PrivateOverlay also sets
		// isPrivate.
		renderSpaceUpdate.isOverlay = World.Focus == World.WorldFocus.Overlay || World.Focus == World.WorldFocus.PrivateOverlay;
		renderSpaceUpdate.isPrivate = World.Focus == World.WorldFocus.PrivateOverlay;
		renderSpaceUpdate.rootTransform = World.LocalUserTransform;
		renderSpaceUpdate.viewPositionIsExternal = World.ViewPositionIsExternal;
		renderSpaceUpdate.overrideViewPosition = World.OverrideViewPosition;
		renderSpaceUpdate.overridenViewTransform = World.LocalUserViewTransform;
		// With no active skybox material the asset id sent is -1.
		renderSpaceUpdate.skyboxMaterialAssetId = World.ActiveSkyboxMaterial?.AssetId ?? (-1);
		renderSpaceUpdate.ambientLight = World.AmbientLight.ToRender(ColorProfile.Linear);
		renderSpaceUpdate.transformsUpdate = Transforms.GenerateUpdate();
		renderSpaceUpdate.meshRenderersUpdate = MeshRenderers.GenerateUpdate();
		renderSpaceUpdate.skinnedMeshRenderersUpdate = SkinnedMeshRenderers.GenerateUpdate();
		renderSpaceUpdate.lightsUpdate = Lights.GenerateUpdate();
		renderSpaceUpdate.camerasUpdate = Cameras.GenerateUpdate();
		renderSpaceUpdate.cameraPortalsUpdate = CameraPortals.GenerateUpdate();
		renderSpaceUpdate.reflectionProbesUpdate = ReflectionProbes.GenerateUpdate();
		renderSpaceUpdate.reflectionProbeSH2Taks = ReflectionProbeSH2s.GenerateUpdate();
		renderSpaceUpdate.layersUpdate = Layers.GenerateUpdate();
		renderSpaceUpdate.billboardBuffersUpdate = BillboardBufferRenderers.GenerateUpdate();
		renderSpaceUpdate.meshRenderBuffersUpdate = MeshBufferRenderers.GenerateUpdate();
		renderSpaceUpdate.trailRenderersUpdate = TrailsBufferRenderers.GenerateUpdate();
		renderSpaceUpdate.lightsBufferRenderersUpdate = LightsBufferRenderers.GenerateUpdate();
		renderSpaceUpdate.renderTransformOverridesUpdate = RenderTransformOverrides.GenerateUpdate();
		renderSpaceUpdate.renderMaterialOverridesUpdate = RenderMaterialOverrides.GenerateUpdate();
		renderSpaceUpdate.blitToDisplaysUpdate = BlitToDisplays.GenerateUpdate();
		renderSpaceUpdate.lodGroupUpdate = LODGroups.GenerateUpdate();
		renderSpaceUpdate.gaussianSplatRenderersUpdate = GaussianSplats.GenerateUpdate();
		// Probe render tasks are taken after the probe update is generated above.
		renderSpaceUpdate.reflectionProbeRenderTasks = ReflectionProbes.CollectRenderTasks();
	}

	internal RenderSpaceUpdate CollectRenderUpdate(List<CameraRenderTask> renderTasks)
	{
		CheckRenderingSupported();
		if (_stagedRenderSpaceUpdate == null)
		{
			throw new InvalidOperationException("There's no staged render space update!");
		}
		// Holding the lock stops RenderToBitmap from adding a task while the list is being
		// converted and cleared.
		lock (_scheduledRenderTasks)
		{
			foreach (RenderTask scheduledRenderTask in _scheduledRenderTasks)
			{
				// With a root, the stored position and rotation are local to it and converted to
				// global space now, so a root that moved after scheduling is rendered from its
				// current pose; without a root they are used as given.
				float3 position = ((scheduledRenderTask.root != null) ? scheduledRenderTask.root.LocalPointToGlobal(in scheduledRenderTask.position) : scheduledRenderTask.position);
				floatQ rotation = ((scheduledRenderTask.root != null) ? scheduledRenderTask.root.LocalRotationToGlobal(in scheduledRenderTask.rotation) : scheduledRenderTask.rotation);
				CameraRenderTask cameraRenderTask = new CameraRenderTask();
				cameraRenderTask.renderSpaceId = World.LocalWorldHandle;
				cameraRenderTask.position = position;
				cameraRenderTask.rotation = rotation;
				cameraRenderTask.parameters = scheduledRenderTask.parameters;
				// Passes the descriptor of the bitmap's shared-memory buffer, the same bitmap
				// RenderToBitmap returns to its caller.
				cameraRenderTask.resultData = ((SharedMemoryBlockLease<byte>)(object)((Bitmap)scheduledRenderTask.bitmap).Buffer).Descriptor;
				// A null list leaves onlyRenderList null. Slots without an allocated render
				// transform are skipped, so three slots with none allocated give an empty list,
				// not null.
				if (scheduledRenderTask.renderObjects != null)
				{
					cameraRenderTask.onlyRenderList = new List<int>();
					foreach (Slot renderObject in scheduledRenderTask.renderObjects)
					{
						if (renderObject.IsRenderTransformAllocated)
						{
							cameraRenderTask.onlyRenderList.Add(renderObject.RenderTransformIndex);
						}
					}
				}
				if (scheduledRenderTask.excludeObjects != null)
				{
					cameraRenderTask.excludeRenderList = new List<int>();
					foreach (Slot excludeObject in scheduledRenderTask.excludeObjects)
					{
						if (excludeObject.IsRenderTransformAllocated)
						{
							cameraRenderTask.excludeRenderList.Add(excludeObject.RenderTransformIndex);
						}
					}
				}
				// Completion waits until the frame carrying this task finishes, which is what lets
				// RenderToBitmap resume with filled pixels.
				Render.Finalizer.RegisterFrameCompleteTask(delegate
				{
					scheduledRenderTask.task.SetResult(result: true);
				});
				renderTasks.Add(cameraRenderTask);
			}
			// Cleared so each scheduled task is sent once only.
			_scheduledRenderTasks.Clear();
		}
		RenderSpaceUpdate stagedRenderSpaceUpdate = _stagedRenderSpaceUpdate;
		// Clearing the field allows the next ComputeRenderUpdate to stage again.
		_stagedRenderSpaceUpdate = null;
		return stagedRenderSpaceUpdate;
	}

	public void Dispose()
	{
		// Engine, DB and Render all go through World, so using them after disposal throws a
		// NullReferenceException.
		World = null;
	}

	public async Task RenderToFile(RenderTask renderSettings, string file, int quality = 200)
	{
		Bitmap2D bitmap = await RenderToBitmap(renderSettings).ConfigureAwait(continueOnCapturedContext: false);
		// The save happens after awaiting ToBackground, not on the context that awaited the
		// render.
		await default(ToBackground);
		bitmap.Save(file, quality, true);
	}

	public async Task<Bitmap2D> RenderToBitmap(RenderTask task, bool willHandleBuffer = false)
	{
		Bitmap2D bitmap;
		if (IsRenderingSupported)
		{
			RenderVector2i resolution = task.parameters.resolution;
			bitmap = new Bitmap2D(resolution.x, resolution.y, task.parameters.textureFormat, mipMaps: false, ColorProfile.sRGB, flipY: true, null, Render);
			// The RenderTask object itself receives the completion source and bitmap, so one
			// instance should not be queued twice at once.
			task.task = new TaskCompletionSource<bool>();
			task.bitmap = bitmap;
			lock (_scheduledRenderTasks)
			{
				_scheduledRenderTasks.Add(task);
			}
			// Resumes only after the frame-complete callback registered in CollectRenderUpdate
			// sets the result.
			await task.task.Task.ConfigureAwait(continueOnCapturedContext: false);
			await default(ToBackground);
			if (task.customPostProcess != null)
			{
				Bitmap2D bitmap2D = task.customPostProcess(bitmap);
				// When post-processing returns a different bitmap, the original buffer is disposed
				// here and willHandleBuffer is forced false, so the new bitmap is always moved
				// into managed memory.
				if (bitmap != bitmap2D)
				{
					bitmap.Buffer.Dispose();
					willHandleBuffer = false;
				}
				bitmap = bitmap2D;
			}
			// Unless the caller takes charge of the buffer, the pixels are moved into managed
			// memory before returning.
			if (!willHandleBuffer)
			{
				bitmap.EnsureManagedMemoryBuffer();
			}
		}
		else
		{
			// With no renderer nothing is queued; an error texture of the requested size and
			// format is returned immediately.
			await default(ToBackground);
			RenderVector2i resolution = task.parameters.resolution;
			bitmap = TextureDecoder.GenerateErrorTexture(resolution.x, resolution.y, task.parameters.textureFormat, null);
		}
		return bitmap;
	}

	public async Task<Uri> RenderToAsset(RenderTask renderSettings, string format = "webp", int quality = 200)
	{
		// The temp path uses format as its extension, which also picks the encoding Save uses.
		string file = World.Engine.LocalDB.GetTempFilePath(format);
		await RenderToFile(renderSettings, file, quality).ConfigureAwait(continueOnCapturedContext: false);
		// Move means the temp file is moved into the local store instead of copied.
		return await DB.ImportLocalAssetAsync(file, LocalDB.ImportLocation.Move, null, null).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<StaticTexture2D> RenderToStaticTexture(RenderTask renderSettings, Slot slot, string format = "webp", int quality = 200, Job<StaticTexture2D> task = null)
	{
		string file = World.Engine.LocalDB.GetTempFilePath(format);
		await RenderToFile(renderSettings, file, quality).ConfigureAwait(continueOnCapturedContext: false);
		// Returns null rather than importing when no file was written.
		if (!File.Exists(file))
		{
			return null;
		}
		Uri value = await DB.ImportLocalAssetAsync(file, LocalDB.ImportLocation.Move, null, null).ConfigureAwait(continueOnCapturedContext: false);
		// Components are attached only after switching back to the world context.
		await default(ToWorld);
		StaticTexture2D staticTexture2D = slot.AttachComponent<StaticTexture2D>();
		staticTexture2D.URL.Value = value;
		return staticTexture2D;
	}
}
