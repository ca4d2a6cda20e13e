// Stand-in for the renderer's shared library (Renderite.Shared): the enums of render states, assets
// and material updates, with the members the engine's files name.
using System;

namespace Renderite.Shared
{
	public enum TextureFilterMode
	{
		Point,
		Bilinear,
		Trilinear,
		Anisotropic
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp,
		Mirror,
		MirrorOnce
	}

	public enum ShadowCastMode
	{
		Off,
		On,
		ShadowOnly,
		DoubleSided
	}

	public enum MotionVectorMode
	{
		Camera,
		Object,
		NoMotion
	}

	public enum LightType
	{
		Point,
		Directional,
		Spot
	}

	public enum ShadowType
	{
		NoShadows,
		Hard,
		Soft
	}

	public enum CameraProjection
	{
		Perspective,
		Orthographic,
		Panoramic
	}

	public enum CameraClearMode
	{
		Skybox,
		Color,
		Depth,
		Nothing
	}

	public enum ReflectionProbeType
	{
		Baked,
		OnChanges,
		Realtime
	}

	public enum ReflectionProbeTimeSlicingMode
	{
		AllFacesAtOnce,
		IndividualFaces,
		NoTimeSlicing
	}

	public enum ReflectionProbeClear
	{
		Skybox,
		Color
	}

	public enum BillboardAlignment
	{
		View,
		Facing,
		Local,
		Global
	}

	public enum MeshAlignment
	{
		View,
		Facing,
		Local,
		Global
	}

	public enum TrailTextureMode
	{
		Stretch,
		Tile,
		DistributePerSegment,
		RepeatPerSegment
	}

	public enum LayerType
	{
		OverlayLayer,
		HiddenLayer
	}

	/// <summary>
	/// Which rendering an override applies to: the local user's own view, or every other one.
	/// </summary>
	public enum RenderingContext
	{
		UserView,
		ExternalView
	}

	public enum MaterialRenderType
	{
		Opaque,
		TransparentCutout,
		Transparent
	}

	/// <summary>
	/// One step of a material update stream. SelectTarget picks the material or property block the
	/// following steps change; Update ends the stream. Each Set step takes its value from the buffer
	/// of its kind (int, float, float4 or matrix buffers), arrays as a length in the int buffer
	/// followed by the values.
	/// </summary>
	public enum MaterialPropertyUpdateType : byte
	{
		Update,
		SelectTarget,
		SetShader,
		SetInstancing,
		SetRenderQueue,
		SetRenderType,
		SetFloat,
		SetFloat4,
		SetFloatArray,
		SetFloat4Array,
		SetMatrix,
		SetTexture
	}

	/// <summary>
	/// State of a task the renderer computes for the engine.
	/// </summary>
	public enum ComputeResult
	{
		Scheduled,
		Computed,
		Dropped,
		Postpone
	}

	/// <summary>
	/// Which part of a texture an update result reports. Flags: an asset waits on several at once.
	/// </summary>
	[Flags]
	public enum TextureUpdateResultType
	{
		Format = 1,
		Properties = 2,
		Data = 4,
		FormatSet = Format,
		PropertiesSet = Properties,
		DataUpload = Data
	}

	public enum ShaderTargetPlatform
	{
		DesktopImmediate,
		MobileImmediate
	}
}
