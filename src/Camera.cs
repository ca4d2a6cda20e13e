using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A camera on the slot: its projection, clipping, clearing and the texture it renders into. The
/// renderer gets the state whenever a field changes; the selective and exclude lists limit what it
/// draws to (or hide) those slots' hierarchies.
/// </summary>
[Category(new string[] { "Rendering" })]
public class Camera : ChangeHandlingRenderableComponent
{
	public readonly Sync<CameraProjection> Projection;

	[Range(1f, 179f, "0.0")]
	public readonly Sync<float> FieldOfView;

	public readonly Sync<float> OrthographicSize;

	/// <summary>Scales the clipping planes and orthographic size with the slot's global scale.</summary>
	public readonly Sync<bool> UseTransformScale;

	public readonly Sync<float> NearClipping;

	public readonly Sync<float> FarClipping;

	public readonly Sync<CameraClearMode> Clear;

	public readonly Sync<colorX> ClearColor;

	public readonly Sync<Rect> Viewport;

	/// <summary>Cameras with a lower depth render first.</summary>
	public readonly Sync<float> Depth;

	public readonly Sync<bool> ForwardOnly;

	public readonly Sync<bool> RenderShadows;

	public readonly Sync<bool> Postprocessing;

	public readonly Sync<bool> ScreenSpaceReflections;

	public readonly Sync<bool> MotionBlur;

	public readonly AssetRef<RenderTexture> RenderTexture;

	public readonly Sync<bool> DoubleBuffered;

	public readonly Sync<bool> RenderPrivateUI;

	/// <summary>When any are set, only these slots' hierarchies are rendered.</summary>
	public readonly AutoSyncRefList<Slot> SelectiveRender;

	public readonly AutoSyncRefList<Slot> ExcludeRender;

	protected override void OnAwake()
	{
		base.OnAwake();
		FieldOfView.Value = 60f;
		OrthographicSize.Value = 8f;
		NearClipping.Value = 0.05f;
		FarClipping.Value = 4096f;
		Clear.Value = CameraClearMode.Skybox;
		ClearColor.Value = colorX.Black;
		Viewport.Value = new Rect(0f, 0f, 1f, 1f);
		RenderShadows.Value = true;
		Postprocessing.Value = true;
	}

	protected override void RegisterChanged()
	{
		Render.Cameras.RegisterChangedState(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.Cameras.RenderableAddedOrRemoved(this);
	}
}
