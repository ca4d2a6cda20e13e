// Stand-in for the renderer's shared library (Renderite.Shared): the per-frame update of one render
// space (a world) and the updates and per-renderable states of each kind of renderable in it. Lists of
// states lie in shared memory; where fewer entries were written than the block holds, the first
// unused entry has renderableIndex -1, and index lists end with -1.
using System.Collections.Generic;
using Elements.Core;

namespace Renderite.Shared
{
	/// <summary>
	/// Renderables removed (by index) and added (by transform index) this frame.
	/// </summary>
	public abstract class RenderablesUpdate
	{
		public SharedMemoryBufferDescriptor<int> removals;
		public SharedMemoryBufferDescriptor<int> additions;
	}

	/// <summary>
	/// A renderables update with one state per changed renderable.
	/// </summary>
	public abstract class RenderablesStateUpdate<T> : RenderablesUpdate where T : unmanaged
	{
		public SharedMemoryBufferDescriptor<T> states;
	}

	/// <summary>
	/// State of a renderable that applies only in one rendering context.
	/// </summary>
	public interface IRenderContextOverrideState
	{
		RenderingContext Context { get; set; }
	}

	public abstract class RenderContextOverridesUpdate<T> : RenderablesStateUpdate<T> where T : unmanaged, IRenderContextOverrideState
	{
	}

	/// <summary>
	/// Everything the renderer gets about one world for one frame. Only id and isActive are set for
	/// a world in the background.
	/// </summary>
	public class RenderSpaceUpdate
	{
		public int id;
		public bool isActive;
		public bool isOverlay;
		public bool isPrivate;
		public RenderTransform rootTransform;
		public bool viewPositionIsExternal;
		public bool overrideViewPosition;
		public RenderTransform overridenViewTransform;
		public int skyboxMaterialAssetId;
		public RenderVector4 ambientLight;
		public TransformsUpdate transformsUpdate;
		public MeshRenderablesUpdate meshRenderersUpdate;
		public SkinnedMeshRenderablesUpdate skinnedMeshRenderersUpdate;
		public LightRenderablesUpdate lightsUpdate;
		public CameraRenderablesUpdate camerasUpdate;
		public CameraPortalsRenderablesUpdate cameraPortalsUpdate;
		public ReflectionProbeRenderablesUpdate reflectionProbesUpdate;
		public ReflectionProbeSH2Tasks reflectionProbeSH2Taks;
		public LayerUpdate layersUpdate;
		public BillboardRenderBufferUpdate billboardBuffersUpdate;
		public MeshRenderBufferUpdate meshRenderBuffersUpdate;
		public TrailsRendererUpdate trailRenderersUpdate;
		public LightsBufferRendererUpdate lightsBufferRenderersUpdate;
		public RenderTransformOverridesUpdate renderTransformOverridesUpdate;
		public RenderMaterialOverridesUpdate renderMaterialOverridesUpdate;
		public BlitToDisplayRenderablesUpdate blitToDisplaysUpdate;
		public LODGroupRenderablesUpdate lodGroupUpdate;
		public GaussianSplatRenderablesUpdate gaussianSplatRenderersUpdate;
		public List<ReflectionProbeRenderTask> reflectionProbeRenderTasks;
	}

	/// <summary>
	/// Changes to the transforms of a render space: removed transform indices, new parents and new
	/// poses. Indices are dense; a removed index is taken by the last transform.
	/// </summary>
	public class TransformsUpdate
	{
		public int targetTransformCount;
		public SharedMemoryBufferDescriptor<int> removals;
		public SharedMemoryBufferDescriptor<TransformParentUpdate> parentUpdates;
		public SharedMemoryBufferDescriptor<TransformPoseUpdate> poseUpdates;
	}

	public struct TransformParentUpdate
	{
		public int transformId;
		public int newParentId;
	}

	public struct TransformPoseUpdate
	{
		public int transformId;
		public RenderTransform pose;
	}

	public class MeshRenderablesUpdate : RenderablesUpdate
	{
		public SharedMemoryBufferDescriptor<MeshRendererState> meshStates;
		/// <summary>
		/// For each state with materialCount >= 0: its material asset ids, then its property block ids.
		/// </summary>
		public SharedMemoryBufferDescriptor<int> meshMaterialsAndPropertyBlocks;
	}

	public struct MeshRendererState
	{
		public int renderableIndex;
		public int meshAssetId;
		/// <summary>
		/// -1 when the materials did not change.
		/// </summary>
		public int materialCount;
		public int materialPropertyBlockCount;
		public int sortingOrder;
		public ShadowCastMode shadowCastMode;
		public MotionVectorMode motionVectorMode;
	}

	public class SkinnedMeshRenderablesUpdate : MeshRenderablesUpdate
	{
		public SharedMemoryBufferDescriptor<SkinnedMeshBoundsUpdate> boundsUpdates;
		/// <summary>
		/// Bounds the renderer computes this frame and writes back into the same entries.
		/// </summary>
		public SharedMemoryBufferDescriptor<SkinnedMeshRealtimeBoundsUpdate> realtimeBoundsUpdates;
		public SharedMemoryBufferDescriptor<BoneAssignment> boneAssignments;
		public SharedMemoryBufferDescriptor<int> boneTransformIndexes;
		public SharedMemoryBufferDescriptor<BlendshapeUpdateBatch> blendshapeUpdateBatches;
		public SharedMemoryBufferDescriptor<BlendshapeUpdate> blendshapeUpdates;
	}

	public struct SkinnedMeshBoundsUpdate
	{
		public int renderableIndex;
		public RenderBoundingBox localBounds;
	}

	public struct SkinnedMeshRealtimeBoundsUpdate
	{
		public int renderableIndex;
		public RenderBoundingBox computedGlobalBounds;
	}

	public struct BoneAssignment
	{
		public int renderableIndex;
		public int rootBoneTransformId;
		/// <summary>
		/// Number of bone transform indices that follow for this renderer.
		/// </summary>
		public int boneCount;
	}

	public struct BlendshapeUpdateBatch
	{
		public int renderableIndex;
		public int blendshapeUpdateCount;
	}

	public struct BlendshapeUpdate
	{
		public int blendshapeIndex;
		public float weight;
	}

	public class LightRenderablesUpdate : RenderablesStateUpdate<LightState>
	{
	}

	public struct LightState
	{
		public int renderableIndex;
		public LightType type;
		public float intensity;
		public float range;
		public float spotAngle;
		public RenderVector4 color;
		public ShadowType shadowType;
		public float shadowStrength;
		public float shadowNearPlane;
		public int shadowMapResolutionOverride;
		public float shadowBias;
		public float shadowNormalBias;
		public int cookieTextureAssetId;
	}

	public class CameraRenderablesUpdate : RenderablesStateUpdate<CameraState>
	{
		/// <summary>
		/// For each state in order: its selective render transforms, then its excluded ones.
		/// </summary>
		public SharedMemoryBufferDescriptor<int> transformIds;
	}

	public struct CameraState
	{
		public int renderableIndex;
		public bool enabled;
		public CameraProjection projection;
		public float fieldOfView;
		public float orthographicSize;
		public bool useTransformScale;
		public float nearClip;
		public float farClip;
		public CameraClearMode clearMode;
		public RenderVector4 backgroundColor;
		public Rect viewport;
		public float depth;
		public bool forwardOnly;
		public bool renderShadows;
		public bool postprocessing;
		public bool screenSpaceReflections;
		public bool motionBlur;
		public int renderTextureAssetId;
		public bool doubleBuffered;
		public bool renderPrivateUI;
		public int selectiveRenderCount;
		public int excludeRenderCount;
	}

	public class CameraPortalsRenderablesUpdate : RenderablesStateUpdate<CameraPortalState>
	{
	}

	public struct CameraPortalState
	{
		public int renderableIndex;
		public int meshRendererIndex;
		public float3 planeNormal;
		public float planeOffset;
		public int renderTextureId;
		public float? overrideFarClip;
		public CameraClearMode? overrideClearFlag;
		public bool disablePerPixelLights;
		public bool disableShadows;
		public bool portalMode;
		public float4x4 portalTransform;
		public float3 portalPlanePosition;
		public float3 portalPlaneNormal;
	}

	public class ReflectionProbeRenderablesUpdate : RenderablesStateUpdate<ReflectionProbeState>
	{
		public SharedMemoryBufferDescriptor<ReflectionProbeChangeRenderTask> changedProbesToRender;
	}

	public struct ReflectionProbeState
	{
		public int renderableIndex;
		public ReflectionProbeType type;
		public int importance;
		public float intensity;
		public float blendDistance;
		public float3 boxSize;
		public bool useBoxProjection;
		public int cubemapAssetId;
		public ReflectionProbeTimeSlicingMode timeSlicingMode;
		public int resolution;
		public bool HDR;
		public float shadowDistance;
		public ReflectionProbeClear clearFlags;
		public RenderVector4 backgroundColor;
		public float nearClip;
		public float farClip;
		public bool skyboxOnly;
	}

	/// <summary>
	/// A probe of type OnChanges to render again; uniqueId names it in the finished notice.
	/// </summary>
	public struct ReflectionProbeChangeRenderTask
	{
		public int renderableIndex;
		public int uniqueId;
	}

	/// <summary>
	/// A one-off render of a probe into a cubemap in shared memory; mipOrigins holds, per face, the
	/// byte origin of each mip level in resultData.
	/// </summary>
	public class ReflectionProbeRenderTask
	{
		public int renderTaskId;
		public int renderableIndex;
		public int size;
		public bool hdr;
		public SharedMemoryBufferDescriptor<byte> resultData;
		public List<List<int>> mipOrigins;
		public List<int> excludeTransformIds;
	}

	public class ReflectionProbeSH2Tasks : RenderablesUpdate
	{
		public SharedMemoryBufferDescriptor<ReflectionProbeSH2Task> tasks;
	}

	/// <summary>
	/// Spherical harmonics (order 2) of a probe for the engine to read back: the renderer writes
	/// result and, when Computed, resultData.
	/// </summary>
	public struct ReflectionProbeSH2Task
	{
		public int renderableIndex;
		public int reflectionProbeRenderableIndex;
		public ComputeResult result;
		public RenderSH2 resultData;
	}

	/// <summary>
	/// The nine color coefficients of order 2 spherical harmonics.
	/// </summary>
	public struct RenderSH2
	{
		public float3 sh0, sh1, sh2, sh3, sh4, sh5, sh6, sh7, sh8;
	}

	public class LayerUpdate : RenderablesUpdate
	{
		/// <summary>The layer type of each renderable added this frame, in the order of the additions.</summary>
		public SharedMemoryBufferDescriptor<LayerType> layerAssignments;
	}

	public class BillboardRenderBufferUpdate : RenderablesStateUpdate<BillboardRenderBufferState>
	{
	}

	public struct BillboardRenderBufferState
	{
		public int renderableIndex;
		public int pointRenderBufferAssetId;
		public int materialAssetId;
		public BillboardAlignment alignment;
		public MotionVectorMode motionVectorMode;
		public float minBillboardScreenSize;
		public float maxBillboardScreenSize;
	}

	public class MeshRenderBufferUpdate : RenderablesStateUpdate<MeshRenderBufferState>
	{
	}

	public struct MeshRenderBufferState
	{
		public int renderableIndex;
		public int pointRenderBufferAssetId;
		public int materialAssetId;
		public int meshAssetId;
		public MeshAlignment alignment;
	}

	public class TrailsRendererUpdate : RenderablesStateUpdate<TrailsRendererState>
	{
	}

	public struct TrailsRendererState
	{
		public int renderableIndex;
		public int trailsRenderBufferAssetId;
		public int materialAssetId;
		public TrailTextureMode textureMode;
		public MotionVectorMode motionVectorMode;
		public bool generateLightingData;
	}

	public class LightsBufferRendererUpdate : RenderablesStateUpdate<LightsBufferRendererState>
	{
	}

	public struct LightsBufferRendererState
	{
		public int renderableIndex;
		public int globalUniqueId;
		public LightType lightType;
		public ShadowType shadowType;
		public float shadowStrength;
		public float shadowNearPlane;
		public int shadowMapResolution;
		public float shadowBias;
		public float shadowNormalBias;
		public int cookieTextureAssetId;
	}

	public class BlitToDisplayRenderablesUpdate : RenderablesStateUpdate<BlitToDisplayState>
	{
	}

	public struct BlitToDisplayState
	{
		public int renderableIndex;
		public int textureId;
		public short displayIndex;
		public RenderVector4 backgroundColor;
		public bool flipHorizontally;
		public bool flipVertically;
	}

	public class LODGroupRenderablesUpdate : RenderablesStateUpdate<LODGroupState>
	{
		public SharedMemoryBufferDescriptor<LODState> lodStates;
		public SharedMemoryBufferDescriptor<int> packedMeshRendererIds;
	}

	public struct LODGroupState
	{
		public int renderableIndex;
		public bool crossFade;
		public bool animateCrossFading;
		public int lodCount;
	}

	public struct LODState
	{
		public float screenRelativeTransitionHeight;
		public float fadeTransitionWidth;
		public int rendererCount;
	}

	public class GaussianSplatRenderablesUpdate : RenderablesStateUpdate<GaussianSplatRendererState>
	{
	}

	public struct GaussianSplatRendererState
	{
		public int renderableIndex;
		public int gaussianSplatAssetId;
		public float sizeScale;
		public float opacityScale;
		public int maxSHOrder;
		public bool sphericalHamornicsOnly;
	}

	public class RenderTransformOverridesUpdate : RenderContextOverridesUpdate<RenderTransformOverrideState>
	{
		public SharedMemoryBufferDescriptor<int> skinnedMeshRenderersIndexes;
	}

	public struct RenderTransformOverrideState : IRenderContextOverrideState
	{
		public int renderableIndex;
		public RenderingContext context;
		public float3? PositionOverride;
		public floatQ? RotationOverride;
		public float3? ScaleOverride;
		/// <summary>
		/// -1 when the skinned mesh renderers did not change.
		/// </summary>
		public int skinnedMeshRendererCount;

		public RenderingContext Context
		{
			get => context;
			set => context = value;
		}
	}

	public class RenderMaterialOverridesUpdate : RenderContextOverridesUpdate<RenderMaterialOverrideState>
	{
		public SharedMemoryBufferDescriptor<MaterialOverrideState> materialOverrideStates;
	}

	public struct RenderMaterialOverrideState : IRenderContextOverrideState
	{
		public int renderableIndex;
		public RenderingContext context;
		public int packedMeshRendererIndex;
		public short materrialOverrideCount;

		public RenderingContext Context
		{
			get => context;
			set => context = value;
		}
	}

	public struct MaterialOverrideState
	{
		public int materialSlotIndex;
		public int materialAssetId;
	}

	/// <summary>
	/// A one-off camera render into a bitmap in shared memory.
	/// </summary>
	public class CameraRenderTask
	{
		public int renderSpaceId;
		public float3 position;
		public floatQ rotation;
		public CameraRenderParameters parameters;
		public SharedMemoryBufferDescriptor<byte> resultData;
		public List<int> onlyRenderList;
		public List<int> excludeRenderList;
	}

	public class CameraRenderParameters
	{
		public RenderVector2i resolution = new RenderVector2i(512, 512);
		public float fov = 60f;
		public float nearClip = 0.005f;
		public float farClip = 4096f;
		public TextureFormat textureFormat = TextureFormat.RGBA32;
		public bool postProcessing = true;
		public CameraClearMode clearMode = CameraClearMode.Skybox;
		public colorX clearColor;
	}
}
